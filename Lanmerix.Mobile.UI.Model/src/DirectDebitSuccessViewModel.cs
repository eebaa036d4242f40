/*
 * Full-page dialog confirming a direct debit change. It shows texts chosen by IsEdit and an
 * optional date line, and its done command returns to the accounts screen picked by the Revolution
 * feature flag. The caller sets IsEdit and Date after construction; the account details page sets
 * Date only when it could read the stored direct debit back.
 */
using Lanmerix.Mobile.Common;
using System.Windows.Input;
using Lanmerix.Mobile.UI.Model.Account;
using System;

namespace Lanmerix.Mobile.UI.Model
{
    public class DirectDebitSuccessViewModel : PageViewModelBase, IFullPageDialogViewModel
    {
        /// <summary>
        /// DateTimeOffset.MinValue stands for "no date", and HasDate compares against it. Any other
        /// value makes the date line visible.
        /// </summary>
        public DateTimeOffset Date { get; set; } = DateTimeOffset.MinValue;

        public DirectDebitSuccessViewModel(IMessengerHub messenger)
            : base(messenger)
        {
            DoneCommand = new AsyncCommand(async _ =>
            {
                IsLoading = true;

                if (FeatureExtension.IsEnabled(Common.Feature.Revolution))
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());

                IsLoading = false;
            });
        }

        public string PrimaryMessage { get => IsEdit ?  Common.Strings.DirectDebitEditSuccessMessage : Common.Strings.DirectDebitSuccessMessage; }
        public string SecondaryMessage { get => IsEdit ? Common.Strings.DirectDebitEditSuccessMessageDetails : Common.Strings.DirectDebitSuccessMessageDetails; }

        /// <summary>
        /// New set-ups have no additional message. The empty string is what HasAdditionalMessage
        /// tests for.
        /// </summary>
        public string AdditionalMessage { get => IsEdit ? Common.Strings.DirectDebitEditSuccessMessageAdditional : string.Empty; }

        public bool HasAdditionalMessage { get => AdditionalMessage != string.Empty; }

        public string Title { get => IsEdit ?  Common.Strings.DirectDebitEditSuccessTitle : Common.Strings.DirectDebitSuccessTitle; }

        public bool IsEdit { get; set; }

        /// <summary>
        /// Date is formatted with a format string from the resources before being placed into the
        /// message template.
        /// </summary>
        public string DateMessage { get => string.Format(Common.Strings.DirectDebitDateMessage, Date.ToString(Common.Strings.DirectDebitDateMessageFormat)); }

        public bool HasDate { get => Date != DateTimeOffset.MinValue; }

        public ICommand DoneCommand { get; }

        public override string AutoTrackedScreenName
        {
            get
            {

                return "DDSuccess";
            }
        }


    }
}
