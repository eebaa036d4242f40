/*
 * Full-page dialog shown when setting up or editing a direct debit does not succeed. It offers a
 * close command that returns to the accounts screen and an edit command that goes back one view.
 */
using Lanmerix.Mobile.Common;
using System.Windows.Input;
using Lanmerix.Mobile.UI.Model.Account;
using System;

namespace Lanmerix.Mobile.UI.Model
{
    public class DirectDebitFailureViewModel : PageViewModelBase,  IFullPageDialogViewModel
    {
        public DirectDebitFailureViewModel(IMessengerHub messenger)
            : base(messenger)
        {

           
            // The Revolution feature flag decides which accounts screen is opened. The loading
            // flag is held for the duration of the broadcast.
            CloseCommand = new DelegateCommand(async _ =>
            {
                IsLoading = true;

                if (FeatureExtension.IsEnabled(Common.Feature.Revolution))
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());

                IsLoading = false;
            });

            // ToRoot = false pops a single view rather than the whole stack, so the user lands
            // back on the previous page to edit the details.
            EditCommand = new DelegateCommand(async _ =>
            {
                await Messenger.BroadcastAsync(new PopViewMessage { ToRoot = false });

            });
        }

        public string PrimaryMessage { get => Common.Strings.DirectDebitFailureMessage; }

        public string SecondaryMessage { get => Common.Strings.DirectDebitFailureMessageDetails; }

        public string Title { get => Common.Strings.DirectDebitFailureTitle; }
        public ICommand CloseCommand { get; }
        public ICommand EditCommand { get; }

        public override string AutoTrackedScreenName
        {
            get
            {
                return "DDFailure";
            }
        }
    }
}
