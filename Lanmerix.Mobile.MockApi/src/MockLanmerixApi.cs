/*
 * Serves the app's API calls from in-memory data rather than a network. Most methods read a
 * prepared result from the current scenario's State and pass it through Result, which applies the
 * scenario's delay, any status override, and the 500 and 503 mappings, then raises RequestFailed
 * for failures. The constructor forwards that event to the messenger hub. Fixed answers built here
 * go through Success, which wraps them and takes the same path. A few calls change things:
 * test-credential logins switch the mock account through the scenario applier, card-restriction
 * and popup calls edit State, and the statement PDF calls write a file to the cache directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.BankWizard;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Domain.WalletExtensions;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi.Data;
using Lanmerix.Mobile.MockApi.Scenarios;

namespace Lanmerix.Mobile.MockApi;

/// <summary>
/// Implements ILanmerixApi on top of MockApi; State and ResultStatusOverride, used throughout, are
/// not declared in this class and come from that base.
/// </summary>
public class MockLanmerixApi : MockApi, ILanmerixApi
{
    /// <summary>
    /// Used to broadcast an account error when the product list is empty, and to forward every
    /// RequestFailed event.
    /// </summary>
    private readonly IMessengerHub messenger;
    /// <summary>
    /// Kept after construction so that Login can switch the mock account later.
    /// </summary>
    private readonly IScenarioApplier scenarioApplier;

    public MockLanmerixApi(IPlatformService platformService, IMessengerHub messenger, IScenarioApplier scenarioApplier)
    {
        this.messenger = messenger;
        this.scenarioApplier = scenarioApplier;
        // Registration comes before the first Apply, so the applier already holds this instance
        // when the default scenario is applied.
        scenarioApplier.RegisterMockApi(this);
        scenarioApplier.Apply(new DefaultScenario());

        // Subscribed only after the default scenario has been applied, so a failure raised before
        // this point reaches no messenger subscriber.
        RequestFailed += (sender, ex) => messenger.Broadcast(new ApiRequestFailedMessage(ex.FailureReason));
    }

    public Task<IApiResult<IEnumerable<RegisteredPaymentCard>>> GetPaymentCards(string productId)
    {
        return Result(State.PaymentCards);
    }

    public Task<IApiResult<bool>> GetBankAccountValidation(string productId, AccountDetails bankDetails)
    {
        return Result(State.ValidateBankAccountDetails);
    }

    public Task<IApiResult<ProductDetails>> GetProductDetails(string productId)
    {
        return Result(State.ProductDetails);
    }

    public Task<IApiResult<IEnumerable<Product>>> GetProducts(string? brand = null)
    {
        var apiResult = State.Products;
        // The broadcast reads State.Products before Result runs, so an empty successful list still
        // broadcasts even if a status override then turns the answer into an error; a
        // response-less result never broadcasts.
        if (apiResult is { HasResponse: true, Response: var products } && !products.Any())
        {
            messenger.Broadcast(new AccountErrorMessage());
        }

        return Result(apiResult);
    }

    public Task<IApiResult<IEnumerable<Transaction>>> GetTransactions(string productId)
    {
        return Result(State.Transactions);
    }

    public Task<IApiResult<IEnumerable<Transaction>>> GetPendingTransactions(string productId)
    {
        return Result(State.PendingTransactions);
    }

    public Task<IApiResult<RegisteredCardPaymentResponse>> PostPayment(string productId, PaymentParams input)
    {
        return Result(State.RegisteredCardPaymentResponse);
    }

    /// <summary>
    /// Holds every verify payload received by this instance; nothing in this class clears it, so a
    /// pair is remembered for the object's whole lifetime.
    /// </summary>
    private readonly List<PaymentTDSVerify> postPaymentTDSVerifications = new();

    public Task<IApiResult<RegisteredCardPaymentResponse>> PostPaymentTDSVerify(string productId, PaymentTDSVerify data)
    {
        // Since we "insert" the verify data into the request, the app should only ever access the API once with a given PaRes+MD pair.
        // If this exception appears whilst testing an error flow where we go back to the webview notification, we may need to clear the
        // "PostPaymentTDSVerify called twice..." list when starting the retry flow.
        if (postPaymentTDSVerifications.Any(x => x.Md == data.Md && x.PaRes == data.PaRes))
            throw new Exception("PostPaymentTDSVerify called twice with the same data: this should never happen");

        postPaymentTDSVerifications.Add(data);
        return Result(State.RegisteredCardPaymentResponseTDS);
    }

    public Task<IApiResult<bool>> PostPaymentPostDated(string productId, PaymentPostDated input)
    {
        return Result(State.CreatePostDatedPaymentResponse);
    }

    public Task<IApiResult<PostDatedPayment>> GetPaymentPostDated(string productId)
    {
        return Result(State.PostDatedPayment);
    }

    public Task<IApiResult<bool>> UpdatePaymentPostDated(string productId, PaymentPostDated data)
    {
        return Result(State.UpdatePostDatedPaymentResponse);
    }

    public Task<IApiResult<bool>> DeletePaymentPostDated(string productId)
    {
        return Result(State.DeletePostDatedPaymentResponse);
    }

    public Task<IApiResult<LoginDetails>> Login(AccountCredentials input)
    {
        // If the user logs in with magic credentials, we set the mock account to the one they requested
        if (input.IsTestCredentials)
        {
            // UserId must be numeric here, or int.Parse throws a FormatException before any result
            // is returned.
            var accountToLogInTo = int.Parse(input.UserId);
            // The account is switched before State.Login is read, so the login returned comes from
            // the newly selected account.
            scenarioApplier.Apply(new SetMockAccount(accountToLogInTo));
        }

        return Result(State.Login);
    }

    public Task<IApiResult<LoginDetails>> RefreshLogin()
    {
        return Result(State.Login);
    }

    public Task<IApiResult<bool>> LogoutSessionRevoke()
    {
        return Result(State.SessionRevoked);
    }

    public Task<IApiResult<DirectDebits>> GetDirectDebit(string productId)
    {
        return Result(State.DirectDebits);
    }

    public Task<IApiResult<bool>> PostDirectDebit(string productId, DirectDebit input)
    {
        return Result(State.CreateDirectDebitResponse);
    }

    public Task<IApiResult<bool>> PutDirectDebit(string productId, DirectDebit input)
    {
        return Result(State.UpdateDirectDebitResponse);
    }

    public Task<IApiResult<bool>> DeleteDirectDebit(string productId)
    {
        return Result(State.DeleteDirectDebitResponse);
    }

    public Task<IApiResult<ProductCreditCardAssociations>> PostCreditCardAssociation(ProductCreditCard card)
    {
        return Result(State.PostCreditCardAssociation);
    }

    public Task<bool> PostRequestCreditCardVerificationV2(string productId, VerificationChoice choice)
    {
        // Skips Result entirely: no delay, no status override, and no RequestFailed event, unlike
        // the other calls.
        return Task.FromResult(State.RequestCreditCardVerification);
    }

    public Task<IApiResult<ProductCreditCardVerificationResult>> PostCreditCardVerificationAttempt(string productId, string otp)
    {
        return Result(State.CreditCardVerificationAttempt);
    }

    public Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetails(string productId, PaymentDetails paymentDetails)
    {
        return Result(State.PaymentFormDetails);
    }

    public Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetailsV2(string productId, PaymentDetails paymentDetails)
    {
        return Result(State.PaymentFormDetails);
    }

    public Task<IApiResult<IEnumerable<Statement>>> GetStatements(string productId, CancellationToken cancellationToken)
    {
        return Result(State.StatementsResponse);
    }

    public Task<IApiResult<StatementSummary>> GetStatementSummary(string productId, string statementId)
    {
        // Looks up the fixed default statements rather than State, so scenarios don't affect it;
        // an unknown statementId gives a successful result with a null response.
        return Success(DefaultStatements.Statements.FirstOrDefault(x => x.Id == statementId)?.StatementSummary);
    }

    public Task<IApiResult<TransactionList>> GetStatementTransactions(string productId, string statementId)
    {
        // Same lookup as GetStatementSummary: an unmatched id yields success with a null
        // transaction list.
        return Success(DefaultStatements.Statements.FirstOrDefault(x => x.Id == statementId)?.Transactions);
    }

    public Task<IApiResult<Dictionary<string, string[]>>> GetStatementWording()
    {
        return Result(State.DigitalStatementsText);
    }

    public Task<IApiResult<List<string>>> GetDigitalStatementsAnnual()
    {
        return Result(State.GetDigitalStatementsAnnual);
    }

    public Task<IApiResult<List<string>>> GetDigitalStatementsMonthly()
    {
        return Result(State.GetDigitalStatementsMonthly);
    }

    public Task<IApiResult<PromiseToPayOptions>> GetPromiseToPayOptions(string productId)
    {
        return Result(State.PromiseToPayOptions);
    }

    public Task<IApiResult<bool>> PostPromiseToPay(string productId, PromiseToPay promise)
    {
        return Result(State.CanSetupPromiseToPay);
    }

    public Task<IApiResult<IEnumerable<ProductReferral>>> GetReferrals()
    {
        return Result(State.Referrals);
    }

    public Task<IApiResult<MoneyTransferOptions>> GetMoneyTransferOptions(string productId)
    {
        return Result(State.MoneyTransferOptions);
    }

    public Task<IApiResult<MoneyTransferEligibility>> GetMoneyTransferEligibility(string productId)
    {
        return Result(State.MoneyTransferEligibility);
    }

    public Task<IApiResult<MoneyTransferResult>> PostMoneyTransfer(string productId, MoneyTransfer moneyTransfer)
    {
        return Result(State.MoneyTransferResult);
    }

    public Task<IApiResult<bool>> PutMoneyTransfer(string productId, int Id, MoneyTransfer moneyTransfer)
    {
        return Result(State.CanCreateMoneyTransfer);
    }

    public Task<IApiResult<bool>> PostFeedback(FeedbackSubmission feedback)
    {
        return Result(State.CanPostFeedback);
    }

    public Task<IApiResult<IEnumerable<LoanReferral>>> GetLoanReferral()
    {
        return Result(State.LoanReferral);
    }

    public Task<IApiResult<BalanceTransferDetails>> GetBalanceTransferOffer(string productId)
    {
        return Result(State.BalanceTransferOffer);
    }

    public Task<IApiResult<bool>> PostBalanceTransfer(string productId, BalanceTransfer balanceTransfer)
    {
        return Result(State.BalanceTransfer);
    }

    public Task<IApiResult<CpaResult>> GetCpa(string productId)
    {
        return Result(State.Cpa);
    }

    public Task<IApiResult<CreateCpaResult>> PostCpa(string productId)
    {
        return Result(State.CreateCpaResult);
    }

    public Task<IApiResult<bool>> PostCliPreferences(string productId, CliPreferences preferences)
    {
        return Result(State.CliPostOrPut);
    }

    public Task<IApiResult<CliPreferences>> GetCliPreferences(string productId)
    {
        return Result(State.Cli);
    }

    public Task<IApiResult<bool>> PostMiActivity(Activity activity)
    {
        return Result(State.MiAddPost);
    }

    public Task<IApiResult<bool>> PostMiActivities(List<Activity> activities)
    {
        return Result(State.MiAddPost);
    }

    public Task<IApiResult<bool>> PostUserCode(UserCodeRequest userCodeRequest)
    {
        return Result(State.PostUserCode);
    }

    public Task<IApiResult<StatementPreferences>> GetStatementPreferences()
    {
        return Result(State.StatementPreferences);
    }

    public Task<IApiResult<bool>> PostStatementPreferences(StatementPreferences preferences)
    {
        return Result(State.PostStatementPreferences);
    }

    public Task<IApiResult<StatementPreferencesPrompt>> GetStatementPreferencesPrompt()
    {
        return Result(State.StatementPreferencesPrompt);
    }

    public async Task<IApiResult<string>> GetMonthlyStatementPdf(string date)
    {
        var assembly = typeof(MockLanmerixApi).GetTypeInfo().Assembly;
        // The PDF is an embedded resource of this assembly, addressed by its full manifest name.
        using var stream = assembly.GetManifestResourceStream("Lanmerix.Mobile.MockApi.TestData.statement.pdf");

        // Monthly and annual calls write to this same cache path, so each call overwrites the file
        // that the previous call produced.
        var filepath = System.IO.Path.Combine(FileSystem.CacheDirectory, "statement.pdf");

        using (MemoryStream ms = new MemoryStream())
        {
            stream.CopyTo(ms);
            System.IO.File.WriteAllBytes(filepath, ms.ToArray());
        }

        // A fixed two-second wait, separate from any scenario delay that Result adds afterwards.
        await Task.Delay(TimeSpan.FromSeconds(2));
        // The file path is returned as the response, and it still passes through Result, so a
        // status override can replace it with an error even after the file has been written.
        return await Result(ApiState.Success(filepath));
    }

    public async Task<IApiResult<string>> GetAnnualStatementPdf(string date)
    {
        var assembly = typeof(MockLanmerixApi).GetTypeInfo().Assembly;
        // Same resource and steps as GetMonthlyStatementPdf; the date argument is not used to pick
        // a statement.
        using var stream = assembly.GetManifestResourceStream("Lanmerix.Mobile.MockApi.TestData.statement.pdf");

        var filepath = System.IO.Path.Combine(FileSystem.CacheDirectory, "statement.pdf");

        using (MemoryStream ms = new MemoryStream())
        {
            stream.CopyTo(ms);
            System.IO.File.WriteAllBytes(filepath, ms.ToArray());
        }

        await Task.Delay(TimeSpan.FromSeconds(2));
        return await Result(ApiState.Success(filepath));
    }

    public Task<IApiResult<Dictionary<string, string[]>>> GetAffordabilityTextAsync()
    {
        return Result(State.AffordabilityText);
    }

    public Task<IApiResult<bool>> PostIncomeAndExpenditure(IncomeAndExpenditure details)
    {
        return Result(State.PostIncomeAndExpenditure);
    }

    public Task<IApiResult<ContactDetails>> GetContactDetails()
    {
        return Result(State.GetContactDetails);
    }

    public Task<IApiResult<bool>> PostContactDetails(ContactDetailsUpdate details)
    {
        // Unlike the other posts, the answer is produced from the submitted details by State.
        return Result(State.PostContactDetails(details));
    }

    public Task<IApiResult<LostAndStolen>> GetLostAndStolenDetails()
    {
        return Result(State.LostAndStolen);
    }

    public Task<IApiResult<LostAndStolenResult>> PostLostAndStolen(LostAndStolenRequest lostandStolen)
    {
        return Result(State.PostLostAndStolen);
    }

    public Task<IApiResult<bool>> PostChangeOfAddress(ChangeOfAddressRequest changeOfAddress)
    {
        return Result(State.PostChangeOfAddress);
    }

    public Task<IApiResult<RevokeDetails>> RevokeUser(RevokeCredentials input)
    {
        return Result(State.RevokeUser);
    }

    public Task<IApiResult<StepUpRequestList>> GetStepUpRequests()
    {
        return Result(State.StepUps);
    }

    public Task<IApiResult<PostStepUpRequestOutcomeResult>> PostStepUpRequestOutcome(StepUpRequestOutcome outcome)
    {
        return Result(State.PostStepUpRequestOutcome);
    }

    /// <summary>
    /// No cache is kept in this class; every call reads State afresh.
    /// </summary>
    public void ClearAllCaches()
    {
    }

    public void ClearProductDetailsCache(string productId)
    {
    }

    public Task<IApiResult<Productoffer>> GetProductOffer()
    {
        return Result(State.ProductOffer);
    }

    public Task<IApiResult<CheckVersionResponse>> Check3dsVersion(string productId, PaymentParams input)
    {
        // A payment of £3.33 asks for the issuer's check, as makeme=fail asks for a consent's error.
        return Result(input.PaymentAmount == 333 ? State.CheckVersionEnrolled : State.CheckVersionResponse);
    }

    /// <summary>
    /// This overload has no amount test and returns CheckVersionResponse for every input.
    /// </summary>
    public Task<IApiResult<CheckVersionResponse>> Check3dsVersion(PaymentParams input)
    {
        return Result(State.CheckVersionResponse);
    }

    /// <summary>
    /// Raised by Result for every answer that is not an API result; the constructor's handler turns
    /// it into an ApiRequestFailedMessage.
    /// </summary>
    public event EventHandler<RequestFailedEventArgs> RequestFailed;

    /// <summary>
    /// Common exit for nearly every call here. Example: with no override and a StatusCode of 503,
    /// the prepared result is swapped for a Maintenance error and, if that error is not an API
    /// result, RequestFailed fires with its status.
    /// </summary>
    private async Task<IApiResult<T>> Result<T>(IApiResult<T> result)
    {
        // The delay is read from the prepared result, so it applies even when the answer is then
        // replaced by an override or a status-code error.
        if (result is IMockApiResult mockResult && mockResult.DelaySeconds > 0)
            await Task.Delay(TimeSpan.FromSeconds(mockResult.DelaySeconds));

        IApiResult<T> apiResult = ResultStatusOverride.HasValue ? MockApiResult.Error<T>(ResultStatusOverride.Value) : result;

        // These checks read the original result's status code and run after the override, so a 500
        // or 503 wins over ResultStatusOverride.
        if (result.StatusCode == 500)
            apiResult = MockApiResult.Error<T>(ResultStatus.ServerError);

        if (result.StatusCode == 503)
            apiResult = MockApiResult.Error<T>(ResultStatus.Maintenance);

        if (!apiResult.IsApiResult)
            RequestFailed?.Invoke(this, new RequestFailedEventArgs(apiResult.Status, null));

        return apiResult;
    }

    /// <summary>
    /// Wraps the fixed answers built in this class so that they also get the override, status-code
    /// and failure-event handling.
    /// </summary>
    private Task<IApiResult<T>> Success<T>(T response)
    {
        return Result(MockApiResult.Success(response));
    }

    /// <summary>
    /// Encrypts a card value for the app as its decrypt reads it: RSA with OAEP SHA-1 padding under
    /// the public key it sent (Base64 DER SubjectPublicKeyInfo), ASCII text, answered in Base64.
    /// </summary>
    private static string Encrypt(string appPublicKey, string value)
    {
        using var rsa = System.Security.Cryptography.RSA.Create();
        // Convert.FromBase64String throws a FormatException on a key that isn't Base64, and the
        // import throws when the bytes are not a public key in that format.
        rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(appPublicKey), out _);
        // OAEP padding is randomised, so the same value encrypted twice under one key gives
        // different Base64 output.
        return Convert.ToBase64String(rsa.Encrypt(System.Text.Encoding.ASCII.GetBytes(value), System.Security.Cryptography.RSAEncryptionPadding.OaepSHA1));
    }

    public Task<IApiResult<PayitPaymentInitiateResponse>> PostPayitPaymentInitiate(PayitPaymentInitiateRequest paymentinfo, string status)
    {
        // The response is built from the status argument; the request body is not read.
        return Success(DefaultPayitPaymentInitiateResponse.PayitInitiateresponse(status));
    }

    Task<IApiResult<VerifyChallengeResponse>> ILanmerixApi.VerifyChallenge3ds2(string productId, VerifyChallengeRequest input)
    {
        // An explicit interface implementation, reachable only through an ILanmerixApi reference;
        // it returns the same success answer whatever the request holds.
        return Success(new VerifyChallengeResponse
        {
            Outcome = "Success",
            AuthCode = "MockCode"
        });
    }

    Task<IApiResult<InitiatePaymentResponse>> ILanmerixApi.InitiatePayment3ds2(string productId, InitiatePaymentRequest input)
    {
        // Like VerifyChallenge3ds2, a fixed success answer that ignores productId and input.
        return Success(new InitiatePaymentResponse
        {
            Outcome = "Success",
        });
    }

    /// <summary>
    /// The account's card: the digits and issue date of its card details (no issue date once lost
    /// or stolen, as the app reads it) and the embossed name and expiry of its in-collection details.
    /// </summary>
    async Task<IApiResult<CardDetailsResult>> ILanmerixApi.GetCurrentCardForWallet()
    {
        var card = State.LostAndStolen.Response;
        // Called through the interface because GetIncollectionDetailsV2 is an explicit
        // implementation and isn't visible on this class directly; the call also goes through
        // Result, with its delay.
        var collection = (await ((ILanmerixApi)this).GetIncollectionDetailsV2()).Response;
        return await Success(new CardDetailsResult
        {
            CardLast4Digits = CardDigits,
            EmbossedName = collection.EmbossedName,
            CardType = CardNetwork,
            DateOfIssue = card?.IsLostOrStolen == false ? card.DateOfIssue.ToString("yyyy-MM-dd") : null,
            ExpiryDate = collection.ExpiryDate
        });
    }

    /// <summary>
    /// Both ways nested Base64 JSON: the app's pass-through names the card and its holder; the answer
    /// is the app's WalletResponse, whose forWalletSdk is the card for Google Pay, with the account's digits,
    /// mobile number and card address.
    /// </summary>
    async Task<IApiResult<WalletProvisioningResult>> ILanmerixApi.WalletProvision(WalletPassthruData data)
    {
        // Decode turns Base64 into UTF-8 text; Encode serialises a value to JSON and returns the
        // Base64 of its UTF-8 bytes.
        static string Decode(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        static string Encode(object value) => Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        var fromApp = JsonConvert.DeserializeObject<PassThruFromApp>(Decode(data.PassthruData));
        // The card data is a second Base64 JSON layer nested inside the first payload, so it has
        // to be decoded after fromApp.
        var cardData = JsonConvert.DeserializeObject<PassThruCardDataFromApp>(Decode(fromApp.PassThruCardDataFromApp));
        var card = State.LostAndStolen.Response;
        var payment = new OpcResponse
        {
            // Opaque to the app: the card number for the wallet it was asked for.
            Opc = Encode(new { pan = CardNumber, wallet = fromApp.WalletData }),
            CardNetwork = CardNetwork,
            DisplayName = cardData.CardNickname,
            LastDigits = CardDigits,
            CardholderName = cardData.CardholderName,
            PhoneNumber = State.GetContactDetails.Response?.MobileNumber,
            BillingAddress = new BillingAddress
            {
                Line1 = $"{card?.HouseNumber} {card?.Address1}".Trim(),
                Line2 = card?.Address2,
                City = card?.City,
                State = card?.County,
                PostalCode = card?.PostCode,
                Country = "GB"
            }
        };
        // The payment object is encoded once, placed under forWalletSdk, and the wrapper is
        // encoded again, so the app has to decode two layers to reach it.
        return await Success(new WalletProvisioningResult { StatusCode = "SUCCESS", PassthruIdiSdk = Encode(new { forWalletSdk = Encode(payment) }) });
    }

    /// <summary>The last four digits of the account's card, as its card details give them.</summary>
    private string CardDigits => State.LostAndStolen.Response?.CardDigits ?? "1111";

    /// <summary>
    /// Twelve fixed digits followed by CardDigits; with the default "1111" this gives the
    /// sixteen-character "4111111111111111", but longer or shorter card digits change the length.
    /// </summary>
    private string CardNumber => "411111111111" + CardDigits;

    /// <summary>The network of the card, a Visa number.</summary>
    private const string CardNetwork = "VISA";

    Task<IApiResult<EncryptedPinResponse>> ILanmerixApi.GetEncryptedPin(GetEncryptedRequest data)
    {
        return Success(new EncryptedPinResponse()
        {
            EncryptedPin = Encrypt(data.AppPublicKey, "1234")
        });
    }

    Task<IApiResult<string>> ILanmerixApi.AddCacheLock()
    {
        // The lock is not tracked; both the add and remove calls answer the string "true".
        return Success("true");
    }

    Task<IApiResult<string>> ILanmerixApi.RemoveCacheLock()
    {
        return Success("true");
    }

    Task<IApiResult<InCollectionDetailsResponse>> ILanmerixApi.GetIncollectionDetails()
    {
        var res = new InCollectionDetailsResponse()
        {
            CardLast4Digits = "1111",
            EmbossedName = "Mock Api",
            IsPinBlocked = "false",
            HasBlockCode = false
        };
        // The expiry is always three years after the current local time, as year and month
        // ("2029-05").
        var date = DateTime.Now;
        // Adding years never changes the month: from 29 February the date lands on 28 February, so
        // the year-month text is still three years on.
        date = date.AddYears(3);
        res.ExpiryDate = date.ToString("yyyy-MM");
        res.HasError = false;
        // Reported as over limit on every call, with no error and no block code.
        res.HasOverLimit = true;

        return Success(res);
    }

    Task<IApiResult<InCollectionDetailsResponse>> ILanmerixApi.GetIncollectionDetailsV2()
    {
        // Builds exactly the same answer as GetIncollectionDetails; keep the two in step if either
        // changes.
        var res = new InCollectionDetailsResponse()
        {
            CardLast4Digits = "1111",
            EmbossedName = "Mock Api",
            IsPinBlocked = "false",
            HasBlockCode = false
        };
        // Same expiry as GetIncollectionDetails: the current local time plus three years, as
        // year and month.
        var date = DateTime.Now;
        date = date.AddYears(3);
        res.ExpiryDate = date.ToString("yyyy-MM");
        res.HasError = false;
        res.HasOverLimit = true;

        return Success(res);
    }

    Task<IApiResult<EncryptedCvvResponse>> ILanmerixApi.GetEncryptedCvv(GetEncryptedRequest data)
    {
        return Success(new EncryptedCvvResponse()
        {
            EncryptedCvv = Encrypt(data.AppPublicKey, "123")
        });
    }

    Task<IApiResult<EncryptedPanResponse>> ILanmerixApi.GetEncryptedPan(GetEncryptedRequest data)
    {
        return Success(new EncryptedPanResponse()
        {
            // The app drops the first three characters. The number ends in the account's card digits
            // where it has them, else in the in-collection details' last four.
            EncryptedPan = Encrypt(data.AppPublicKey, "PAN" + CardNumber)
        });
    }

    Task<IApiResult<string>> ILanmerixApi.GetCanShowAppleSplashScreen()
    {
        // Capitalised "True", unlike the "true" strings returned by the cache-lock calls.
        return Success("True");
    }

    public Task<IApiResult<bool>> EnrollAppleWalletIdentity(WalletExtEnrollDeviceRequest enrollDeviceRequest)
    {
        return Result(State.WalletExtEnroll);
    }

    public Task<IApiResult<PopupsToBeShownResponse>> GetPopupsToBeShown()
    {
        return Result(State.PopupsToBeShown);
    }

    public async Task<IApiResult<bool>> DidShowPopup(DidShowPopupRequest request)
    {
        // Removing the popup's name from State changes what the state lists afterwards; a name
        // that isn't present is simply not removed.
        State.PopupNames.Remove(request.PopupName);

        return await Success(true);
    }   

    public Task<IApiResult<CardControl>> GetCardRestriction()
    {
        return Result(State.CardRestriction);
    }

    public Task<IApiResult<bool>> PutCardRestriction(CardControl cardControl)
    {
        // Only CardRestricted is copied into a new object, so other values sent in cardControl are
        // not kept; later GetCardRestriction calls return this stored success.
        State.CardRestriction = ApiState.Success(new CardControl { CardRestricted = cardControl.CardRestricted });
        return Success(true);
    }

    public async Task<IApiResult<bool>> IsNewUser(NewUserRequest input)
    {
        // Answers true for every input; the request is not read.
        return await Success(true);
    }

    public async Task<IApiResult<bool>> RevokeUserOldDevices(RevokeCredentials input)
    {
        return await Success(true);
    }

    public Task<IApiResult<DeviceInfoResponse>> OldUserDeviceName(RevokeCredentials input)
    {
        // Every field is an empty string, so no earlier device is described.
        return Success(new DeviceInfoResponse()
        {
            DeviceModel = string.Empty,
            DevicePlatform = string.Empty,
            AppVersion = string.Empty
        });

    }

    public async Task<IApiResult<bool>> IsFeatureEnabled(FeatureEnabledRequest input)
    {
        return await Success(true);
    }

    public async Task<IApiResult<bool>> HealthCheck()
    {
        return await Success(true);
    }

    public async Task<IApiResult<BankWizardResponse>> ValidateBankAccount(AccountValidationRequest data)
    {
        return await Success(new BankWizardResponse()
        {
            CanCashadvance = false,
            CanDirectdebit = false,
            RemarksCount = 1,
            Remarks = new List<Remark>(1)
            {
                new Remark()
                {
                    // Every request gets this same single error remark, whatever sort code or
                    // account number is sent.
                    Code = 402,
                    Description = "Invalid sort code",
                    RemarkType = "Error"
                }
            }
        });
    }

    public async Task<IApiResult<NmaRegStatusResponse>> GetNmaRegStatus()
    {
        return await Success(new NmaRegStatusResponse
        {
            LatestRegistration = DateTime.Now.AddDays(-2),
            IsBlocked = false,
            IsRegistered = true
        });
    }

    public async Task<IApiResult<string>> GetRemainingLoginAttempts()
    {
        // The count is returned as text, not a number.
        return await Success("3");
    }

    public async Task<IApiResult<PreLoginToggleResponse>> GetPreLoginToggles()
    {
        return await Success(new PreLoginToggleResponse()
        {
            // The mock server keeps this app open for sign-in and registration: no new-app take-over, no registration advert.
            Toggles = new List<string> { "DisableApp", "DisableReg" }
        });
    }

    public Task LogActivity(string eventName, string message)
    {
        // Nothing is recorded; the completed task lets callers await it without waiting.
        return Task.CompletedTask;
    }
}
