/*
 * Connects the app's wallet features to the Android Tap and Pay client for adding a card to Google
 * Pay. InitAsync gets the client, registers for data changes, and reads the active wallet id,
 * stable hardware id and environment, keeping the first two in a GoogleWallet object. Provisioning
 * first searches the device's tokens for the card's last four digits. A pending token is resumed
 * with Tokenize; otherwise wallet and card data go as nested base64 JSON through
 * api.WalletProvision, whose nested base64 answer supplies the opaque card and address for
 * PushTokenize. Both create-wallet and push-tokenize tasks finish only when CompleteCreateWallet
 * or CompletePushTokenize is called. Errors are broadcast as messages rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.TapAndPay;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Domain.Wallet.Entities;
using System.Text;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.ThreatMetrix;
using Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.Droid.Wallet.Entities;
using Lanmerix.Mobile.Platform.Droid.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.Platform.Droid.Wallet
{
    public class AndroidWalletService : Java.Lang.Object, IWalletService, TapAndPay.IDataChangedListener
    {
        /// <summary>
        /// Request codes passed with CreateWallet and with PushTokenize or Tokenize, so the
        /// resulting activity results can be told apart.
        /// </summary>
        public const int RequestCreateWallet = 100;
        public const int RequestPushTokenize = 200;

        /// <summary>
        /// Both constants are used only in the Tokenize call that resumes a pending token.
        /// </summary>
        private const int TokenProviderVisa = 4;
        private const int CardNetworkVisa = 4;

        private IMessengerHub messenger;
        private ITapAndPayClient tapAndPayClient;
        private GoogleWallet wallet;
        /// <summary>
        /// Each source is recreated per request and completed by the matching Complete method;
        /// starting a new request replaces the previous source.
        /// </summary>
        private TaskCompletionSource<bool> createWalletCompletionSource;
        private TaskCompletionSource<CardProvisioningResult> pushTokenizeCompletionSource;
        /// <summary>
        /// Cleared at the start of every HasCardBeenAddedToWalletAsync call and set only when the
        /// matching token is Pending, so provisioning sees the result of its own check.
        /// </summary>
        private string pendingIssuerTokenId;

        private readonly IPreferencesDataService preferencesDataService; 

        public AndroidWalletService(IPreferencesDataService preferencesDataService)
        {
            this.preferencesDataService = preferencesDataService;
        }

        public event EventHandler<WalletServiceStatusChangedEventArgs> StatusChanged;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Runs once per process after success. When the wallet query does not succeed it returns without
        /// setting IsInitialized, so a later call tries again. Exceptions are logged and swallowed,
        /// so callers must check IsInitialized.
        /// </summary>
        public async Task InitAsync()
        {
            if (IsInitialized)
                return;

            try
            {
                // Each attempt that has not yet succeeded gets a fresh client built on
                // MainActivity.Activity and registers the listener on it.
                tapAndPayClient = TapAndPay.GetClient(MainActivity.Activity);
                tapAndPayClient.RegisterDataChangedListener(this);

                // Initialize Tap and Pay.
                var result = await InitWalletAsync();

                if (result != WalletInitResult.Success)
                    return;

                IsInitialized = true;
                // Raised only after the wallet query succeeds, with empty event args.
                StatusChanged?.Invoke(this, new WalletServiceStatusChangedEventArgs());
            }
            catch (Exception ex)
            {
                LogExceptionToFirebase("Google Wallet-InitAsync-Exception ", -1, string.Empty, ex.Message, "InitAsync exception response value recieved");
            }
        }

        /// <summary>
        /// The setter does nothing; availability comes only from a successful init that produced a
        /// wallet object.
        /// </summary>
        public bool IsWalletAvailable { get { return IsInitialized && wallet != null; } set { } }
        public bool IsFeatureEnabled { get { return Feature.WalletGoogle.IsEnabled(); } }

        public async Task<bool> HasCardBeenAddedToWalletAsync(string primaryAccountSuffix)
        {
            pendingIssuerTokenId = null;

            try
            {
                // Get the list of tokens on the device.
                var result = await tapAndPayClient.ListTokens().ToAwaitableTask<Java.Util.AbstractCollection>();
                // The Java collection is cast item by item to TokenInfo; a null result leaves
                // token null, so the method returns false.
                var tokens = result?.ToArray().Cast<TokenInfo>();
                // Matching uses only the last four digits, case-insensitively. For example, suffix
                // "1234" picks the first token whose FpanLastFour is 1234, even when several cards
                // share it.
                var token = tokens?.FirstOrDefault(x => string.Equals(x.FpanLastFour, primaryAccountSuffix, StringComparison.OrdinalIgnoreCase));

                if (token == null)
                    return false;

                // https://developers.google.com/android/reference/com/google/android/gms/tapandpay/TokenStatus#tokenstate
                switch (token.TokenState)
                {
                    // Needs-identity-verification, suspended and active all count as already
                    // added. Pending counts as not added but keeps the issuer token id for
                    // resuming. Any other state returns false.
                    case (int)TokenState.Needs_Identity_Verification:
                    case (int)TokenState.Suspended:
                    case (int)TokenState.Active:
                        return true;
                    case (int)TokenState.Pending:
                        pendingIssuerTokenId = token.IssuerTokenId;
                        break;
                }
            }
            catch (Exception ex)
            {
                // On failure the card is reported as not added, and pendingIssuerTokenId stays
                // null unless it was set before the exception.
                LogExceptionToFirebase("Google Wallet-HasCardBeenAddedToWalletAsync-Exception ", -1, string.Empty, ex.Message, "HasCardBeenAddedToWalletAsync exception response value recieved");
            }

            return false;
        }

        /// <summary>
        /// Required by the listener interface; data changes are not acted on here.
        /// </summary>
        public void OnDataChanged()
        {
            // Ignore SonarQube warning
            // https://developers.google.com/android/reference/com/google/android/gms/tapandpay/TapAndPay.DataChangedListener#onDataChanged()
        }

        private async Task<WalletInitResult> InitWalletAsync()
        {
            try
            {
                // The three queries run together, and the first failure ends the await. An
                // ApiException with status 15002 gives NoActiveWallet; every other exception gives
                // Failure.
                var results = await System.Threading.Tasks.Task.WhenAll(
                    tapAndPayClient.ActiveWalletId.ToAwaitableTask<Java.Lang.String>(),
                    tapAndPayClient.StableHardwareId.ToAwaitableTask<Java.Lang.String>(),
                    tapAndPayClient.Environment.ToAwaitableTask<Java.Lang.String>()
                );

                if (results != null)
                {
                    var walletId = results[0]?.ToString();
                    var stableHardwareId = results[1]?.ToString();
                    var environment = results[2]?.ToString();

                    // Only the wallet id and hardware id are kept; this object is later serialized
                    // as the wallet data sent during provisioning.
                    wallet = new GoogleWallet
                    {
                        WalletId = walletId,
                        StableHardwareId = stableHardwareId,
                    };

                    return WalletInitResult.Success;
                }
            }
            catch (Android.Gms.Common.Apis.ApiException ex)
            {
                if (ex.StatusCode == 15002)
                {
                    return WalletInitResult.NoActiveWallet;
                }
            }
            catch (Exception)
            {
                // Ignore
            }

            return WalletInitResult.Failure;
        }

        /// <summary>
        /// Launches the create-wallet activity and returns a task that stays pending until
        /// CompleteCreateWallet is called; Ok gives true, and any other result gives false.
        /// </summary>
        private Task<bool> CreateWalletAsync()
        {
            createWalletCompletionSource = new TaskCompletionSource<bool>();
            tapAndPayClient.CreateWallet(MainActivity.Activity, RequestCreateWallet);
            Logger.Info("Create wallet result: came to CreateWalletAsync");

            return createWalletCompletionSource.Task;
        }

        internal void CompleteCreateWallet(Result resultCode)
        {
            createWalletCompletionSource.SetResult(resultCode == Result.Ok);
        }

        /// <summary>
        /// Maps the push-tokenize activity result onto the waiting provisioning task. Ok means
        /// successful and presented, and Canceled means presented but not successful. Any other
        /// result is classified by the Tap and Pay code; for example, 15003 becomes
        /// TapAndPayTokenNotFound, and unknown codes give a default result. When no provisioning is
        /// waiting, the null-conditional calls do nothing.
        /// </summary>
        internal void CompletePushTokenize(Result resultCode, int tapAndPayResultCode, string extraIssuerTokenId)
        {
            
            if (resultCode == Result.Ok)
            {
                pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { IsSuccessful = true, IsPresented = true });
                return;
            }
            
            // https://developers.google.com/android/reference/com/google/android/gms/tapandpay/TapAndPay#RESULT_USER_CANCELED
            else if (resultCode == Result.Canceled)
            {
                pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { IsPresented = true });
                return;
            }
            else
            {
                switch (tapAndPayResultCode)
                {

                    case 15002:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { ResultCode = TapAndPayResultCode.TapAndPayNoActiveWallet });
                        break;
                    case 15003:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { ResultCode = TapAndPayResultCode.TapAndPayTokenNotFound });
                        break;
                    case 15004:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { ResultCode = TapAndPayResultCode.TapAndPayInvalidTokenState });
                        break;
                    case 15005:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { ResultCode = TapAndPayResultCode.TapAndPayAttestationError });
                        break;
                    case 15009:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult { ResultCode = TapAndPayResultCode.TapAndPayUnavailable });
                        break;
                    default:
                        pushTokenizeCompletionSource?.SetResult(new CardProvisioningResult());
                        break;
                }
            }
            
        }

        /// <summary>
        /// The token check runs only for its effect on pendingIssuerTokenId; its boolean result is
        /// not used here.
        /// </summary>
        async Task<CardProvisioningResult> IWalletService.StartCardProvisioningAsync(string paymentNetwork, string cardholderName, string localizedDescription, string primaryAccountSuffix, CardDetailsResult cardDetailsResult, ILanmerixApi api)
        {
            try
            {
                await HasCardBeenAddedToWalletAsync(primaryAccountSuffix);

                // Created before either activity is launched, so a result for RequestPushTokenize
                // completes this source.
                pushTokenizeCompletionSource = new TaskCompletionSource<CardProvisioningResult>();

                // A pending token for this card already exists on this device, so the payment sheet can be
                // presented directly without retrieving the opaque payment card from the bank.
                if (!string.IsNullOrWhiteSpace(pendingIssuerTokenId))
                {
                    tapAndPayClient.Tokenize(MainActivity.Activity, pendingIssuerTokenId, TokenProviderVisa, cardholderName, CardNetworkVisa, RequestPushTokenize);

                    return await pushTokenizeCompletionSource.Task;
                }
                else
                {
                    var dataFromApp = new PassThruCardDataFromApp
                    {
                        CardNickname = localizedDescription,
                        PaymentNetwork = paymentNetwork,
                        CardholderName = cardholderName
                    };

                    // Data is nested: wallet JSON and card JSON are each UTF-8 encoded and
                    // base64-encoded, placed in PassThruFromApp, and that object's JSON is
                    // base64-encoded again as PassthruData.
                    var jsonWalletData = JsonConvert.SerializeObject(wallet);
                    var walletData = jsonWalletData == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(wallet)));

                    var jsonAppData = JsonConvert.SerializeObject(dataFromApp);
                    var cardDetails = jsonAppData == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dataFromApp)));

                    var passThruFromApp = new PassThruFromApp
                    {
                        WalletType = "Google_Pay",
                        WalletData = walletData,
                        PassThruCardDataFromApp = cardDetails
                    };

                    var passThruFromAppJson = JsonConvert.SerializeObject(passThruFromApp);
                    var walletPassthruData = new WalletPassthruData();
                    walletPassthruData.PassthruData = passThruFromAppJson == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(passThruFromApp)));

                    // Any status other than SUCCESS returns null rather than a
                    // CardProvisioningResult, so callers must handle a null result.
                    var getCardDataResult = await api.WalletProvision(walletPassthruData);

                    if (getCardDataResult.Response.StatusCode != "SUCCESS")
                    {
                        return null;
                    }

                    // Unwrapped in the reverse order: PassthruIdiSdk is base64 JSON of a
                    // WalletResponse, whose ForWalletSdk is base64 JSON of the OpcResponse holding
                    // the opaque card, network, display data and billing address.
                    var response = JsonConvert.DeserializeObject<WalletResponse>(Encoding.UTF8.GetString(Convert.FromBase64String(getCardDataResult.Response.PassthruIdiSdk)));

                    var getPaymentData = JsonConvert.DeserializeObject<OpcResponse>(Encoding.UTF8.GetString(Convert.FromBase64String(response.ForWalletSdk)));

                    var userAddress = UserAddress.NewBuilder()
                        .SetAddress1(getPaymentData.BillingAddress.Line1)
                        .SetAddress2(getPaymentData.BillingAddress.Line2)
                        .SetLocality(getPaymentData.BillingAddress.City)
                        .SetAdministrativeArea(getPaymentData.BillingAddress.State)
                        .SetPostalCode(getPaymentData.BillingAddress.PostalCode)
                        .SetCountryCode(getPaymentData.BillingAddress.Country)
                        .SetName(getPaymentData.CardholderName)
                        .SetPhoneNumber(getPaymentData.PhoneNumber).Build();

                    // Network and token provider both come from the card network through extension
                    // methods, and the opaque payment card string is passed as its UTF-8 bytes.
                    var pushTokenizeRequest = new PushTokenizeRequest.Builder()
                            .SetOpaquePaymentCard(Encoding.UTF8.GetBytes(getPaymentData.Opc))
                            .SetNetwork(getPaymentData.CardNetwork.GetTapAndPayCardNetwork())
                            .SetTokenServiceProvider(getPaymentData.CardNetwork.GetTapAndPayTokenProvider())
                            .SetDisplayName(getPaymentData.DisplayName)
                            .SetLastDigits(getPaymentData.LastDigits)
                            .SetUserAddress(userAddress).Build();

                    // The task awaited below completes only when CompletePushTokenize is called
                    // with the activity result.
                    tapAndPayClient.PushTokenize(MainActivity.Activity, pushTokenizeRequest, RequestPushTokenize);

                    return await pushTokenizeCompletionSource.Task;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failure to decode the API response, is broadcast and
                // then turned into an empty CardProvisioningResult.
                var result = new CardProvisioningResult();
                LogExceptionToFirebase("Google Wallet-StartCardProvisioningAsync-Exception ", -1, string.Empty, ex.Message, "StartCardProvisioningAsync exception response value recieved");
                return await System.Threading.Tasks.Task.FromResult(result);
            }
        }

        /// <summary>
        /// Show the wallet popup after the login is success
        /// </summary>
        public async Task<bool> CanShowWalletSplashScreenAsync(string primaryAccountSuffixNumber)
        {
            // Returns true at most once per stored preference: the first eligible call saves the
            // popup-viewed key, so every later call returns false.
            if (!Feature.SplashScreenGoogle.IsEnabled() || string.IsNullOrEmpty(primaryAccountSuffixNumber))
                return false;

            var walletWalletPopupViewed = preferencesDataService.GetKey(WalletExtensions.WalletPopupViewedKey);
            if (!walletWalletPopupViewed)
            {
                preferencesDataService.SaveKey(WalletExtensions.WalletPopupViewedKey, true);
                return true;
            }
            return false;
        }

        #region Logging Inside GoogleWallet
        private void LogExceptionToFirebase(string eventName, int? errorCode, string error, string description, string reason)
        {
            // Builds an event message with ErrorCode, NSError, Description and Reason properties.
            // Null strings become empty strings, but a null ErrorCode stays null. The message is
            // broadcast through the IMessengerHub resolved from App.Services.
            var message = new FirebaseMessage()
            {
                EventName = eventName
            };

            message.Properties.Add("ErrorCode", errorCode?.ToString());
            message.Properties.Add("NSError", error ?? string.Empty);
            message.Properties.Add("Description", description ?? string.Empty);
            message.Properties.Add("Reason", reason ?? string.Empty);

            App.Services.GetService<IMessengerHub>().Broadcast(message);
        }
        #endregion
    }
}
