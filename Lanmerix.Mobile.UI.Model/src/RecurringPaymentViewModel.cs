/*
 * Lets the user choose between two recurring payment methods and then routes them on. The two
 * selection flags exclude each other when set to true. Each change re-raises property
 * notifications for both flags and for ShowOptions. The account figures held in the public
 * properties are copied into whichever page comes next. The submit command sends direct debit to
 * the confirmation page and every other case, including no selection, to one of two card payment
 * pages chosen by HasPaymentCard.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Cpa;

namespace Lanmerix.Mobile.UI.Model
{
    public class RecurringPaymentViewModel : PageViewModelBase
    {
        readonly ILanmerixApi api;
        /// <summary>
        /// Backing fields for the two choices. At most one is true after any setter runs, and both
        /// start false.
        /// </summary>
        private bool ddSelected;
        private bool cpaSelected;

        public RecurringPaymentViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            this.ddSelected = false;
            this.cpaSelected = false;
        }

        public override string AutoTrackedScreenName => "RecurringPaymentSelection";

        public int CreditLimit { get; set; }
        public int CurrentBalance { get; set; }
        public bool HasPaymentCard { get; set; }
        public bool HasCpa { get; set; }
        public bool HasDirectDebit { get; set; }

        /// <summary>
        /// True only while neither option is chosen. For example, after CpaIsSelected = true it
        /// becomes false, and after that flag is set back to false it becomes true again.
        /// </summary>
        public bool ShowOptions => !ddSelected && !cpaSelected;

        public bool DdIsSelected
        {
            get => ddSelected;
            set
            {
                this.ddSelected = value;

                // Only a true value clears the other choice. Setting false leaves the other flag
                // as it was, so both can end up false.
                if (value)
                    this.cpaSelected = false;

                // Setting one flag can change the other, so every dependent property is
                // re-notified, not just this one.
                UpdateProperties();
            }
        }

        public bool CpaIsSelected
        {
            get => cpaSelected;
            set
            {
                this.cpaSelected = value;

                if (value)
                    this.ddSelected = false;

                UpdateProperties();
            }
        }

        private void UpdateProperties()
        {
            OnPropertyChanged(nameof(CpaIsSelected));
            OnPropertyChanged(nameof(DdIsSelected));
            OnPropertyChanged(nameof(ShowOptions));
        }

        public override async Task OnAppearingAsync()
        {
            // The activity is posted before the base appearing logic runs.
            await this.api.PostMiActivity(new Activity
            {
                Category = "RecurringPayment",
                Screen = "SetupRecurringPayment",
                Component = "Screen",
                Action = "Show"
            });

            await base.OnAppearingAsync();
        }

        /// <summary>
        /// Copies all five account values into the comparison page so it can show the same figures.
        /// </summary>
        public ICommand MoreInformationCommand => new LockingAsyncCommand(_ =>
        {
            Track("RecurringPaymentMoreInformationButton");
            return ShowPage<CpaWhatsTheDifferenceViewModel>(x =>
            {
                x.CreditLimit = this.CreditLimit;
                x.CurrentBalance = this.CurrentBalance;
                x.HasPaymentCard = this.HasPaymentCard;
                x.HasCpa = this.HasCpa;
                x.HasDirectDebit = this.HasDirectDebit;
            });
        });

        public ICommand SetupRecurringPayment => new LockingAsyncCommand(async _ =>
        {
            // Any state other than direct debit, including no selection at all, falls through to
            // the card payment branch.
            if (this.DdIsSelected)
            {
                Track("YourPaymentConfirmation");
                await this.api.PostMiActivity(new Activity
                {
                    Category = "RecurringPayment",
                    Screen = "SetupRecurringPayment",
                    Component = "DirectDebitNextButton",
                    Action = "Click"
                });
                await ShowPage<YourPaymentConfirmViewModel>(x => x.CreditLimit = this.CreditLimit);
            }
            else
            {
                await this.api.PostMiActivity(new Activity
                {
                    Category = "RecurringPayment",
                    Screen = "SetupRecurringPayment",
                    Component = "DebitCardPaymentNextButton",
                    Action = "Click"
                });
                // A true HasPaymentCard goes to the card info page with no setup. Otherwise the
                // no-registered-card page receives the current balance.
                if (this.HasPaymentCard)
                {
                    Track("SetupCPAFromRecurringPaymentNoDebitCard");
                    await ShowPage<CpaInfoViewModel>(null);
                }
                else
                {
                    Track("SetupCPAFromRecurringPayment");
                    await ShowPage<CpaNoRegisteredCardPageViewModel>(x => x.CurrentBalance = this.CurrentBalance);
                }
            }
        });

        /// <summary>
        /// Broadcasts synchronously under the UIAction category, unlike the awaited activity posts.
        /// </summary>
        private void Track(string id)
        {
            Messenger.Broadcast(new TrackEventMessage("UIAction", id));
        }
    }

}
