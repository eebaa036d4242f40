/*
 * Implements ISecurityProvider without real cryptography or OTP traffic. Encrypt and Decrypt
 * return their input, and the OTP calls only record the phone number and report success. A PIN is
 * accepted only when api.Login returns a 2xx status and the PIN starts with the fixed expected
 * value. Registration state is a flag kept in the static data service, while attempt counts live
 * only in an in-memory dictionary. The constructor refuses a LanmerixApi, so this class must be
 * paired with a different ILanmerixApi.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using static Lanmerix.Mobile.Common.Network.ApiResultExtension;

namespace Lanmerix.Mobile.Common.Network.Security
{
    /// <summary>
    /// Mock security provider
    /// </summary>
    public class MockSecurityProvider : ISecurityProvider
    {
        private const int pinLength = 5;
        /// <summary>
        /// This is four characters while pinLength is five, because only the first four PIN
        /// characters are compared; the fifth goes to the session's dev login.
        /// </summary>
        private const string expectedPin = "1111";
        private const string KeyRegistrationComplete = "doneReg";
        private const string weakPin = "99999";
        /// <summary>
        /// This is the only activation code that ValidateActivationCode rejects.
        /// </summary>
        private const string invalidActivationCode = "19270000";
        private const string mockUserId = "5be81fcd-29b2-4b3e-96cf-a3f3dac7f866";

        private ISessionService session;
        private ILanmerixApi api;
        private IWritableStaticDataService dataService;
        private readonly IPersistentStorage storage;
        private readonly IPlatformService platformService;
        private readonly IPasscodeService passcodeService;
        private readonly IBiometricService biometricService;

        private string phoneNumber;
        private string messageType;

        /// <summary>
        /// Holds counts for Login and ActivationCode only, which are the two SecurityItem members.
        /// The counts reset when the object is recreated.
        /// </summary>
        private Dictionary<SecurityItem, int> attemptsMade = CreateAttemptsMadeDictionary();

        public MockSecurityProvider(
            ISessionService session,
            ILanmerixApi api,
            IWritableStaticDataService dataService,
            IPersistentStorage storage,
            IPlatformService platformService,
            IPasscodeService passcodeService,
            IBiometricService biometricService)
        {
            // The check uses "is", so a subclass of LanmerixApi is refused as well.
            if (api is LanmerixApi) {
                throw new Exception("Real API provided to MockSecurityProvider. Should be a MockLanmerixApi.");
            }

            this.session = session;
            this.api = api;
            this.dataService = dataService;
            this.storage = storage;
            this.platformService = platformService;
            this.passcodeService = passcodeService;
            this.biometricService = biometricService;
        }

        public async Task<SecurityRegistrationState> GetRegistrationState()
        {
            // Registration counts as complete only when the stored value equals the key string
            // itself. The empty string written by NukeRegistration therefore reads back as
            // NotCompleted.
            var status = await dataService.GetKeyAsync(KeyRegistrationComplete);
            if (status != null && status == KeyRegistrationComplete) {
                return SecurityRegistrationState.Completed;
            }

            return SecurityRegistrationState.NotCompleted;
        }

        public async Task MarkRegistrationCompleted()
        {
            await dataService.SetKeyAsync(KeyRegistrationComplete, KeyRegistrationComplete);
            await dataService.SaveAsync();
        }

        public async Task NukeRegistration()
        {
            await dataService.SetKeyAsync(KeyRegistrationComplete, string.Empty);
            await dataService.SaveAsync();

            // Write an invalid TFOT
            if (await storage.OpenAsync("TFOT.dat", platformService.DeviceFingerprint)) {
                await storage.NukeAsync("TFOT.dat");
                await storage.WriteAsync("TFOT.dat", platformService.DeviceFingerprint);
            }

            await passcodeService.ClearPasscodeAsync();
            await biometricService.NukeAsync();
        }

        public async Task<SecurityLoginResult> PerformLoginAsync(string pin, PinEntryMethod method)
        {
            // The counter rises before validation so every call counts, and it returns to zero
            // only on a successful login.
            ++attemptsMade[SecurityItem.Login];

            var validationResult = await ValidatePin(pin, method);
            if (validationResult == SecurityValidatePinResult.OK) {
                // The last PIN character is passed to the dev login; for example, "11113" passes
                // "3".
                await session.DevLoginAsync(api, pin.Substring(pin.Length - 1));
                attemptsMade[SecurityItem.Login] = 0;
                return SecurityLoginResult.OK;
            }

            // TooWeak and AccountBlacklisted from ValidatePin both fall through to InvalidPin
            // here.
            if (validationResult == SecurityValidatePinResult.DeviceBlacklisted) {
                return SecurityLoginResult.DeviceBlacklisted;
            }

            return SecurityLoginResult.InvalidPin;
        }

        public Task<bool> RefreshLoginAsync()
        {
            return Task.FromResult(true);
        }

        public Task<bool> RequestOtp(string phoneNumber)
        {
            // Kept so GetOtpPhoneNumber can return it; ValidateActivationCode clears it.
            this.phoneNumber = phoneNumber;
            return Task.FromResult(true);
        }

        public Task<bool> SendRegistrationWarningOTP(string phoneNumber, string messageType)
        {
            this.phoneNumber = phoneNumber;
            this.messageType = messageType;
            return Task.FromResult(true);
        }

        public Task<bool> ReadOTPMessageReceived(string phoneNumber, DateTime messageTimestamp)
        {
            this.phoneNumber = phoneNumber;
            return Task.FromResult(true);
        }

        public Task<bool> ValidateActivationCode(string activationCode)
        {
            ++attemptsMade[SecurityItem.ActivationCode];
            // Clearing the number makes GetOtpPhoneNumber return null afterwards, whatever the
            // outcome of the check.
            phoneNumber = null;

            if (activationCode == invalidActivationCode) {
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        public async Task<SecurityValidatePinResult> ValidatePin(string pin, PinEntryMethod method)
        {
            if (string.IsNullOrEmpty(pin)) {
                return SecurityValidatePinResult.NotValid;
            }

            // Weak pin contains all the same characters
            if (pin.Length == pinLength && pin == weakPin) {
                return SecurityValidatePinResult.TooWeak;
            }

            // The credentials are empty, so only the HTTP status and error name of the login call
            // decide the outcome. The PIN itself is checked only after a 2xx status.
            var response = await api.Login(new AccountCredentials(string.Empty, string.Empty, method));
            if (response.StatusCode >= 200 && response.StatusCode <= 299) {
                return pin.Substring(0, 4) == expectedPin ? SecurityValidatePinResult.OK : SecurityValidatePinResult.NotValid;
            }

            if (response.Error?.ErrorName == "AccountBlackListed") {
                return SecurityValidatePinResult.AccountBlacklisted;
            }

            if (response.Error?.ErrorName == "UserRevoked") {
                return SecurityValidatePinResult.DeviceBlacklisted;
            }

            return SecurityValidatePinResult.NotValid;
        }

        public Task<int> GetAttemptsRemaining(SecurityItem item)
        {
            // The result is the limit minus attempts made, floored at zero. For example, with a
            // limit of 3 and 5 attempts made, the result is 0 rather than -2.
            return Task.FromResult(Math.Max(0, SecurityProvider.MaxAttempts[item] - attemptsMade[item]));
        }

        public Task<int> GetAttemptsMade(SecurityItem item)
        {
            return Task.FromResult(attemptsMade[item]);
        }

        public Task ResetAttempts(SecurityItem item)
        {
            attemptsMade[item] = 0;
            return Task.CompletedTask;
        }

        public Task<string> GetOtpPhoneNumber()
        {
            return Task.FromResult(phoneNumber);
        }

        public Task<string> GetUserId()
        {
            return Task.FromResult(mockUserId);
        }

        public Task<string> Encrypt(string data)
        {
            return Task.FromResult(data);
        }

        public Task<string> Decrypt(string data)
        {
            return Task.FromResult(data);
        }

        public Task<string> GetInstallationId()
        {
            // A new GUID is generated on every call, so the ID is never stable between calls.
            return Task.FromResult(Guid.NewGuid().ToString());
        }

        private static Dictionary<SecurityItem, int> CreateAttemptsMadeDictionary()
        {
            return new Dictionary<SecurityItem, int>
            {
                [SecurityItem.Login] = 0,
                [SecurityItem.ActivationCode] = 0,
            };
        }

        /// <summary>
        /// Replaces the whole dictionary with fresh zero counts for both items rather than
        /// resetting one item.
        /// </summary>
        public void BackdoorResetAttemptsMade()
        {
            attemptsMade = CreateAttemptsMadeDictionary();
        }

        public Task<bool> HealthCheck()
        {
            return Task.FromResult(true);
        }

        public Task ProfileDevice()
        {
            return Task.CompletedTask;
        }

        public Task<string> GetTmxSessionId()
        {
            // No profiling here, so no session id.
            return Task.FromResult<string>(null);
        }

        public async Task GetPreLoginToggles()
        {
            // As SecurityProvider does: the (mock) server's toggles apply when it sends any.
            var toggles = (await api.GetPreLoginToggles()).Response?.Toggles;
            // A null response or an empty toggle list leaves the build data unchanged.
            if (toggles is { Count: > 0 })
                BuildData.Instance.UpdatePreLoginTogglesFromServer(toggles);
        }
    }
}
