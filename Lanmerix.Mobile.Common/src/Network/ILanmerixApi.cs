/*
 * Declares the main account-service contract the app calls for products, payments, statements,
 * direct debits, transfers, profile, wallet and device features. All but four members return
 * Task<IApiResult<T>>, so callers can read Status, Error, StatusCode and HasResponse before using
 * Response. Many calls take a productId string, which scopes the request to one product. The
 * interface inherits INetworkDefinition, so it also exposes the RequestFailed event. The four
 * exceptions are PostRequestCreditCardVerificationV2, ClearAllCaches, ClearProductDetailsCache and
 * LogActivity.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.BankWizard;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.OpenBanking;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Domain.WalletExtensions;

namespace Lanmerix.Mobile.Common.Network;

public interface ILanmerixApi : INetworkDefinition {


    Task<IApiResult<IEnumerable<RegisteredPaymentCard>>> GetPaymentCards(string productId);

    Task<IApiResult<ProductDetails>> GetProductDetails(string productId);

    /// <summary>
    /// The brand argument is optional and defaults to null when a caller omits it.
    /// </summary>
    Task<IApiResult<IEnumerable<Product>>> GetProducts(string brand = null);

    /// <summary>
    /// Settled and pending transactions come from separate calls with the same Transaction element
    /// type, so a combined list needs both results.
    /// </summary>
    Task<IApiResult<IEnumerable<Transaction>>> GetTransactions(string productId);

    Task<IApiResult<IEnumerable<Transaction>>> GetPendingTransactions(string productId);

    /// <summary>
    /// PostPaymentTDSVerify returns the same RegisteredCardPaymentResponse type, so the first
    /// payment reply and the verification reply can be handled by one code path.
    /// </summary>
    Task<IApiResult<RegisteredCardPaymentResponse>> PostPayment(string productId, PaymentParams input);

    Task<IApiResult<RegisteredCardPaymentResponse>> PostPaymentTDSVerify(string productId, PaymentTDSVerify data);

    /// <summary>
    /// Creating and updating a post-dated payment take PaymentPostDated, but reading one back
    /// yields PostDatedPayment, a different type; deleting needs only the productId.
    /// </summary>
    Task<IApiResult<bool>> PostPaymentPostDated(string productId, PaymentPostDated input);

    Task<IApiResult<PostDatedPayment>> GetPaymentPostDated(string productId);

    Task<IApiResult<bool>> UpdatePaymentPostDated(string productId, PaymentPostDated data);

    Task<IApiResult<bool>> DeletePaymentPostDated(string productId);

    Task<IApiResult<LoginDetails>> Login(AccountCredentials input);

    /// <summary>
    /// RefreshLogin takes no arguments, so whatever it renews must already be held by the
    /// implementation rather than passed in by the caller.
    /// </summary>
    Task<IApiResult<LoginDetails>> RefreshLogin();

    Task<IApiResult<bool>> LogoutSessionRevoke();

    /// <summary>
    /// Reading returns the plural DirectDebits type, while PostDirectDebit and PutDirectDebit both
    /// send a single DirectDebit and report only a bool.
    /// </summary>
    Task<IApiResult<DirectDebits>> GetDirectDebit(string productId);

    Task<IApiResult<bool>> GetBankAccountValidation(string productId, AccountDetails accountDetails);

    Task<IApiResult<bool>> PostDirectDebit(string productId, DirectDebit input);

    Task<IApiResult<bool>> PutDirectDebit(string productId, DirectDebit input);

    Task<IApiResult<bool>> DeleteDirectDebit(string productId);

    Task<IApiResult<ProductCreditCardAssociations>> PostCreditCardAssociation(ProductCreditCard card);

    Task<IApiResult<PayitPaymentInitiateResponse>> PostPayitPaymentInitiate(PayitPaymentInitiateRequest paymentinfo, string status);

    /// <summary>
    /// Unlike its neighbours this returns a bare bool, so callers get no ResultStatus, error or
    /// status code and cannot tell a refusal from a connection failure.
    /// </summary>
    Task<bool> PostRequestCreditCardVerificationV2(string productId, VerificationChoice choice);

    Task<IApiResult<ProductCreditCardVerificationResult>> PostCreditCardVerificationAttempt(string productId, string otp);

    Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetails(string productId, PaymentDetails paymentDetails);

    /// <summary>
    /// Has exactly the same parameters and result type as GetPaymentFormDetails, so a caller can
    /// switch between the two without other changes.
    /// </summary>
    Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetailsV2(string productId, PaymentDetails paymentDetails);

    /// <summary>
    /// This is the only member that accepts a CancellationToken, so statement listing is the only
    /// call here a caller can pass cancellation to.
    /// </summary>
    Task<IApiResult<IEnumerable<Statement>>> GetStatements(string productId, CancellationToken cancellationToken);

    /// <summary>
    /// Both statement detail calls take a statementId alongside the productId to pick one statement
    /// of that product.
    /// </summary>
    Task<IApiResult<StatementSummary>> GetStatementSummary(string productId, string statementId);

    Task<IApiResult<TransactionList>> GetStatementTransactions(string productId, string statementId);

    /// <summary>
    /// The result maps each string key to an array of strings; GetAffordabilityTextAsync uses the
    /// same shape.
    /// </summary>
    Task<IApiResult<Dictionary<string, string[]>>> GetStatementWording();
    Task<IApiResult<List<string>>> GetDigitalStatementsAnnual();
    Task<IApiResult<List<string>>> GetDigitalStatementsMonthly();

    Task<IApiResult<PromiseToPayOptions>> GetPromiseToPayOptions(string productId);

    Task<IApiResult<bool>> PostPromiseToPay(string productId, PromiseToPay promise);

    Task<IApiResult<IEnumerable<ProductReferral>>> GetReferrals();

    Task<IApiResult<MoneyTransferOptions>> GetMoneyTransferOptions(string productId);

    Task<IApiResult<MoneyTransferEligibility>> GetMoneyTransferEligibility(string productId);

    /// <summary>
    /// PostMoneyTransfer returns a MoneyTransferResult, while PutMoneyTransfer also takes an int id
    /// and reports only a bool.
    /// </summary>
    Task<IApiResult<MoneyTransferResult>> PostMoneyTransfer(string productId, MoneyTransfer moneyTransfer);

    Task<IApiResult<bool>> PutMoneyTransfer(string productId, int id, MoneyTransfer moneyTransfer);

    Task<IApiResult<bool>> PostFeedback(FeedbackSubmission feedback);

    Task<IApiResult<IEnumerable<LoanReferral>>> GetLoanReferral();

    Task<IApiResult<BalanceTransferDetails>> GetBalanceTransferOffer(string productId);

    Task<IApiResult<bool>> PostBalanceTransfer(string productId, BalanceTransfer balanceTransfer);

    Task<IApiResult<CpaResult>> GetCpa(string productId);

    Task<IApiResult<CreateCpaResult>> PostCpa(string productId);

    Task<IApiResult<bool>> PostCliPreferences(string productId, CliPreferences preferences);

    Task<IApiResult<CliPreferences>> GetCliPreferences(string productId);

    /// <summary>
    /// PostMiActivity sends one Activity and PostMiActivities sends a list, both reporting only a
    /// bool.
    /// </summary>
    Task<IApiResult<bool>> PostMiActivity(Activity activity);
    Task<IApiResult<bool>> PostMiActivities(List<Activity> activities);
    Task<IApiResult<bool>> PostUserCode(UserCodeRequest userCodeRequest);

    Task<IApiResult<StatementPreferences>> GetStatementPreferences();

    Task<IApiResult<bool>> PostStatementPreferences(StatementPreferences preferences);
    Task<IApiResult<StatementPreferencesPrompt>> GetStatementPreferencesPrompt();
    Task<IApiResult<string>> GetMonthlyStatementPdf(string date);
    Task<IApiResult<string>> GetAnnualStatementPdf(string date);
    Task<IApiResult<Dictionary<string, string[]>>> GetAffordabilityTextAsync();

    Task<IApiResult<bool>> PostIncomeAndExpenditure(IncomeAndExpenditure details);

    Task<IApiResult<ContactDetails>> GetContactDetails();

    Task<IApiResult<bool>> PostContactDetails(ContactDetailsUpdate contactDetailsUpdate);

    Task<IApiResult<LostAndStolen>> GetLostAndStolenDetails();

    Task<IApiResult<LostAndStolenResult>> PostLostAndStolen(LostAndStolenRequest lostandStolen);

    Task<IApiResult<bool>> PostChangeOfAddress(ChangeOfAddressRequest changeOfAddress);

    Task<IApiResult<RevokeDetails>> RevokeUser(RevokeCredentials input);

    Task<IApiResult<StepUpRequestList>> GetStepUpRequests();
    Task<IApiResult<PostStepUpRequestOutcomeResult>> PostStepUpRequestOutcome(StepUpRequestOutcome outcome);


    /// <summary>
    /// Both cache methods are synchronous and void, so no IApiResult reports their outcome;
    /// ClearProductDetailsCache is scoped by a single productId.
    /// </summary>
    void ClearAllCaches();

    void ClearProductDetailsCache(string productId);

    Task<IApiResult<Productoffer>> GetProductOffer();

    /// <summary>
    /// Check3dsVersion takes the same productId and PaymentParams as PostPayment; the 3ds2 verify
    /// and initiate calls each take their own request type.
    /// </summary>
    Task<IApiResult<CheckVersionResponse>> Check3dsVersion(string productId, PaymentParams input);

    Task<IApiResult<VerifyChallengeResponse>> VerifyChallenge3ds2(string productId, VerifyChallengeRequest input);

    Task<IApiResult<InitiatePaymentResponse>> InitiatePayment3ds2(string productId, InitiatePaymentRequest input);

    Task<IApiResult<CardDetailsResult>> GetCurrentCardForWallet();
    Task<IApiResult<string>> GetCanShowAppleSplashScreen();

    Task<IApiResult<WalletProvisioningResult>> WalletProvision(WalletPassthruData data);

    /// <summary>
    /// The PIN, CVV and PAN calls share the GetEncryptedRequest input type but each returns its own
    /// response type.
    /// </summary>
    Task<IApiResult<EncryptedPinResponse>> GetEncryptedPin(GetEncryptedRequest data);

    Task<IApiResult<EncryptedCvvResponse>> GetEncryptedCvv(GetEncryptedRequest data);

    Task<IApiResult<EncryptedPanResponse>> GetEncryptedPan(GetEncryptedRequest data);

    Task<IApiResult<string>> AddCacheLock();

    Task<IApiResult<string>> RemoveCacheLock();

    /// <summary>
    /// GetIncollectionDetailsV2 returns the same InCollectionDetailsResponse type, so callers can
    /// switch versions without changing result handling.
    /// </summary>
    Task<IApiResult<InCollectionDetailsResponse>> GetIncollectionDetails();

    Task<IApiResult<InCollectionDetailsResponse>> GetIncollectionDetailsV2();

    Task<IApiResult<bool>> EnrollAppleWalletIdentity(WalletExtEnrollDeviceRequest enrollDeviceRequest);

    Task<IApiResult<PopupsToBeShownResponse>> GetPopupsToBeShown();

    Task<IApiResult<bool>> DidShowPopup(DidShowPopupRequest request);

    Task<IApiResult<CardControl>> GetCardRestriction();

    Task<IApiResult<bool>> PutCardRestriction(CardControl cardControl);

    /// <summary>
    /// RevokeCredentials is the input for RevokeUser, RevokeUserOldDevices and OldUserDeviceName,
    /// each with a different result type.
    /// </summary>
    Task<IApiResult<bool>> RevokeUserOldDevices(RevokeCredentials input);

    Task<IApiResult<bool>> IsNewUser(NewUserRequest input);

    Task<IApiResult<DeviceInfoResponse>> OldUserDeviceName(RevokeCredentials input);

    Task<IApiResult<bool>> IsFeatureEnabled(FeatureEnabledRequest input);

    Task<IApiResult<bool>> HealthCheck();

    Task<IApiResult<BankWizardResponse>> ValidateBankAccount(AccountValidationRequest data);

    Task<IApiResult<NmaRegStatusResponse>> GetNmaRegStatus();
    Task<IApiResult<string>> GetRemainingLoginAttempts();
    Task<IApiResult<PreLoginToggleResponse>> GetPreLoginToggles();
    /// <summary>
    /// LogActivity returns a plain Task, so the caller learns nothing about whether the event was
    /// recorded.
    /// </summary>
    Task LogActivity(string eventName, string message);
}
