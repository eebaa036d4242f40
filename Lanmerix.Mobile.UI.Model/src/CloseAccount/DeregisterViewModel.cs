/*
 * Drives the deregister-app page: deregistering logs a click, clears the stored registration
 * through the resolved security provider and redirects. The redirect refreshes the pre-login
 * toggles from the server and then picks between registration and welcome.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.UI.Model.CloseAccount
{
    public class DeregisterViewModel(IMessengerHub messenger, 
        ILanmerixApi api, 
        ISecurityProviderResolver securityProvider) : PageViewModelBase(messenger)
    {
        private readonly ISecurityProviderResolver securityProviderResolver = securityProvider;

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await PostMiActivity("Screen", "Show");
        }

        public ICommand DeregisterCommand => new LockingAsyncCommand((_) =>
        {
            // All three tasks start together, so the redirect and its toggle fetch do not wait for
            // NukeRegistration to finish.
            return Task.WhenAll(PostMiActivity("DeregisterButton"),
                securityProviderResolver.Resolve().NukeRegistration(),
                RedirectToRegister());
        });

        private async Task RedirectToRegister()
        {

            var preLoginTogglesResult = await api.GetPreLoginToggles().TryGetResult();
            // Local toggles are replaced only when the server returns a non-empty list; a null
            // result or an empty list keeps the existing ones.
            if (preLoginTogglesResult != null && preLoginTogglesResult.Toggles is { Count: > 0 })
            {
                BuildData.Instance.UpdatePreLoginTogglesFromServer(preLoginTogglesResult.Toggles);
            }

            // Registration opens only when toggles exist and none is "DisableReg"; null toggles or
            // that entry lead to the welcome screen.
            if (BuildData.Instance.PreLoginToggles != null && !BuildData.Instance.PreLoginToggles.Contains("DisableReg"))
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<NmaRegAddScreenViewmodel>());
            }
            else
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<WelcomeViewModel>());
            }
        }

        public ICommand BackCommand => new LockingAsyncCommand((_) =>
        {
            return Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()),
                PostMiActivity("BackButton", "Click"));
        });

        private Task PostMiActivity(string component, string action = "Click", string category = "CloseAccount") =>
            TryRequest(api, async () =>
            {
                // Screen is always "DeregisterApp" for this page's activities.
                await api.PostMiActivity(new Activity { Category = category, Screen = "DeregisterApp", Component = component, Action = action });
            });
    }
}
