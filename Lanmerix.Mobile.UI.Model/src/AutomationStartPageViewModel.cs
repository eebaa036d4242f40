/*
 * Full-page dialog that shows a new random GUID as its secondary message each time the view model
 * is built. Its continue button broadcasts a reload-app message.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class AutomationStartPageViewModel : PageViewModelBase, IFullPageDialogViewModel
    {
        public AutomationStartPageViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            SecondaryMessage = Guid.NewGuid().ToString();
        }

        public string PrimaryMessage => "Automation guid";

        public string SecondaryMessage { get; set; }

        public ICommand ContinueCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new AsyncCommand(async _ =>
                {
                    await Messenger.BroadcastAsync(new ReloadAppMessage());
                });
            }
        }
    }
}
