/*
 * Contact page with commands that open the call centre number and the website through the platform
 * service.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class ContactUsViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;

        public ContactUsViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            CallUsCommand = new DelegateCommand(_ => platform.OpenUri(new Uri(BuildData.Instance.Constants.CallCentreNumber)));

            // Website holds only a host, so the scheme is prefixed here.
            VisitUsCommand = new DelegateCommand(_ => platform.OpenUri(new Uri("http://" + Website)));
        }

        public string Website { get { return "cardissuer.example"; } }

        public ICommand CallUsCommand { get; }

        public ICommand VisitUsCommand { get; }

        public override string AutoTrackedScreenName { get { return "ContactUs"; } }
    }

}
