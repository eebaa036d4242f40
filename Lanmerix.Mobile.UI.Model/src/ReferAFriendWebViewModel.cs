/*
 * Shows the refer-a-friend web page, whose address comes from build constants. The page starts out
 * marked as loading and posts a screen-show activity after the base appearing logic runs.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Model
{
    public class ReferAFriendWebViewModel : PageViewModelBase
    {
        readonly ILanmerixApi _api;
        public string RedirectURI => BuildData.Instance.Constants.ReferFriendWebUri;

        public ReferAFriendWebViewModel (IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            IsLoading = true;
            _api = api;
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await PostMIActivityAsync(_api, "ReferAFriend", "Screen", "Show", "", "FAQs");
        }
    }
}
