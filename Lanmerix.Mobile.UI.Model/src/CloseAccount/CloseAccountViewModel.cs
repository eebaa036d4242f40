/*
 * Drives the close-account menu page: on appearing it looks up the single product and records
 * whether its account is closed, then logs a "Show" activity. Close routes on that stored flag,
 * deregister opens the deregistration page, and back pops. Every logged activity packs app
 * version, device identifier, OS version, platform and device model into the Screen field.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.CloseAccount
{
    public class CloseAccountViewModel(IMessengerHub messenger,
        ILanmerixApi api, IPlatformService platformService) : PageViewModelBase(messenger)
    {
        private readonly IPlatformService _platformService = platformService;
        /// <summary>
        /// Three-state flag: null until LoadProductDependentData sets it, and still null when no
        /// product id is returned.
        /// </summary>
        private bool? IsAccountClosed = null;

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            // Awaited before the activity post, so the lookup finishes before "Show" is logged.
            await LoadProductDependentData();
            await PostMiActivity("Screen", "Show");
        }

        public ICommand BackCommand => new LockingAsyncCommand((_) =>
        {
            return Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()),
                PostMiActivity("BackButton", "Click"));
        });

        public ICommand CloseLanmerixAccount => new LockingAsyncCommand(_ =>
        {
            // Only an explicit true opens AccountClosedViewModel; false and a still-null value
            // both open CloseLanmerixAccountViewModel.
            return Task.WhenAll(PostMiActivity("CloseDORREZOAccountButton"),
                IsAccountClosed == true
                    ? Messenger.BroadcastAsync(OpenViewMessage.For<AccountClosedViewModel>())
                    : Messenger.BroadcastAsync(OpenViewMessage.For<CloseLanmerixAccountViewModel>()));
        });

        public ICommand DeregisterLanmerixAccount => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(PostMiActivity("DeregisterAppButton"),
                Messenger.BroadcastAsync(OpenViewMessage.For<DeregisterViewModel>()));
        });

        private Task PostMiActivity(string component, string action = "Click", string category = "CloseAccount") =>
            TryRequest(api, async () =>
            {
                // Screen carries device details instead of a page name, for example
                // "CloseAccountOrApp :
                // AppVersion-…,Fingerprint-…,OSVersion-…,Platform-…,DeviceModel-…", with the bare
                // prefix used when there is no platform service.
                var platFormDetails = string.Empty;
                if(_platformService != null)
                {
                    platFormDetails = $"CloseAccountOrApp : AppVersion-{_platformService?.ApplicationVersion}," +
                    $"Fingerprint-{_platformService?.DeviceIdentifier}," +
                    $"OSVersion-{_platformService?.DeviceOSVersion}," +
                    $"Platform-{_platformService?.CurrentPlatformType}," +
                    $"DeviceModel-{_platformService?.DeviceModel}";
                }
                else
                {
                    platFormDetails = "CloseAccountOrApp";
                }

                await api.PostMiActivity(new Activity { Category = category, Screen = platFormDetails, Component = component, Action = action });
            });

        private async Task LoadProductDependentData()
        {
            await TryRequest(api, async () =>
            {
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                // A null or empty id skips the details request and leaves IsAccountClosed
                // unchanged.
                if (!string.IsNullOrEmpty(productId))
                {
                    var cardResult = await api.GetProductDetails(productId).TryGetResult();
                    IsAccountClosed = cardResult.IsAccountClosed;
                }
            });
        }
    }
}
