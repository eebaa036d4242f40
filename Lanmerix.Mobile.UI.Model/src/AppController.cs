/*
 * Coordinates app startup and top-level navigation by turning events and stored state into
 * view-opening messages broadcast on the messenger hub. The constructor wires every event handler
 * up front: accepted terms, returning to the foreground, failed API requests, account errors,
 * logout and reload requests. StartAsync checks permissions, then asks GetStartViewMessageAsync
 * which first screen to open, based on pre-login toggles, the accepted terms version and the
 * security registration state. A local isObsolete flag, captured by the handlers, is the only
 * state they share.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.UI.Model;

public class AppController : IAppController
{
    private readonly IMessengerHub messenger;
    private readonly IWritableStaticDataService staticDataService;
    private readonly ISecurityProviderResolver security;
    private readonly IPermissionsService permissionsService;
    private readonly IPlatformService platformService;
    private readonly ILanmerixApi api;

    public AppController(IMessengerHub messenger,
        IWritableStaticDataService staticDataService,
        ISecurityProviderResolver security,
        IPlatformService platformService,
        IPermissionsService permissionsService,
        ILanmerixApi api)
    {
        this.messenger = messenger;
        this.staticDataService = staticDataService;
        this.security = security;
        this.permissionsService = permissionsService;
        this.platformService = platformService;
        this.api = api;
        // Captured by the foreground and API-failure handlers; once an obsolete-app failure sets
        // it, later foreground events skip the token refresh.
        var isObsolete = false;

        // The accepted version is saved before restarting so that IsViewTermsAndConditionsRequired
        // compares against it and the terms screen is not shown again.
        messenger.Subscribe<AcceptTermsMessage>(async x =>
        {
            staticDataService.LatestTermsAcceptedVersion = x.TermsVersion;
            await staticDataService.SaveAsync();

            //after updating the terms and accepting, go back to the "start page"
            await StartAsync();
        });
        // Background and other states are ignored; refresh errors are only logged, so a failed
        // refresh does not escape the handler.
        messenger.Subscribe<AppStateMessage>(async msg =>
        {
            if (msg.State != AppStateMessage.AppState.Foreground) return;
            try
            {
                if (isObsolete) return; // App will be closed
                await RefreshBearerToken();
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }
        });
        // The three failure reasons are checked independently, and each queues its own view; the
        // maintenance view gets StartAsync as its retry action.
        messenger.Subscribe<ApiRequestFailedMessage>(msg =>
        {
            if (msg.FailureReason == ResultStatus.Maintenance)
                messenger.Broadcast(OpenViewMessage.ForQueue<MaintenanceViewModel>(x => x.RetryAction = StartAsync));
            if (msg.FailureReason == ResultStatus.AppIsObsolete)
            {
                var message = platformService.CurrentPlatformType == PlatformType.Android
                    ? Strings.AppUpgradeMessagePlayStore
                    : Strings.AppUpgradeMessageAppStore;
                isObsolete = true;
                ShowApplicationUpgrade(message);
            }
            if (msg.FailureReason == ResultStatus.BearerTokenExpired)
                messenger.Broadcast(OpenViewMessage.ForQueue<LoginViewModel>(x => { x.LoggedOut = true; }));
        });
        messenger.Subscribe<AccountErrorMessage>(
            (_) => messenger.Broadcast(OpenViewMessage.ForQueue<AccountErrorViewModel>()));

        messenger.Subscribe<LogoutMessage>(async logout =>
        {
            try
            {
                // Revocation is best effort; the start view is broadcast whether or not this call
                // succeeds.
                _ = await api.LogoutSessionRevoke().TryGetResult();
            }
            catch (Exception e)
            {
                // OK, we're killing the session, doesn't really matter if the message doesn't reach the server.
            }

            // Passing true means a completed registration lands on the login view with LoggedOut
            // set.
            messenger.Broadcast(await GetStartViewMessageAsync(true));
        });
        messenger.Subscribe<ReloadAppMessage>((_) => StartAsync());
    }

    private async Task HealthCheck()
    {
        //do a health check to get the environment declaration before we start the app properly
        await security.Resolve().HealthCheck();
    }

    private async Task FetchPreLoginToggles()
    {
        await security.Resolve().HealthCheck();
    }


    private async Task RefreshBearerToken()
    {
        // A false result sends the user to the login view marked as logged out.
        var success = await security.Resolve().RefreshLoginAsync();

        if (success == false)
        {
            messenger.Broadcast(OpenViewMessage.ForQueue<LoginViewModel>(x => { x.LoggedOut = true; }));
        }
    }

    public async Task StartAsync()
    {
        try
        {
            // Location is requested first; the phone-state check then decides between the
            // permission view and the normal start view.
            await permissionsService.CheckAndRequestFineLocationPermissions();

            if (await permissionsService.GetPhoneStatePermissionState() != PermissionStatus.Granted)
            {
                messenger.Broadcast(OpenViewMessage.For<PhoneStatePermissionViewModel>());
            }
            else
            {
                var startMessage = await GetStartViewMessageAsync();
                messenger.Broadcast(startMessage);
            }

            // On Android, notification permissions are requested after either branch, so both
            // paths reach this request.
            if (platformService.CurrentPlatformType == PlatformType.Android)
            {
                await permissionsService.CheckAndRequestNotificationPermissions();
            }

        }
        catch (Exception ex)
        {
            // Any failure is logged locally, reported as a Firebase event, and replaced by a
            // loading-failed view whose retry restarts this method.
            Logger.Crit($"App: failed to start");
            Logger.Exception(ex);
            LogNativeExceptionToFirebase("PhoneStateException", ex.Source, ex.StackTrace?.ToString(), ex.Message, ex.InnerException?.ToString());
            ShowLoadingFailed();
        }
    }

    private async Task<OpenViewMessage> GetStartViewMessageAsync(bool hasLoggedOut = false)
    {
        // Toggles are read from BuildData.Instance only after GetPreLoginToggles has been awaited.
        var securityState = await security.Resolve().GetRegistrationState();
        await security.Resolve().GetPreLoginToggles();
        var buildToggles = BuildData.Instance.PreLoginToggles;
        // A non-empty toggle list without "DisableApp", for example ["X"], always opens the
        // takeover view before terms or registration are considered.
        if (buildToggles != null && buildToggles.Any() && !buildToggles.Contains("DisableApp"))
            return OpenViewMessage.For<NMAC5TakeOverViewmodel>();
        if (IsViewTermsAndConditionsRequired())
            return OpenViewMessage.For<RegisterTermsViewModel>(x => x.IsInUpdateMode = securityState != default(SecurityRegistrationState));


        //do the health check again because the first health check migth not have happened at the start, due to
        //maintenance or no connection or whatever
        await HealthCheck();

        switch (securityState)
        {
            case SecurityRegistrationState.NotCompleted:
                // NotCompleted without a stored OTP phone number falls through to the toggle and
                // welcome checks below.
                if (!string.IsNullOrEmpty(await security.Resolve().GetOtpPhoneNumber())) // If we're stuck in OTP, go and get the OTP (forever)
                {
                    return OpenViewMessage.For<LoginViewModel>();
                }
                break;
            case SecurityRegistrationState.Completed:
                return OpenViewMessage.For<LoginViewModel>(x => x.LoggedOut = hasLoggedOut);
        }

        // A null toggle list skips this branch, while an empty list reaches it and opens the
        // registration add screen.
        if (buildToggles != null && !buildToggles.Contains("DisableReg"))
        {
            return OpenViewMessage.For<NmaRegAddScreenViewmodel>();
        }

        //call plaform to kick off anayltics verification provider
        platformService.RegistrationStarted();
        return OpenViewMessage.For<WelcomeViewModel>();
    }

    private void ShowLoadingFailed()
    {
        messenger.Broadcast(OpenViewMessage.ForQueue<LoadingFailedViewModel>(x => x.RetryAction = StartAsync));
    }

    private void ShowApplicationUpgrade(string message)
    {
        messenger.Broadcast(OpenViewMessage.ForQueue<UpgradeRequiredViewModel>(x => x.UpgradeMessage = message));
    }

    /// <summary>
    /// Orders version strings, treating a bare integer as a major version and any unparseable
    /// string as lower than every valid one.
    /// </summary>
    private class VersionVersionComparer : IComparer<string>
    {
        public static readonly VersionVersionComparer Default = new VersionVersionComparer();

        public int Compare(string x, string y)
        {
            SaferTryParse(x, out var versionX);
            SaferTryParse(y, out var versionY);

            if (versionX is null && versionY is null) return 0;
            if (versionX is null) return -1;
            if (versionY is null) return 1;

            return versionX.CompareTo(versionY);
        }

        private bool SaferTryParse(string stringVersion, out Version versionVersion)
        {
            // "3" becomes 3.0 and compares equal to "3.0"; "2" against "1.5" compares 2.0 with 1.5
            // and returns a positive value.
            if (int.TryParse(stringVersion, out var intVersion ))
            {
                versionVersion = new Version(intVersion, 0);
                return true;
            }

            return Version.TryParse(stringVersion, out versionVersion);
        }
    }

    private bool IsViewTermsAndConditionsRequired()
    {
        // No configured required version means terms never block startup.
        var requiredTermsVersion = BuildData.Instance.Constants.CurrentTermsVersion;
        if (string.IsNullOrEmpty(requiredTermsVersion))
            return false;

        var currentTermsVersion = staticDataService.LatestTermsAcceptedVersion;
        // With nothing accepted yet, terms are always required.
        if (currentTermsVersion == null)
            return true;

        // Terms are required only when the required version is newer; required "2" with accepted
        // "1.9" gives true.
        return VersionVersionComparer.Default.Compare(requiredTermsVersion, currentTermsVersion) > 0;
    }
    public void LogNativeExceptionToFirebase(string eventName, string errorSource, string stackTrace, string description, string innerException)
    {
        var message = new FirebaseMessage
        {
            EventName = eventName
        };
        // Null arguments are stored as empty strings, so all four properties are always present.
        message.Properties.Add("Source", errorSource ?? String.Empty);
        message.Properties.Add("StackTrace", stackTrace ?? string.Empty);
        message.Properties.Add("Description", description ?? String.Empty);
        message.Properties.Add("InnerException", innerException ?? String.Empty);
        messenger?.Broadcast(message);
    }
}
