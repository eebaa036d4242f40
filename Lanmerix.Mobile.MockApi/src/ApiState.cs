/*
 * Holds the canned reply to each mock server call for one account, as settable properties whose
 * initial values are the default account's answers. Most properties hold an IApiResult built once,
 * at construction, by Success. PopupsToBeShown, PostLostAndStolen and StatementsResponse are
 * instead rebuilt on every read from PopupNames, Transactions and Statements, so changing those
 * sources changes later replies. ServerError gives a 500 result that can be assigned to a property
 * to make that call fail. The static Consent and Item helpers build the three open banking consent
 * answers from one template.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.OpenBanking;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi;

/// <summary>
/// What the mock servers answer for one account: each call returns the result held here. The
/// MockAccount classes set what differs from these defaults.
/// </summary>
public class ApiState
{
    /// <summary>
    /// Delegates to MockApiResult.Success, which uses code 200, so Status is ApiResult and
    /// HasResponse is true.
    /// </summary>
    public static IApiResult<T> Success<T>(T response) => MockApiResult.Success(response);

    /// <summary>
    /// Passes default(T) with code 500, giving Status ServerError. HasResponse is then false for a
    /// reference T, but true for a value type: ServerError&lt;bool&gt;() has HasResponse true and
    /// Response false.
    /// </summary>
    public static IApiResult<T> ServerError<T>() => new MockApiResult<T>(default, 500);

    public IApiResult<Dictionary<string, string[]>> AffordabilityText { get; set; } = Success(new Dictionary<string, string[]>());
    public IApiResult<bool> BalanceTransfer { get; set; } = Success(true);
    /// <summary>
    /// The explicit type argument makes T the property's type rather than the type of the value
    /// passed.
    /// </summary>
    public IApiResult<BalanceTransferDetails> BalanceTransferOffer { get; set; } = Success<BalanceTransferDetails>(new DefaultBalanceTransferOfferList());
    public IApiResult<bool> CanCreateMoneyTransfer { get; set; } = Success(true);
    public IApiResult<bool> CanPostFeedback { get; set; } = Success(true);
    public IApiResult<bool> CanSetupPromiseToPay { get; set; } = Success(true);
    // The card starts frozen; PutCardRestriction keeps what the app sets.
    public IApiResult<CardControl> CardRestriction { get; set; } = Success(new CardControl { CardRestricted = true });
    // A card its issuer checks (3-D Secure) with no device-data page: the answer to a card payment of £3.33.
    public IApiResult<CheckVersionResponse> CheckVersionEnrolled { get; set; } = Success(new CheckVersionResponse { Enrolled = true });
    /// <summary>
    /// A new CheckVersionResponse has Enrolled false and no MethodUrl, so the card is not enrolled
    /// and no device-data step is asked for.
    /// </summary>
    public IApiResult<CheckVersionResponse> CheckVersionResponse { get; set; } = Success(new CheckVersionResponse());
    /// <summary>
    /// All three flags start null, so ShouldAskForPreferences() is true for the default account.
    /// </summary>
    public IApiResult<CliPreferences> Cli { get; set; } = Success(new CliPreferences());
    public IApiResult<bool> CliPostOrPut { get; set; } = Success(true);
    public IApiResult<CpaResult> Cpa { get; set; } = Success(new CpaResult());
    /// <summary>
    /// The type is fully qualified because, inside this class, the bare name CreateCpaResult binds
    /// to this property, whose type is not CreateCpaResult.
    /// </summary>
    public IApiResult<CreateCpaResult> CreateCpaResult { get; set; } = Success(Common.Domain.CreateCpaResult.Created);
    public IApiResult<bool> CreateDirectDebitResponse { get; set; } = Success(true);
    public IApiResult<bool> CreatePostDatedPaymentResponse { get; set; } = Success(true);
    public IApiResult<ProductCreditCardVerificationResult> CreditCardVerificationAttempt { get; set; } = Success<ProductCreditCardVerificationResult>(new DefaultProductCreditCardVerificationResult());
    public IApiResult<bool> DeleteDirectDebitResponse { get; set; } = Success(true);
    public IApiResult<bool> DeletePostDatedPaymentResponse { get; set; } = Success(true);
    public IApiResult<Dictionary<string, string[]>> DigitalStatementsText { get; set; } = Success(new Dictionary<string, string[]>());
    public IApiResult<DirectDebits> DirectDebits { get; set; } = Success(new DirectDebits());
    public IApiResult<ContactDetails> GetContactDetails { get; set; } = Success(new ContactDetails());
    public IApiResult<List<string>> GetDigitalStatementsAnnual { get; set; } = Success(new List<string>());
    // One monthly PDF for each default statement, dated as the statement list shows them.
    public IApiResult<List<string>> GetDigitalStatementsMonthly { get; set; } = Success(DefaultStatements.Statements.Select(s => s.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)).ToList());
    public IApiResult<IEnumerable<LoanReferral>> LoanReferral { get; set; } = Success(new DefaultLoansReferral());
    /// <summary>
    /// Session and User are null in this reply, so it carries no bearer token, scopes or user id.
    /// </summary>
    public IApiResult<LoginDetails> Login { get; set; } = Success(new LoginDetails());
    public IApiResult<LostAndStolen> LostAndStolen { get; set; } = Success(new LostAndStolen());
    public IApiResult<bool> MiAddPost { get; set; } = Success(true);
    public IApiResult<MoneyTransferEligibility> MoneyTransferEligibility { get; set; } = Success<MoneyTransferEligibility>(new DefaultMoneyTransferEligibility());
    public IApiResult<MoneyTransferOptions> MoneyTransferOptions { get; set; } = Success<MoneyTransferOptions>(new DefaultMoneyTransferOptions());
    public IApiResult<MoneyTransferResult> MoneyTransferResult { get; set; } = Success(new MoneyTransferResult());
    public IApiResult<IEnumerable<RegisteredPaymentCard>> PaymentCards { get; set; } = Success(new List<RegisteredPaymentCard>());
    public IApiResult<PaymentFormRequest> PaymentFormDetails { get; set; } = Success<PaymentFormRequest>(new DefaultPaymentFormRequest());
    public IApiResult<IEnumerable<Transaction>> PendingTransactions { get; set; } = Success(new List<Transaction>());
    // Popups still to show; DidShowPopup removes a name, so later calls no longer list it.
    public List<string> PopupNames { get; set; } = new List<string> { "SnoopPopup" };
    /// <summary>
    /// Copies PopupNames into a new array on each read, so a reply already given does not change
    /// when a name is later removed; an empty list gives an empty array.
    /// </summary>
    public IApiResult<PopupsToBeShownResponse> PopupsToBeShown => Success(new PopupsToBeShownResponse { PopupNames = PopupNames.ToArray() });
    public IApiResult<bool> PostChangeOfAddress { get; set; } = Success(true);
    public IApiResult<ProductCreditCardAssociations> PostCreditCardAssociation { get; set; } = Success<ProductCreditCardAssociations>(new DefaultProductCreditCardAssociations());
    public IApiResult<PostDatedPayment> PostDatedPayment { get; set; } = Success(new PostDatedPayment());
    public IApiResult<bool> PostIncomeAndExpenditure { get; set; } = Success(true);
    // The block answer carries the account's recent transactions, for the customer to check.
    public IApiResult<LostAndStolenResult> PostLostAndStolen => Success(new LostAndStolenResult { Success = true, Transactions = Transactions.Response, TransactionsRetrieved = true });
    public IApiResult<bool> PostStatementPreferences { get; set; } = Success(true);
    public IApiResult<PostStepUpRequestOutcomeResult> PostStepUpRequestOutcome { get; set; } = Success(PostStepUpRequestOutcomeResult.Success);
    public IApiResult<bool> PostUserCode { get; set; } = Success(true);
    public IApiResult<ProductDetails> ProductDetails { get; set; } = Success<ProductDetails>(new DefaultProductDetails());
    public IApiResult<Productoffer> ProductOffer { get; set; } = Success(new Productoffer());
    public IApiResult<IEnumerable<Product>> Products { get; set; } = Success(new DefaultProducts());
    public IApiResult<PromiseToPayOptions> PromiseToPayOptions { get; set; } = Success<PromiseToPayOptions>(new DefaultPromiseToPayOptions());
    public IApiResult<IEnumerable<ProductReferral>> Referrals { get; set; } = Success(new DefaultProductReferrals());
    public IApiResult<RegisteredCardPaymentResponse> RegisteredCardPaymentResponse { get; set; } = Success<RegisteredCardPaymentResponse>(new DefaultRegisteredCardPaymentResponse());
    /// <summary>
    /// Starts as its own DefaultRegisteredCardPaymentResponse, like the property above, so the two
    /// answers differ only when an account sets one.
    /// </summary>
    public IApiResult<RegisteredCardPaymentResponse> RegisteredCardPaymentResponseTDS { get; set; } = Success<RegisteredCardPaymentResponse>(new DefaultRegisteredCardPaymentResponse());
    public bool RequestCreditCardVerification { get; set; } = true;
    public IApiResult<RevokeDetails> RevokeUser { get; set; } = Success(new RevokeDetails());
    public IApiResult<bool> SessionRevoked { get; set; } = Success(true);
    public IApiResult<StatementPreferences> StatementPreferences { get; set; } = Success(new StatementPreferences());
    public IApiResult<StatementPreferencesPrompt> StatementPreferencesPrompt { get; set; } = Success(new StatementPreferencesPrompt());
    /// <summary>
    /// StatementsResponse wraps this array anew on each read, but GetDigitalStatementsMonthly was
    /// built once from DefaultStatements, so replacing Statements does not change the monthly PDF
    /// list.
    /// </summary>
    public MockStatement[] Statements { get; set; } = DefaultStatements.Statements;
    public IApiResult<IEnumerable<Statement>> StatementsResponse => Success<IEnumerable<Statement>>(Statements);
    public IApiResult<StepUpRequestList> StepUps { get; set; } = Success(new StepUpRequestList());
    public IApiResult<IEnumerable<Transaction>> Transactions { get; set; } = Success(new DefaultTransactions());
    public IApiResult<bool> UpdateDirectDebitResponse { get; set; } = Success(true);
    public IApiResult<bool> UpdatePostDatedPaymentResponse { get; set; } = Success(true);
    public IApiResult<bool> ValidateBankAccountDetails { get; set; } = Success(true);
    public IApiResult<bool> WalletExtEnroll { get; set; } = Success(true);

    public IApiResult<AddressLookupResult> AddressLookupResult { get; set; } = Success(new AddressLookupResult());
    // The address the lookup's chosen reference resolves to, whichever reference it is.
    public IApiResult<AddressReferenceResult> AddressReferenceResult { get; set; } = Success(new AddressReferenceResult
    {
        Success = true,
        Address = new AddressItem { HouseNumber = "1", Address1 = "Juniper Avenue", Address2 = "Oakfield", City = "Sampleton", County = "Exampleshire", PostCode = "AB1 2CD" }
    });
    /// <summary>
    /// An empty message by default.
    /// </summary>
    public IApiResult<string> PostLoginMessage { get; set; } = Success(string.Empty);
    // No APR: the More page hides the rate.
    public IApiResult<string> SolretixAPR { get; set; } = Success("0");

    public IApiResult<bool> PostNotificationPreference { get; set; } = Success(true);
    /// <summary>
    /// Status "OK" by default.
    /// </summary>
    public IApiResult<StatusReply> PutPushNotificationToken { get; set; } = Success(new StatusReply { Status = "OK" });

    /// <summary>
    /// Only the accounts consent passes showTransactionMessage as true; the other two consents
    /// leave it false.
    /// </summary>
    public IApiResult<ConsentResponse> OpenBankingAuthorizeAccounts { get; set; } = Consent("accounts", "see your account information",
        new[] { "Your account details", "Your balances", "Your transactions" }, new[] { Item("Access for", "90 days") }, true);
    public IApiResult<ConsentResponse> OpenBankingAuthorizeFundsConfirmations { get; set; } = Consent("fundsconfirmations", "check you have funds available",
        new[] { "Confirmation of funds available on your account" }, new[] { Item("Access for", "90 days") });
    /// <summary>
    /// The payment consent lists the amount and the payee, the payee being the same third party
    /// that asks.
    /// </summary>
    public IApiResult<ConsentResponse> OpenBankingAuthorizePayments { get; set; } = Consent("payments", "make a payment from your account",
        new[] { "A single payment from your account" }, new[] { Item("Amount", "£25.00"), Item("Pay to", ThirdParty) });
    // A 200 reply carrying an OAuth error, which the consent screen reports.
    public IApiResult<ConsentResponse> OpenBankingErrorStatus { get; set; } = Success(new ConsentResponse { StatusCode = 200, ErrorCode = "access_denied", ClientUrl = ThirdPartyUrl });

    /// <summary>
    /// Only the submitted details reach the state here; every account accepts them.
    /// </summary>
    public virtual IApiResult<bool> PostContactDetails(ContactDetailsUpdate details) => Success(true);

    /// <summary>
    /// ThirdParty and ThirdPartyUrl are shared by every consent answer. ReturnUrl is ThirdPartyUrl
    /// with connect/authorize/callback appended, so it relies on the trailing slash in
    /// ThirdPartyUrl.
    /// </summary>
    private const string ThirdParty = "Example Lender";
    private const string ThirdPartyUrl = "https://www.lender.example/";

    /// <summary>
    /// Static, like Consent, because property initializers cannot use instance members;
    /// Item("Amount", "£25.00") gives one row of a consent screen.
    /// </summary>
    private static NameValueItem Item(string name, string value) => new NameValueItem { Name = name, Value = value };

    // What the server sends for one scope: the third party, what it asks and the permissions that scope gives.
    private static IApiResult<ConsentResponse> Consent(string scope, string asks, string[] permissions, NameValueItem[] items, bool showTransactionMessage = false) => Success(new ConsentResponse
    {
        StatusCode = 200,
        ClientName = ThirdParty,
        ClientUrl = ThirdPartyUrl,
        ReturnUrl = ThirdPartyUrl + "connect/authorize/callback",
        ResourceScopes = new[] { new Scope { Name = scope } },
        IdentityScopes = new Scope[0],
        OpenBanking = new OpenBankingConsents
        {
            Heading = ThirdParty + " would like to " + asks,
            GroupedConsentsIntro = ThirdParty + " asks for:",
            GroupedConsents = permissions,
            NameValueItems = items,
            FooterText = "You can withdraw your consent at any time.",
            ShowTransactionMessage = showTransactionMessage
        }
    });
}
