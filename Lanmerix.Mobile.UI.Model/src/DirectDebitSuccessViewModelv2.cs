/*
 * Success page for a new direct debit that requires the user to confirm new terms. The checkbox
 * state in HasConfirmedNewTerms is mirrored into CanClose, which the view can bind to.
 * CloseCommand then opens the accounts screen chosen by the Revolution feature flag.
 */
using Microsoft.Maui.Storage;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System;
using System.Windows.Input;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class DirectDebitSuccessViewModelv2 : PageViewModelBase
    {
        private bool hasConfirmedNewTerms;
        private bool canClose;

        public ICommand CloseCommand { get; }

        public DirectDebitSuccessViewModelv2(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            CloseCommand = new DelegateCommand(async _ =>
            {
                IsLoading = true;

                if (FeatureExtension.IsEnabled(Common.Feature.Revolution))
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());

                IsLoading = false;
            });
        }

        public bool HasConfirmedNewTerms
        {
            get => hasConfirmedNewTerms;
            set
            {
                // CanClose follows the checkbox both ways, so unticking also turns CanClose back
                // to false. It changes only when the value actually changes.
                if (SetProperty(ref hasConfirmedNewTerms, value, nameof(HasConfirmedNewTerms)))
                {
                    CanClose = HasConfirmedNewTerms;
                }
            }
        }

        public bool CanClose
        {
            get => canClose;
            set => SetProperty(ref canClose, value, nameof(CanClose));
        }

        public override string AutoTrackedScreenName
        {
            get
            {
                return "DDSuccess";
            }
        }
    }
}
