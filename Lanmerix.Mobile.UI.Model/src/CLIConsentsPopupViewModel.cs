/*
 * Backs a popup whose SendMessage posts a MessagingCenter message with this view model as sender.
 * CLIConsentsViewModel listens for that message and switches its selection to permanent exclusion.
 */
using System;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CLIConsentsPopupViewModel : PageViewModelBase
    {
        public bool HasConsent;

        public CLIConsentsPopupViewModel(IMessengerHub messenger) : base(messenger)
        {
            MessagingCenter.Subscribe<CLIConsentsPopupViewModel>(this, "CLIConsentsPopupMessage", sender => { });
        }

        public void SendMessage()
        {
            MessagingCenter.Send(this, "CLIConsentsAllTimeCheckedMessage");
        }

        public override string AutoTrackedScreenName { get { return "CLIManageConsentsPopup"; } }
    }
}
