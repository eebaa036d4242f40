/*
 * Drives the login passcode screen by wrapping a PasscodeEntryViewModel that is set up for login
 * and checks biometrics on its own, then picks the next page once a correct PIN comes back. With
 * security registration completed, a universal-link page shown by UniversalLinkService ends the
 * flow. Otherwise the user goes to statement-preferences consent, then a post-login message, then
 * account loading, taking the first that applies. With registration not completed, the user goes
 * to activation. The Forgot and Clear toggles follow the child's Pin, and LoggedOut switches the
 * automatic biometric check off.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model.Statements;

namespace Lanmerix.Mobile.UI.Model
{
	public class LoginViewModel : PageViewModelBase, IPasscodeEntryViewModel
	{
		private readonly ISecurityProviderResolver security;
		private readonly ILanmerixApi _api;
		private readonly IPostLoginMessageService postLoginMessageService;
		private readonly IPlatformService _platformService;
		private bool loggedOut;

		public LoginViewModel(IMessengerHub messenger,
			ISecurityProviderResolver security, 
			IBiometricService biometricService,
			IPasscodeService passcodeService,
			IWalletExtensionsService walletExtensionsService,
			IPlatformService platformService,
			UniversalLinkService universalLinksService,
			ILanmerixApi api,
			IPostLoginMessageService postLoginMessageService) : base(messenger)
		{
			PasscodeEntryViewModel = new PasscodeEntryViewModel(messenger, security, biometricService , passcodeService, walletExtensionsService, platformService, api)
			{
				AutomaticallyCheckBiometric = true,
				CorrectPinEntered = HandleCorrectPin,
				Purpose = PassCodeEntryPurpose.Login
			};

			// Only Pin changes matter here: they re-raise both PIN-derived flags so the view can
			// swap the Forgot Passcode link for the Clear button as the first digit is typed or
			// the last one is cleared.
			PasscodeEntryViewModel.PropertyChanged += (_, e) =>
			{
				if (e.PropertyName != nameof(PasscodeEntryViewModel.Pin))
					return;

				OnPropertyChanged(nameof(ShowForgotPasscode));
				OnPropertyChanged(nameof(ShowClear));
			};

			this.security = security;
			this._api = api;
			this.postLoginMessageService = postLoginMessageService;
			UniversalLinkService = universalLinksService;
			this._platformService = platformService;
		}

		public PasscodeEntryViewModel PasscodeEntryViewModel { get; }

		/// <summary>
		/// ShowForgotPasscode and ShowClear are always opposites: a null or empty PIN shows Forgot,
		/// and one or more digits show Clear.
		/// </summary>
		public bool ShowForgotPasscode => string.IsNullOrEmpty(PasscodeEntryViewModel.Pin);

		public bool ShowClear => !string.IsNullOrEmpty(PasscodeEntryViewModel.Pin);

		public ICommand ClearCommand => new DelegateCommand(_ => PasscodeEntryViewModel.Pin = string.Empty);

		public bool LoggedOut
		{
			get => loggedOut;
			set
			{
				SetProperty(ref loggedOut, value);
				// Setting true stops the biometric prompt from appearing on its own after an
				// explicit logout, and setting false turns it back on.
				PasscodeEntryViewModel.AutomaticallyCheckBiometric = !loggedOut;
			}
		}

		public override async Task OnAppearingAsync()
		{
			// The child's appear logic, including its biometric check, runs only while HasAppeared
			// is false and before the base call, so returning to this page does not repeat it.
			if (!HasAppeared)
			{
				await PasscodeEntryViewModel.DidAppearAsync();
			}

			await base.OnAppearingAsync();
		}

		public override async Task InitAsync()
		{
			await base.InitAsync();
			await PasscodeEntryViewModel.InitAsync();
		}

		/// <summary>
		/// Opens the forgot-passcode page, then sends tracking events with app and device details.
		/// None of the broadcasts are awaited, and a null platform service sends null values.
		/// </summary>
		public ICommand ForgotPasscodeCommand => new DelegateCommand(_ =>
		{
			Messenger.BroadcastAsync(OpenViewMessage.For<ForgotPasscodeViewModel>(null));

			Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "ForgotPasscodeCommand", "ForgotPasscode"));
			Messenger.BroadcastAsync(new TrackEventMessage("AppVersion", "ForgotPasscodeCommand", _platformService?.ApplicationVersion));
			Messenger.BroadcastAsync(new TrackEventMessage("Fingerprint", "ForgotPasscodeCommand", _platformService?.DeviceIdentifier));
			Messenger.BroadcastAsync(new TrackEventMessage("OSVersion", "ForgotPasscodeCommand", _platformService?.DeviceOSVersion));
			Messenger.BroadcastAsync(new TrackEventMessage("Platform", "ForgotPasscodeCommand", _platformService?.CurrentPlatformType.ToString()));
			Messenger.BroadcastAsync(new TrackEventMessage("DeviceModel", "ForgotPasscodeCommand", _platformService?.DeviceModel));
		});

		/// <summary>
		/// Passed to the child as CorrectPinEntered, so it runs after the PIN is verified. Every
		/// branch either shows exactly one page or leaves navigation to the universal-link service.
		/// </summary>
		private async Task HandleCorrectPin()
		{
			// Check if user is actually logged in via Universal Links in which case we need to take them to
			// the correct page instead of doing everything else
			var registrationState = (await security.Resolve().GetRegistrationState());
			if (registrationState == SecurityRegistrationState.Completed)
			{
				if (!await UniversalLinkService.ShowUniversalLinkPage(this))
				{
					// Popup lookup errors are swallowed so login still goes on, and the popup list
					// is replaced only by a non-null result with status 200.
					try
					{
						var popups = await _api.GetPopupsToBeShown();
						if (popups != null)
						{
							if (popups.StatusCode == 200)
							{
								BuildData.Instance.UpdatePopupsFromServer(popups.Response.PopupNames.ToList());
							}
						}
					}
					catch (Exception)
					{
					}

					// Statements Preferences popup takes precedence to post login message
					var showStatementsPreferencesPopup = await ShowStatementsPreferencesPrompt();
					if (showStatementsPreferencesPopup)
					{
						await ShowPage<DigitalStatementConsentViewModel>();
						return;
					}

					var postLoginMessage = await postLoginMessageService.GetPostLoginMessage();
					if (!string.IsNullOrEmpty(postLoginMessage))
					{
						await ShowPage<PostLoginMessageInfoViewModel>(vm => vm.Html = postLoginMessage);
						return;
					}

					await ShowPage<PreAccountLoadingViewModel>();
				}
			}
			else
			{
				// The stored OTP number is passed on when present so activation can use it, and an
				// empty number opens activation without one.
				var pn = await security.Resolve().GetOtpPhoneNumber();
				if (string.IsNullOrEmpty(pn))
					await ShowPage<RegistrationActivateViewModel>();
				else
					await ShowPage<RegistrationActivateViewModel>(x => x.PhoneNumber = pn);
			}
		}

		public override string AutoTrackedScreenName => "LoginEnterPasscode";

		public UniversalLinkService UniversalLinkService { get; }

		/// <summary>
		/// Returns true only when the feature flag is on and the API says to prompt. Any exception
		/// is sent as a tracking event and yields false, so login falls through to the post-login
		/// message.
		/// </summary>
		private async Task<bool> ShowStatementsPreferencesPrompt()
		{
			try
			{
				var isFeatureEnabled = FeatureExtension.IsEnabled(Feature.StatementPreferencesPrompt);

				if (isFeatureEnabled)
				{
					var result = await _api.GetStatementPreferencesPrompt().TryGetResult();
					isFeatureEnabled = result.ShouldPromptForStatementPreferences;
				}

				return isFeatureEnabled;
			}
			catch (Exception e)
			{
				Messenger.Broadcast(new TrackEventMessage("UIAction", "ShowStatementsPreferencesPrompt", $"Error: '{e.Message}'"));
				return false;
			}
		}
	}
}
