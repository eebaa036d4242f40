/*
 * Manages device registration and login through a secure-channel backend. The flow requests an
 * OTP, then runs an SRP activation that yields a static vector and a dynamic vector. After that it
 * signs server challenges with the PIN to log in, and encrypts or decrypts payloads with the same
 * vectors. Persistent state lives in a store file opened and written with the device fingerprint:
 * the user id, vectors, completion flag, phone number, failed-attempt counters and a
 * device-profiling session. Several paths take one async lock around their open/read/put/write
 * sequences. ValidateActivationCode must run before ValidatePin, which relies on the in-memory
 * fields it sets; later sessions reload state through LoadVectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Security;
using Lanmerix.Mobile.Common.Domain.Wallet;
using System.Text;
using Lanmerix.Mobile.Common.ThreatMetrix;

namespace Lanmerix.Mobile.Common.Network.Security
{
	public class SecurityProvider : ISecurityProvider
	{
		/// <summary>
		/// Store for registration data, vectors, attempt counters and the profiling session; every
		/// open and write passes the device fingerprint.
		/// </summary>
		internal const string SecurityStorageFileName = "TFOT.dat";
		/// <summary>
		/// Separate store keyed by the device identifier rather than the fingerprint, and
		/// NukeRegistration does not clear it.
		/// </summary>
		internal const string InstallationIdFileName = "InstallationId.dat";

		/// <summary>
		/// Keys inside the security store; KeyDV is rewritten after each sign, encrypt and decrypt
		/// step.
		/// </summary>
		private const string KeySV = "sv";
		private const string KeyDV = "dv";
		private const string KeyUserId = "userId";
		private const string KeyComplete = "complete";
		private const string KeyPhone = "phone";
		private const string KeyInstallationId = "installationId";
		private const string TmxSession = "tmxSession";

		private readonly IPlatformService platformService;
		private readonly ILanmerixSecurityApi securityApi;
		private readonly ILanmerixApi api;
		private readonly IPersistentStorage storage;
		private readonly IPasscodeService passcodeService;
		private readonly IBearerTokenStorage tokenProvider;
		private readonly IBiometricService biometricService;
		private readonly IMessengerHub messenger;
		private readonly IWalletExtensionsService walletExtensionsService;
		private readonly IThreatMetrixService threatMetrixService;

		/// <summary>
		/// Together with securityDynamicVector and securityUserId, this decides whether
		/// registration counts as present.
		/// </summary>
		private byte[] securityStaticVector;
		/// <summary>
		/// Loaded by LoadVectors and written back under KeyDV after each use in signing, encryption
		/// and decryption.
		/// </summary>
		private byte[] securityDynamicVector;
		private string securityUserId;
		/// <summary>
		/// Dynamic vector from license activation, held only in memory until ValidatePin turns it
		/// into the stored dynamic vector.
		/// </summary>
		private byte[] securityActivationDynamicVector;
		/// <summary>
		/// Parsed reply from device activation; only ValidateActivationCode sets it, and
		/// ValidatePin needs it.
		/// </summary>
		private object securityActivationMessage;
		/// <summary>
		/// Provisioning data (server public key, provisioning id, salt) that ValidateActivationCode
		/// uses for SRP; a null value fails activation.
		/// </summary>
		private OtpProvisioning otpResponse;
		private ReadSMSResponse readSMSResponse;
		private IApiResult<OtpProvisioning> otpApiResponse;

		/// <summary>
		/// Mirrors KeyComplete and chooses between Completed and LicenceCompleted in
		/// GetRegistrationState.
		/// </summary>
		private bool HasCompleted { get; set; }
		/// <summary>
		/// Computed once by ValidatePin; while it is non-null, later ValidatePin calls skip
		/// instance activation and reuse it.
		/// </summary>
		private string registrationMessageSignature;
		/// <summary>
		/// Set by a successful OTP request or warning SMS; persisted under KeyPhone only after
		/// ValidatePin logs in, then cleared.
		/// </summary>
		private string requestingPhoneNumber;
		/// <summary>
		/// Once it holds a non-blank value, GetInstallationId returns it without opening storage.
		/// </summary>
		private string installationId;
		/// <summary>
		/// Serialises open/read/put/write sequences on the security store so concurrent callers
		/// don't interleave them.
		/// </summary>
		private readonly AsyncLock writeLock = new AsyncLock();

		/// <summary>
		/// Failure limits used by GetAttemptsRemaining; Login and ActivationCode allow five each,
		/// and any other item makes the dictionary indexer throw KeyNotFoundException.
		/// </summary>
		public static Dictionary<SecurityItem, int> MaxAttempts { get; private set; }

		static SecurityProvider()
		{
			MaxAttempts = new Dictionary<SecurityItem, int>();
			MaxAttempts[SecurityItem.Login] = 5;
			MaxAttempts[SecurityItem.ActivationCode] = 5;
		}

		public SecurityProvider(IPlatformService platformService,
			ILanmerixSecurityApi securityApi,
			ILanmerixApi api,
			IPersistentStorage storage,
			IPasscodeService passcodeService,
			IBearerTokenStorage tokenProvider,
			IBiometricService biometricService,
			IMessengerHub messenger,
			IWalletExtensionsService walletExtensionsService,
			IThreatMetrixService threatMetrixService)
		{
			this.platformService = platformService;
			this.securityApi = securityApi;
			this.api = api;
			this.storage = storage;
			this.passcodeService = passcodeService;
			this.tokenProvider = tokenProvider;
			this.biometricService = biometricService;
			this.messenger = messenger;
			this.walletExtensionsService = walletExtensionsService;
			this.threatMetrixService = threatMetrixService;
		}

		/// <summary>
		/// Starts provisioning for a phone number and keeps the response for
		/// ValidateActivationCode. When the anti-fraud toggle is on, it first sends an "antifraud"
		/// SMS with the current device's model and name, then waits 20 seconds before provisioning.
		/// Returns true only when a provisioning object arrives, and in that case remembers the
		/// phone number.
		/// </summary>
		public async Task<bool> RequestOtp(string phoneNumber)
		{
			var fraudUsing3rdPartySmsProvider = await api.IsFeatureEnabled(new FeatureEnabledRequest { ResourceName = "_/anti_fraud_msg" })
				.TryGetResult();

			if (fraudUsing3rdPartySmsProvider)
			{
				// The result of this SMS is not inspected; provisioning goes ahead either way.
				await securityApi.PostDeactivationSMS(phoneNumber, Microsoft.Maui.Devices.DeviceInfo.Model, Microsoft.Maui.Devices.DeviceInfo.Name, "antifraud")
						.TryGetResult();

				// Because this task is awaited, the caller resumes only after the 20-second delay
				// and the provisioning call have both finished.
				await Task.Run(async () =>
				{
					await Task.Delay(TimeSpan.FromSeconds(20));
					otpApiResponse = await securityApi.PostProvisioning(phoneNumber);
					return;
				});
			}
			else
			{
				otpApiResponse = await securityApi.PostProvisioning(phoneNumber);
			}

			// On no response, otpResponse keeps any value from an earlier request.
			if (!otpApiResponse.HasResponse)
				return false;

			otpResponse = otpApiResponse.Response;

			if (otpResponse != null)
			{
				requestingPhoneNumber = phoneNumber;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Any exception counts as healthy, so only a result of false reports a failure.
		/// </summary>
		public async Task<bool> HealthCheck()
		{
			try
			{
				return await api.HealthCheck().TryGetResult();
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Applies server toggles only when a non-empty list arrives; all exceptions are swallowed,
		/// so existing toggles stay in effect.
		/// </summary>
		public async Task GetPreLoginToggles()
		{
			try
			{
				var data = await api.GetPreLoginToggles()
				   .TryGetResult();
				if (data != null && (data.Toggles != null && data.Toggles.Count > 0))
					BuildData.Instance.UpdatePreLoginTogglesFromServer(data.Toggles);
			}
			catch { }
		}

		#region Device Profiling and ThreatMetrix Session Id

		/// <summary>
		/// Profiles the device with the stored user id and the platform device identifier, each
		/// added only when present. A non-empty session id is saved under tmxSession with the
		/// current UTC time. Exceptions are logged, not rethrown. GetUserId and
		/// WriteSecureKeyValuePair each take the lock, one after the other.
		/// </summary>
		public async Task ProfileDevice()
		{
			try
			{
				var attributes = new List<string>();

				var deviceId = await GetUserId();
				if (!string.IsNullOrEmpty(deviceId))
					attributes.Add(deviceId);

				if (this.platformService.DeviceIdentifier != null)
					attributes.Add(this.platformService.DeviceIdentifier);

				var sessionId = await this.threatMetrixService.ProfileDeviceWithAttributesAsync(attributes.ToArray());

				if (string.IsNullOrEmpty(sessionId))
					return;

				await this.WriteSecureKeyValuePair(TmxSession, new TmxSessionInfo
				{
					SessionId = sessionId,
					Timestamp = DateTimeOffset.UtcNow
				});
			}
			catch (Exception ex)
			{
				Logger.Exception(ex);
			}
		}

		/// <summary>
		/// Returns null when the store can't be opened, nothing is saved, or an exception occurs.
		/// </summary>
		public async Task<string> GetTmxSessionId()
		{
			try
			{
				using (await writeLock.LockAsync())
				{
					var result = await storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);
					if (!result)
						return null;

					var info = await storage.GetDataAsync<TmxSessionInfo>(SecurityStorageFileName, TmxSession);
					return info?.SessionId;
				}
			}
			catch (Exception ex)
			{
				Logger.Exception(ex);
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Runs the SRP activation on a thread-pool thread. It validates the code checksum,
		/// generates the client and session keys from the OTP response, posts activation and
		/// verifies the server evidence. It then decrypts the activation data and static vector,
		/// activates the license, persists SV and user id, activates the device and parses its
		/// reply. Each step that fails broadcasts an analytics event and adds one failed
		/// ActivationCode attempt. On success, the vectors, message and user id are left in fields
		/// for ValidatePin.
		/// </summary>
		public Task<bool> ValidateActivationCode(string activationCode)
		{
			return Task.Run(async () =>
			{
				// With no successful RequestOtp beforehand there is nothing to run SRP against,
				// yet this still counts as a failed attempt.
				if (this.otpResponse == null)
				{
					await this.AddFailedAttempt(SecurityItem.ActivationCode).ConfigureAwait(false);
					return false;
				}

				if (this.platformService.Security.ValidateSRPUserPasswordChecksum(activationCode))
				{
					var clientKey = this.platformService.Security.GenerateSRPClientKey();

					if (clientKey == null)
					{
						await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "CannotGenerateClientKey" });
						await this.AddFailedAttempt(SecurityItem.ActivationCode);
						return false;
					}

					var srpSessionKey = this.platformService.Security.GenerateSRPSessionKey(clientKey.ClientPublicKey,
						clientKey.ClientPrivateKey,
						this.otpResponse.ServerPublicKey,
						this.otpResponse.ProvisioningId,
						activationCode,
						this.otpResponse.Salt);

					if (srpSessionKey == null)
					{
						await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "CannotGenerateSessionKey" });
						await this.AddFailedAttempt(SecurityItem.ActivationCode);
						return false;
					}

					var result = await this.securityApi.PostProvisioningActivate(this.otpResponse.ProvisioningId,
						clientKey.ClientPublicKey,
						srpSessionKey.ClientEvidenceMessage);

					if (!result.HasResponse)
					{
						await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "PostProvisioningActivateNoResponse" });
						await this.AddFailedAttempt(SecurityItem.ActivationCode);
						return false;
					}

					var otpActivation = result.Response;

					// A response, its validity flag and a matching server evidence message must
					// all hold; otherwise control drops to the single failed attempt at the end.
					if (otpActivation != null && otpActivation.IsValid &&
						this.platformService.Security.VerifySRPServerEvidenceMessage(clientKey.ClientPublicKey,
							srpSessionKey.ClientEvidenceMessage,
							otpActivation.ServerEvidenceMessage,
							srpSessionKey.SessionKey))
					{

						var resultActivationMessage = this.platformService.Security.DecryptSRPData(srpSessionKey.SessionKey, otpActivation.EncryptedActivationData, otpActivation.EncryptionActivationCounter, otpActivation.ActivationMac);

						if (resultActivationMessage == null)
						{
							await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "CannotParseSRPData" });
							await this.AddFailedAttempt(SecurityItem.ActivationCode);
							return false;
						}

						var resultStaticVector = this.platformService.Security.DecryptSRPDataAsByte(srpSessionKey.SessionKey,
							otpActivation.EncryptedStaticVector,
							otpActivation.EncryptionStaticVectorCounter,
							otpActivation.StaticVectorMac);

						if (resultStaticVector == null)
						{
							await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "CannotParseVectorData" });
							await this.AddFailedAttempt(SecurityItem.ActivationCode);
							return false;
						}

						var scm = this.platformService.Security.ParseSecureChannelMessage(resultActivationMessage);

						// Binds the decrypted static vector and activation message to this
						// device's fingerprint, producing the static vector, device code and
						// dynamic vector used below.
						var activateLicense = this.platformService.Security.MultiDeviceActivateLicense(resultStaticVector,
							scm,
							this.platformService.DeviceFingerprint);

						if (activateLicense != null)
						{
							// SV and user id are stored before device activation. If that later
							// fails, storage holds them without a DV, which GetRegistrationState
							// reports as NotCompleted. An unopenable store skips these writes, but
							// activation still continues.
							if (await this.storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint))
							{
								await this.storage.PutDataAsync(SecurityStorageFileName, KeySV, activateLicense.StaticVector);
								await this.storage.PutDataAsync(SecurityStorageFileName, KeyUserId, otpActivation.UserId);

								await this.storage.WriteAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);

								await this.messenger.BroadcastAsync(new DeviceRegistrationCompleteMessage { UserId = otpActivation.UserId });
							}

							var deviceResult = await this.securityApi.PostProvisioningDeviceActivate(activateLicense.DeviceCode,
								otpActivation.UserId);

							if (!deviceResult.HasResponse)
							{
								await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "PostProvisioningDeviceActivateNoResponse" });
								await this.AddFailedAttempt(SecurityItem.ActivationCode);
								return false;
							}

							var finalSecureChannel = deviceResult.Response;

							// The device-activation reply replaces the earlier parsed message and
							// becomes the one ValidatePin uses.
							scm = this.platformService.Security.ParseSecureChannelMessage(finalSecureChannel);

							if (scm == null)
							{
								await this.messenger.BroadcastAsync(new FirebaseMessage { EventName = "ParseSecureChannelMessageNull" });
								await this.AddFailedAttempt(SecurityItem.ActivationCode);
								return false;
							}

							// Kept in memory only; the dynamic vector reaches storage after
							// ValidatePin performs instance activation.
							this.securityActivationMessage = scm;
							this.securityActivationDynamicVector = activateLicense.DynamicVector;
							this.securityStaticVector = activateLicense.StaticVector;
							this.securityUserId = otpActivation.UserId;

							return true;
						}
					}
				}

				// Reached on a bad checksum, an invalid or unverified activation response, or a
				// null license.
				await this.AddFailedAttempt(SecurityItem.ActivationCode);
				return false;
			});
		}

		/// <summary>
		/// Under the lock, opens the store, puts one value and writes the file. Returns false only
		/// when the put fails; if the store can't be opened it returns true and nothing is written.
		/// </summary>
		private async Task<bool> WriteSecureKeyValuePair<T>(string key, T value)
		{
			using (await writeLock.LockAsync())
			{
				var result = await this.storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);
				if (result)
				{
					result = await this.storage.PutDataAsync(SecurityStorageFileName, key, value);
					if (!result)
						return false;

					await this.storage.WriteAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);
				}

				return true;
			}
		}

		/// <summary>
		/// Under the lock, reloads user id, SV, DV and the completion flag. If the store can't be
		/// opened, the fields keep whatever they already held.
		/// </summary>
		private async Task LoadVectors()
		{
			using (await writeLock.LockAsync())
			{
				var result = await this.storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);
				if (result)
				{
					this.securityUserId = await this.storage.GetDataAsync<string>(SecurityStorageFileName, KeyUserId);
					this.securityStaticVector = await this.storage.GetDataAsync<byte[]>(SecurityStorageFileName, KeySV);
					this.securityDynamicVector = await this.storage.GetDataAsync<byte[]>(SecurityStorageFileName, KeyDV);

					var hasCompleted = await this.storage.GetDataAsync<bool>(SecurityStorageFileName, KeyComplete);
					this.HasCompleted = hasCompleted;
				}
			}
		}

		/// <summary>
		/// Completes activation with the chosen PIN and then logs in. A null pin throws before any
		/// task starts. If any of SV, activation DV or activation message is missing, an analytics
		/// event lists which ones and NotValid is returned at once.
		/// </summary>
		public Task<SecurityValidatePinResult> ValidatePin(string pin, PinEntryMethod method)
		{
			if (pin == null)
				throw new ArgumentNullException(nameof(pin));

			if (this.securityStaticVector == null || this.securityActivationDynamicVector == null || this.securityActivationMessage == null)
			{
				var message = new FirebaseMessage { EventName = "UnableToValidatePin" };
				message.Properties.Add("Reason", "NullValues");
				message.Properties.Add("securityStaticVector", securityStaticVector == null ? "Missing" : "OK");
				message.Properties.Add("securityActivationDynamicVector", securityActivationDynamicVector == null ? "Missing" : "OK");
				message.Properties.Add("securityActivationMessage", securityActivationMessage == null ? "Missing" : "OK");
				this.messenger.Broadcast(message);
				return Task.FromResult(SecurityValidatePinResult.NotValid);
			}

			return Task.Run(async () =>
			{
				// On the first call, instance activation combines the activation DV and the PIN
				// into the device DV, which is persisted. A signature over the activation message
				// is then cached. Later calls reuse that signature whatever pin they pass.
				if (this.registrationMessageSignature == null)
				{
					// we're done with partial now, complete activation
					var dv = this.platformService.Security.MultiDeviceActivateInstance(this.securityStaticVector,
						this.securityActivationDynamicVector,
						this.securityActivationMessage,
						pin,
						this.platformService.DeviceFingerprint);

					if (dv == null)
					{
						var message = new FirebaseMessage { EventName = "DynamicVectorNull" };
						message.Properties.Add("ErrorCode", this.platformService.Security.LastErrorCode.ToString());
						await this.messenger.BroadcastAsync(message);
						// Platform error code -4028 maps to TooWeak; every other failure maps to
						// NotValid.
						if (this.platformService.Security.LastErrorCode == -4028)
							return SecurityValidatePinResult.TooWeak;
						else
							return SecurityValidatePinResult.NotValid;
					}

					await this.WriteSecureKeyValuePair(KeyDV, dv);

					var sig = this.platformService.Security.GenerateSignatureFromSecureChannel(this.securityStaticVector,
						dv,
						this.securityActivationMessage,
						pin,
						this.platformService.DeviceFingerprint,
						0,
						1);

					// Only the first 16 bytes of the signature response are decoded as UTF-8,
					// whereas PerformLoginAsync decodes the full response.
					this.registrationMessageSignature = Encoding.UTF8.GetString(sig.Response, 0, 16);
				}

				var credentials = new AccountCredentials(this.securityUserId, this.registrationMessageSignature, method);
				var result = await this.Login(credentials);

				// On OK the pending phone number is saved once and cleared. Blacklist, API and
				// connection failures pass through; every other result becomes NotValid.
				switch (result)
				{
					case SecurityLoginResult.OK:
						if (!string.IsNullOrEmpty(this.requestingPhoneNumber)) {
							await this.WriteSecureKeyValuePair(KeyPhone, this.requestingPhoneNumber);
							this.requestingPhoneNumber = null;
						}
						return SecurityValidatePinResult.OK;

					case SecurityLoginResult.DeviceBlacklisted:
						return SecurityValidatePinResult.DeviceBlacklisted;
					case SecurityLoginResult.ApiFailure:
						return SecurityValidatePinResult.ApiFailure;
					case SecurityLoginResult.NoConnection:
						return SecurityValidatePinResult.NoConnection;
					case SecurityLoginResult.NoRegistrationData:
					case SecurityLoginResult.DeviceNotLinkedToAccount:
					case SecurityLoginResult.InvalidPin:
					case SecurityLoginResult.PasscodeInUse:
					case SecurityLoginResult.PasscodePreviouslyUsed:
					case SecurityLoginResult.AccountBlacklisted:
					default:
						return SecurityValidatePinResult.NotValid;
				}
			});
		}

		/// <summary>
		/// Logs in on an already registered device. It reloads the vectors, fetches a challenge for
		/// the user id, parses it, signs it with SV, DV, PIN and fingerprint, persists DV and posts
		/// the signature. Missing registration data and a missing or unparsable challenge return
		/// NoRegistrationData; a challenge request that fails or returns a non-2xx status returns
		/// ApiFailure. None of these count an attempt. Only an empty signature adds a failed Login
		/// attempt, and only OK resets the counter.
		/// </summary>
		public Task<SecurityLoginResult> PerformLoginAsync(string pin, PinEntryMethod method)
		{
			return Task.Run(async () =>
			{
				await this.LoadVectors();

				if (string.IsNullOrEmpty(this.securityUserId) || this.securityStaticVector == null || this.securityDynamicVector == null)
				{
					var message = new FirebaseMessage { EventName = "NoRegistrationData" };
					message.Properties.Add("Reason", "MissingParams");
					message.Properties.Add("UserId", string.IsNullOrEmpty(this.securityUserId) ? "Missing" : "OK");
					message.Properties.Add("SV", this.securityStaticVector == null ? "Missing" : "OK");
					message.Properties.Add("DV", this.securityDynamicVector == null ? "Missing" : "OK");
					this.messenger.Broadcast(message);
					return SecurityLoginResult.NoRegistrationData;
				}
				if (string.IsNullOrEmpty(this.securityUserId))
				{
					var testMessage = new FirebaseMessage { EventName = "EmptySecurityUserId" };
					await this.messenger.BroadcastAsync(testMessage);
				}

				var ctmResult = await this.securityApi.PostChallengeTransactionMessage(this.securityUserId);
				// Only statuses 200 through 299 with a response pass; for example, status 304
				// broadcasts BadCtmResponse with "304" and returns ApiFailure.
				if (!ctmResult.HasResponse || !(ctmResult.StatusCode >= 200 && ctmResult.StatusCode <= 299))
				{
					var badCtm = new FirebaseMessage { EventName = "BadCtmResponse" };
					if (!ctmResult.HasResponse)
					{
						badCtm.Properties.Add("BadCtmResponseReason", "No response");
					}
					badCtm.Properties.Add("BadCtmResponseStatusCode", ctmResult.StatusCode.ToString());
					await this.messenger.BroadcastAsync(badCtm);
					return SecurityLoginResult.ApiFailure;
				}

				var ctm = ctmResult.Response;

				if (string.IsNullOrEmpty(ctm))
				{
					var noReg = new FirebaseMessage { EventName = "NoRegistrationData" };
					noReg.Properties.Add("Reason", "MissingCtm");
					await this.messenger.BroadcastAsync(noReg);
					return SecurityLoginResult.NoRegistrationData;
				}

				var info = this.platformService.Security.ParseSecureChannelMessage(ctm);

				if (info == null)
				{
					var noReg = new FirebaseMessage { EventName = "NoRegistrationData" };
					noReg.Properties.Add("Reason", "MissingScm");
					await this.messenger.BroadcastAsync(noReg);
					return SecurityLoginResult.NoRegistrationData;
				}

				var sig = this.platformService.Security.GenerateSignatureFromSecureChannel(this.securityStaticVector,
					this.securityDynamicVector,
					info,
					pin,
					this.platformService.DeviceFingerprint,
					0,
					1);

				// DV is written back right after signing, before the signature is checked, so it
				// is saved even when signing fails.
				await this.WriteSecureKeyValuePair(KeyDV, this.securityDynamicVector);

				if (sig == null || sig.Response == null || sig.Response.Length == 0)
				{
					var invalidSig = new FirebaseMessage { EventName = "InvalidSig" };

					if (sig == null)
					{
						invalidSig.Properties.Add("InvalidSigReason", "SigIsNull");

					}
					else if (sig.Response == null)
					{
						invalidSig.Properties.Add("InvalidSigReason", "SigResponseIsNull");

					}
					else if (sig.Response.Length == 0)
					{
						invalidSig.Properties.Add("InvalidSigReason", "SigResponseZeroLength");
					}
					await this.messenger.BroadcastAsync(invalidSig);
					await this.AddFailedAttempt(SecurityItem.Login);
					return SecurityLoginResult.InvalidPin;
				}

				var registrationMessageSignature = Encoding.UTF8.GetString(sig.Response, 0, sig.Response.Length);

				var credentials = new AccountCredentials(this.securityUserId, registrationMessageSignature, method);
				var loginResult = await this.Login(credentials);

				if (loginResult == SecurityLoginResult.OK)
					await this.ResetAttempts(SecurityItem.Login);

				return loginResult;
			});
		}

		/// <summary>
		/// Calls the refresh endpoint only when registration is Completed, and returns true
		/// whenever it isn't. After a refresh it returns false only for ApiFailure; NoConnection
		/// and blacklist results still return true.
		/// </summary>
		public async Task<bool> RefreshLoginAsync()
		{
			var refreshLoginStatus = await GetRegistrationState();
			var failed = refreshLoginStatus == SecurityRegistrationState.Completed;
			if (failed)
			{
				var response = await api.RefreshLogin();
				failed = await ProcessLogin(response) == SecurityLoginResult.ApiFailure;
			}

			return failed ? false : true;
		}

		private async Task<SecurityLoginResult> Login(AccountCredentials credentials)
		{
			var response = await this.api.Login(credentials);
			return await ProcessLogin(response);
		}

		/// <summary>
		/// A NoConnection status is checked first. A 200 with a body stores the bearer token and
		/// applies server scopes as feature toggles. When a user id is present it also broadcasts
		/// login success and sets the analytics user id. AccountBlackListed maps to
		/// AccountBlacklisted and UserRevoked to DeviceBlacklisted; anything else, including a 200
		/// without a body, is ApiFailure.
		/// </summary>
		private async Task<SecurityLoginResult> ProcessLogin(IApiResult<LoginDetails> result)
		{
			if (result.Status == ResultStatus.NoConnection)
				return SecurityLoginResult.NoConnection;

			if (result.StatusCode == 200 && result.Response != null)
			{
				await this.tokenProvider.WriteBearerTokenAsync(result.Response.Session.BearerToken);

				// update toggled features with ones provided by backend
				BuildData.Instance.UpdateFeaturesFromServer(result.Response.Session.Scopes);

				if (!string.IsNullOrEmpty(result.Response?.User?.UserId))
				{
					await this.messenger.BroadcastAsync(new LoginSuccessfulMessage()
					{
						UserId = result.Response?.User?.UserId
					});

					this.platformService.FirebaseAnalyticsSetUserId(result.Response.User.UserId);
				}

				return SecurityLoginResult.OK;
			}
			else if (result.Error?.ErrorName == "AccountBlackListed")
			{
				var message = new FirebaseMessage { EventName = "LoginFailure" };
				message.Properties.Add("LoginFailureReason", "AccountBlackListed");
				await this.messenger.BroadcastAsync(message);
				return SecurityLoginResult.AccountBlacklisted;
			}
			else if (result.Error?.ErrorName == "UserRevoked")
			{
				var message = new FirebaseMessage { EventName = "LoginFailure" };
				message.Properties.Add("LoginFailureReason", "UserRovoked");
				await this.messenger.BroadcastAsync(message);
				return SecurityLoginResult.DeviceBlacklisted;
			}
			else
			{
				return SecurityLoginResult.ApiFailure;
			}
		}

		/// <summary>
		/// The answer reflects stored state whenever the store opens, because LoadVectors
		/// overwrites the in-memory fields first.
		/// </summary>
		public async Task<SecurityRegistrationState> GetRegistrationState()
		{
			return await Task.Run(async () =>
			{
				await this.LoadVectors();
				// NotCompleted needs any of user id, SV or DV missing. With all three present, the
				// persisted completion flag picks Completed or LicenceCompleted.
				if (string.IsNullOrEmpty(this.securityUserId) || this.securityStaticVector == null || this.securityDynamicVector == null)
				{
					return SecurityRegistrationState.NotCompleted;
				}
				else
				{
					return this.HasCompleted ? SecurityRegistrationState.Completed : SecurityRegistrationState.LicenceCompleted;
				}
			});
		}

		/// <summary>
		/// HasCompleted takes the write result, and that result is also true when the store
		/// couldn't be opened.
		/// </summary>
		public async Task MarkRegistrationCompleted()
		{
			var result = await this.WriteSecureKeyValuePair(KeyComplete, true);
			this.HasCompleted = result;
		}

		/// <summary>
		/// Clears the security store and several other store files: each is opened, nuked and
		/// written back, and open results are ignored. It then clears the passcode, bearer token,
		/// biometric data and wallet settings, and resets the in-memory registration fields, the
		/// cached signature included. The installation id store is left intact.
		/// </summary>
		public Task NukeRegistration()
		{
			return Task.Run(async () =>
			{
				await this.storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync(SecurityStorageFileName);
				await this.storage.WriteAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint);

				await this.storage.OpenAsync("push.dat", this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync("push.dat");
				await this.storage.WriteAsync("push.dat", this.platformService.DeviceFingerprint);

				await this.storage.OpenAsync("SolreTixTest.dat", this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync("SolreTixTest.dat");
				await this.storage.WriteAsync("SolreTixTest.dat", this.platformService.DeviceFingerprint);

				await this.storage.OpenAsync("MoreMenuFlags.dat", this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync("MoreMenuFlags.dat");
				await this.storage.WriteAsync("MoreMenuFlags.dat", this.platformService.DeviceFingerprint);

				await this.storage.OpenAsync("PersistentDebtPopup.dat", this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync("PersistentDebtPopup.dat");
				await this.storage.WriteAsync("PersistentDebtPopup.dat", this.platformService.DeviceFingerprint);

				await this.storage.OpenAsync("CLIPopupFile.dat", this.platformService.DeviceFingerprint);
				await this.storage.NukeAsync("CLIPopupFile.dat");
				await this.storage.WriteAsync("CLIPopupFile.dat", this.platformService.DeviceFingerprint);

				await this.passcodeService.ClearPasscodeAsync();
				await this.tokenProvider.NukeAsync();
				await this.biometricService.NukeAsync();
				await this.walletExtensionsService.NukeSettingsAsync();

				this.securityUserId = null;
				this.securityStaticVector = null;
				this.securityDynamicVector = null;
				this.securityActivationDynamicVector = null;
				this.HasCompleted = false;
				this.registrationMessageSignature = null;
			});
		}

		/// <summary>
		/// Remaining equals the maximum minus attempts made, floored at 0. For example, Login with
		/// 3 failures gives 5 − 3 = 2, and with 7 gives 0. int.MaxValue marks an unreadable store
		/// and yields 0.
		/// </summary>
		public async Task<int> GetAttemptsRemaining(SecurityItem item)
		{
			var attempts = await GetAttemptsMade(item);
			if (attempts == int.MaxValue)
				return 0;

			var max = SecurityProvider.MaxAttempts[item];
			return Math.Max(0, max - attempts);
		}

		/// <summary>
		/// Stores the current count plus one under the item's key from ToKey.
		/// </summary>
		private async Task AddFailedAttempt(SecurityItem item)
		{
			var attempts = await GetAttemptsMade(item);
			attempts += 1;

			var key = item.ToKey();
			await this.WriteSecureKeyValuePair(key, attempts);
		}

		/// <summary>
		/// Writes zero under the item's key, restoring the full allowance.
		/// </summary>
		public async Task ResetAttempts(SecurityItem item)
		{
			var key = item.ToKey();
			await this.WriteSecureKeyValuePair(key, 0);
		}

		/// <summary>
		/// Under the lock, reads the item's counter. A missing or non-positive value is normalised
		/// by writing 0 back. If the store can't be opened, it broadcasts an event and returns
		/// int.MaxValue, which GetAttemptsRemaining treats as none left.
		/// </summary>
		public Task<int> GetAttemptsMade(SecurityItem item)
		{
			return this.RunWithLock(async () =>
			{

				var key = item.ToKey();
				if (await this.storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint).ConfigureAwait(false))
				{
					int attempts = 0;
					attempts = await this.storage.GetDataAsync<int>(SecurityStorageFileName, key).ConfigureAwait(false);
					if (attempts < 1)
					{
						await this.storage.PutDataAsync(SecurityStorageFileName, key, 0).ConfigureAwait(false);
						await this.storage.WriteAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint).ConfigureAwait(false);
					}

					return attempts;
				}
				else
				{
					this.messenger.Broadcast(new FirebaseMessage { EventName = "GetAttemptsMadeFailure" });
					return int.MaxValue;
				}
			});
		}

		/// <summary>
		/// Returns the number saved after a successful PIN validation, or null when the store can't
		/// be opened or nothing was saved.
		/// </summary>
		public Task<string> GetOtpPhoneNumber()
		{
			return this.RunWithLock(async () =>
			{
				if (await storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint))
				{
					return await this.storage.GetDataAsync<string>(SecurityStorageFileName, KeyPhone);
				}

				return null;
			});
		}

		/// <summary>
		/// For "unlinking", the model comes from the server's record of the user's previous device
		/// and the name stays empty. For any other type, the current device's model and name are
		/// sent. Returns true, remembering the phone number, only on a 200 with a true body;
		/// exceptions return false.
		/// </summary>
		public async Task<bool> SendRegistrationWarningOTP(string phoneNumber, string messageType)
		{
			try
			{
				var deviceModel = String.Empty;
				var deviceName = String.Empty;
				if (messageType == "unlinking")
				{
					var userId = await GetUserId();
					var userDeviceNameResponse = await api
						.OldUserDeviceName(new RevokeCredentials(userId, "", "")).TryGetResult();

					if (userDeviceNameResponse != null && !string.IsNullOrEmpty(userDeviceNameResponse.DeviceModel))
						deviceModel = userDeviceNameResponse?.DeviceModel;
				}
				else
				{
					deviceModel = Microsoft.Maui.Devices.DeviceInfo.Model;
					deviceName = Microsoft.Maui.Devices.DeviceInfo.Name;
				}

				var result = await this.securityApi.PostDeactivationSMS(phoneNumber, deviceModel, deviceName, messageType).ConfigureAwait(false);
				if (!result.HasResponse)
					return false;

				if (result != null && result.StatusCode == 200 && result.Response)
				{
					this.requestingPhoneNumber = phoneNumber;
					return true;

				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Stores the server reply and returns true only for status 200 with MessageReceived true;
		/// any other case, exceptions included, returns false.
		/// </summary>
		public async Task<bool> ReadOTPMessageReceived(string phoneNumber, DateTime messageTimestamp)
		{
			try
			{
				var result = await this.securityApi.ReadConfirmationSMS(phoneNumber, messageTimestamp).ConfigureAwait(false);
				if (result != null && result.StatusCode == 200 && result != null)
				{
					this.readSMSResponse = result != null ? result.Response : null;
					return readSMSResponse?.MessageReceived == true;

				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns null when the store can't be opened or no user id is stored.
		/// </summary>
		public Task<string> GetUserId()
		{
			return this.RunWithLock(async () =>
			{
				if (await storage.OpenAsync(SecurityStorageFileName, this.platformService.DeviceFingerprint))
				{
					return await this.storage.GetDataAsync<string>(SecurityStorageFileName, KeyUserId);
				}

				return null;
			});
		}

		/// <summary>
		/// Reloads the vectors, splits the UTF-8 text into hex slices via StringToHexaSlice with
		/// 512, and encrypts each slice through the secure channel, appending the text results in
		/// order. A null response broadcasts an event and that slice is left out, so the output can
		/// omit parts of the input.
		/// </summary>
		public async Task<string> Encrypt(string data)
		{
			await this.LoadVectors();

			var encrypted = new StringBuilder();

			foreach (var hexaSlice in HexUtils.StringToHexaSlice(data, Encoding.UTF8, 512))
			{
				var response = this.platformService.Security.EncryptDataViaSCM(hexaSlice,
					this.securityStaticVector,
					this.securityDynamicVector,
					this.platformService.DeviceFingerprint);

				// DV is saved after every slice, even one whose response is null.
				await this.WriteSecureKeyValuePair(KeyDV, this.securityDynamicVector).ConfigureAwait(false);

				if (response != null)
				{
					int len = 0;
					// len becomes the count of bytes before the first zero, or the whole length if
					// there is none; for example, bytes 41 42 00 43 give "AB".
					foreach (byte b in response)
					{
						if (b == 0)
							break;
						len++;
					}

					var a = Encoding.UTF8.GetString(response, 0, len);
					encrypted.Append(a);
				}
				else
				{
					var message = new FirebaseMessage { EventName = "EncryptDataViaSCM" };
					message.Properties.Add("Reason", "Null response");
					this.messenger.Broadcast(message);
				}
			}

			return encrypted.ToString();
		}

		/// <summary>
		/// Reloads the vectors, splits the input with HexaToHexaSlice using 1070, then parses and
		/// decrypts each slice with SV, DV and fingerprint, appending its text. Unlike Encrypt, any
		/// parse or decrypt failure returns null for the whole call.
		/// </summary>
		public async Task<string> Decrypt(string data)
		{
			await this.LoadVectors().ConfigureAwait(false);
			var encrypted = HexUtils.HexaToHexaSlice(data, 1070).ToArray();

			var decryptedResult = new StringBuilder();

			for (int i = 0; i < encrypted.Length; i++)
			{
				var scm = this.platformService.Security.ParseSecureChannelMessage(encrypted[i]);

				if (scm == null)
				{
					var parseScmError = new FirebaseMessage { EventName = "ParseSecureChannelMessage" };
					parseScmError.Properties.Add("Length", encrypted.Length.ToString());
					parseScmError.Properties.Add("ErrorCode", this.platformService.Security.LastErrorCode.ToString());
					this.messenger.Broadcast(parseScmError);
					return null;
				}

				var decryptedServerMessage = this.platformService.Security.DecryptSCM(scm,
					this.securityStaticVector,
					this.securityDynamicVector,
					this.platformService.DeviceFingerprint);

				// DV is saved after each decrypt, including one that returns null.
				await this.WriteSecureKeyValuePair(KeyDV, this.securityDynamicVector);

				if (decryptedServerMessage == null)
				{
					var decryptScmError = new FirebaseMessage { EventName = "DecryptSCM" };
					decryptScmError.Properties.Add("Length", encrypted.Length.ToString());
					decryptScmError.Properties.Add("ErrorCode", this.platformService.Security.LastErrorCode.ToString());
					this.messenger.Broadcast(decryptScmError);
					return null;
				}

				var message = HexUtils.HexaToString(decryptedServerMessage, Encoding.UTF8);

				decryptedResult.Append(message);
			}

			return decryptedResult.ToString();
		}

		/// <summary>
		/// Returns the cached id when it isn't blank. Otherwise it opens the installation store
		/// with the device identifier and loads the id, generating and persisting a new GUID if
		/// none is stored. If the store can't be opened, the blank cached value is returned. This
		/// path does not take writeLock.
		/// </summary>
		public async Task<string> GetInstallationId()
		{
			var result = string.IsNullOrWhiteSpace(this.installationId);
			if (result)
				result = await storage.OpenAsync(InstallationIdFileName, this.platformService.DeviceIdentifier);

			if (result)
			{
				var loadedInstallationId = await this.storage.GetDataAsync<string>(InstallationIdFileName, KeyInstallationId).ConfigureAwait(false);
				this.installationId = loadedInstallationId;
				if (string.IsNullOrWhiteSpace(this.installationId))
				{
					this.installationId = Guid.NewGuid().ToString();
					await this.storage.PutDataAsync<string>(InstallationIdFileName, KeyInstallationId, this.installationId).ConfigureAwait(false);
					await this.storage.WriteAsync(InstallationIdFileName, this.platformService.DeviceIdentifier).ConfigureAwait(false);
				}
			}

			return this.installationId;
		}

		/// <summary>
		/// Runs func on a thread-pool thread while holding writeLock; the using block releases the
		/// lock when func finishes or throws.
		/// </summary>
		private async Task<T> RunWithLock<T>(Func<Task<T>> func)
		{
			return await Task.Run(async () =>
			{
				using (await writeLock.LockAsync())
				{
					return await func();
				}
			});
		}
	}
}
