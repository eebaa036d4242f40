/*
 * Backs a popup whose SendMessage posts a MessagingCenter message with this view model as sender.
 * CLIConsentsViewModel listens for that message and switches its selection to temporary exclusion.
 */
using System;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CLIConsentsPopup6MonthsViewModel : PageViewModelBase
    {
        public bool HasConsent;

        public CLIConsentsPopup6MonthsViewModel(IMessengerHub messenger) : base(messenger)
        {
            MessagingCenter.Subscribe<CLIConsentsPopupViewModel>(this, "CLIConsentsPopup6MonthsMessage", sender => { });
        }

        public void SendMessage()
        {
            MessagingCenter.Send(this, "CLIConsents6MonthCheckedMessage");
        }

        /// <summary>
        /// Fixed screen name returned to the base class's automatic screen tracking.
        /// </summary>
        public override string AutoTrackedScreenName { get { return "CLIManageConsentsPopup6Months"; } }
    }
}
