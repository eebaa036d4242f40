/*
 * Loads the product's details, payment cards and statements, builds up to four payment choice
 * widgets, preselects one, and routes the confirmed choice to the next wizard view by journey and
 * amount. The view model holds the widgets as Icon1 to Icon4 and keeps a single current selection.
 * Each widget decides once, when it is built, whether it is enabled and which image it starts
 * with, and it reports its amount from ProductDetails. The commands rely on a finished InitAsync,
 * since the widget and selection steps read productDetails. Analytics calls are started as tasks
 * and awaited together at the end of InitAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentChoiceViewModel : PayitPaymentWizardViewModel
    {
        /// <summary>
        /// Set by InitAsync. SetupWidgets, SelectDefaults, MakeSelection, MoreInformationCommand
        /// and ConfirmAmountCommand all read it, so they expect a completed load.
        /// </summary>
        private ProductDetails productDetails;
        /// <summary>
        /// current is the one selected widget. previous is the widget the last selection replaced,
        /// or the selected widget itself when nothing was selected before.
        /// </summary>
        private PaymentChoiceWidget current;
        private PaymentChoiceWidget previous;
        /// <summary>
        /// Each task starts running as soon as it is added, and the list is awaited only at the end
        /// of InitAsync. Entries that commands add are therefore awaited on the next load.
        /// </summary>
        private List<Task> elementShownMIActivities;
        private Statement latestStatement;
        private const string paymentJourneyScreenString = "PaymentChoicePage";
        private readonly IPreferencesDataService preferencesDataService;
        /// <summary>
        /// Backing field for ConfirmButtonEnabled, which becomes true once any widget is selected.
        /// </summary>
        public bool confirmButtonEnabled;
        private PaymentChoiceWidget icon1;
        private PaymentChoiceWidget icon2;
        private PaymentChoiceWidget icon3;
        private PaymentChoiceWidget icon4;

        public override string AutoTrackedScreenName => "ChoosePaymentAmount";

        public PaymentChoiceViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService) : base(messenger, api)
        {
            // Starting in the loading state makes the Back and More information commands skip
            // navigation until IsLoading is cleared.
            IsLoading = true;
            // Every refresh message reruns InitAsync without blocking the calling thread.
            messenger.Subscribe<RefreshApiMessage>(async _ =>
            {
                await InitAsync();
            });

            elementShownMIActivities = new();
            this.preferencesDataService = preferencesDataService;
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();

            await TryRequestWithLoadingProgress(Api, async () =>
            {
                // The product id comes first because the three requests after it need it; those
                // three then run in parallel.
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
                var productDetailsTask = Api.GetProductDetails(productId).TryGetResult();
                var paymentCardsTask = Api.GetPaymentCards(productId).TryGetResult();
                var statementsTask = Api.GetStatements(productId, CancellationToken.None).TryGetResult();
                await Task.WhenAll(productDetailsTask, paymentCardsTask, statementsTask);
                // The latest statement is the one with the newest Date, or null when the list is
                // empty.
                latestStatement = statementsTask.Result.OrderByDescending(x => x.Date).FirstOrDefault();
                var registeredCards = paymentCardsTask.Result;

                HasRegisteredCard = registeredCards.Any();
                // With forced registration or no saved cards, the card number is updated from the
                // list and an empty PaymentCard is used. Otherwise the first saved card is
                // converted. In both cases HasRegisteredCard reflects whether the list has any
                // cards.
                if (ForceRegisterCard || !registeredCards.Any())
                {
                    UpdateCardNumber(registeredCards);
                    PaymentCard = new PaymentCard();
                }
                else
                {
                    PaymentCard = registeredCards.FirstOrDefault().ToPaymentCard();
                }

                productDetails = productDetailsTask.Result;
                CurrentBalance = productDetails.CurrentBalance;
                CreditLimit = productDetails.CreditLimit;
                SummaryState = productDetails.Status;
                PaymentDueDate = productDetails.CurrentPaymentDueDate;
                // The pay-later floor is the larger of the overlimit amount and the minimum
                // mandatory amount; for example, 20 and 35 give 35.
                MinPayLaterAmount = Math.Max(productDetails.OverlimitAmount, productDetails.MinimumMandatoryPaymentAmount);
                RecommendedPaymentAmount = productDetails.RecommendedPaymentAmount;
                await PayitPaymentChoiceontext(productDetails, latestStatement);
                // SetupWidgets must run before SelectDefaults, which reads Icon1, Icon2 and Icon4.
                SetupWidgets();
                SelectDefaults();
                // Clears any amount saved by the PayIt command of PaymentChoiceConfirmViewModel,
                // so each load starts without one.
                RemovePaymentAmountState();
                await Task.WhenAll(elementShownMIActivities);
            });
        }

        public ICommand OptionSelectedCommand => new AsyncCommand(async (object obj) =>
        {
            // The command parameter must be the tapped widget; the cast throws for anything else.
            // The logged component is the widget's Text with its spaces removed.
            var selected = (PaymentChoiceWidget)obj;
            await PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, selected.Text.Replace(" ", ""), "Click");
            var trackingId = TaggingHelper.GetTrackingId(selected);
            if (trackingId != null)
            {
                Messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
            }

            // The exact type is compared, so a subclass of the other-amount widget would count as
            // a normal choice. Other amount never goes through MakeSelection: the current
            // selection stays, and the amount is entered on the input view.
            if (selected.GetType() == typeof(OtherAmountPaymentChoiceWidget))
            {
                UpdatePaymentOtherAmountState(false);
                Messenger.Broadcast(OpenViewMessage.For<PaymentOtherInputViewModel>(x =>
                {
                    x.SetWizardValues(this);
                }));

                if (PaymentJourney == PaymentJourney.PayLater)
                {
                    await PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, PaymentChoice.OtherAmount.ToString(), "Click");
                }
            }
            else
            {
                MakeSelection(selected);
            }
        });

        public ICommand MoreInformationCommand => new DelegateCommand(async _ =>
        {
            await PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, "MoreInformationLink", "Click");

            if (!IsLoading)
            {
                // The info view is chosen first by collections state and then, inside collections,
                // by journey.
                if (!productDetails.IsInCollectionsState)
                {
                    Messenger.Broadcast(OpenViewMessage.For<PaymentOptionsInfoViewModel>());
                }
                else
                {
                    if (PaymentJourney == PaymentJourney.PayNow)
                    {
                        Messenger.Broadcast(OpenViewMessage.For<CollectionsStateInfoViewModel>());
                    }
                    else
                    {
                        Messenger.Broadcast(OpenViewMessage.For<PayLaterStateInfoViewModel>());
                    }
                }
            }
        });

        /// <summary>
        /// Select returns false when the widget is disabled or already selected, so tapping the
        /// current choice or a disabled one changes nothing. Otherwise the old choice is
        /// deselected, PaymentChoice and PaymentAmount take the new widget's values, and all four
        /// icons are re-announced because their images may have changed.
        /// </summary>
        private void MakeSelection(PaymentChoiceWidget selected)
        {
            if (selected.Select())
            {
                current?.DeSelect();
                previous = current ?? selected;
                current = selected;
                PaymentChoice = selected.PaymentChoice;
                PaymentAmount = selected.GetAmount(productDetails);
                ConfirmButtonEnabled = true;
                OnPropertyChanged(nameof(Icon1));
                OnPropertyChanged(nameof(Icon2));
                OnPropertyChanged(nameof(Icon3));
                OnPropertyChanged(nameof(Icon4));
            }
        }

        public bool ConfirmButtonEnabled
        {
            get => confirmButtonEnabled;
            set => SetProperty(ref confirmButtonEnabled, value);
        }

        /// <summary>
        /// Logs under the same category string that PostMIActivityAsync gets from
        /// nameof(PaymentJourney), but calls the API directly.
        /// </summary>
        public ICommand BackCommand => new DelegateCommand(async x =>
        {
            await Api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = paymentJourneyScreenString,
                Component = "BackButton",
                Action = "Click"
            });

            if (!IsLoading)
            {
                Messenger.Broadcast(new PopViewMessage());
            }
        });

        public ICommand ConfirmAmountCommand => new AsyncCommand(async _ =>
        {
            await Api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = paymentJourneyScreenString,
                Component = "ContinueButton",
                Action = "Click"
            });

            // An other-amount choice reopens the input view instead of moving forward, and its
            // activities go into the list that is awaited on the next load.
            if (PaymentChoice == PaymentChoice.OtherAmount)
            {
                elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, "OtherAmountIcon", "Click"));
                if (PaymentJourney == PaymentJourney.PayLater)
                {
                    elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, PaymentChoice.OtherAmount.ToString(), "Click"));
                }

                Messenger.Broadcast(OpenViewMessage.For<PaymentOtherInputViewModel>(x =>
                {
                    x.SetWizardValues(this);
                }));
            }
            else
            {
                // UpdatePaymentOtherAmountState gets true here and false when the other-amount
                // widget is tapped.
                UpdatePaymentOtherAmountState(true);
                if (PaymentJourney == PaymentJourney.PayNow)
                {
                    elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, PaymentChoice.ToString(), "Click"));

                    Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceConfirmViewModel>(x =>
                    {
                        x.SetWizardValues(this);
                    }));
                }
                else
                {
                    await PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, PaymentChoice.ToString(), "Click");

                    // A pay-later amount below the recommended payment goes through the
                    // upcoming-payment view with the gap; for example, recommended 100 and amount
                    // 60 give AmountLeft 40. An equal or larger amount goes straight to the
                    // payment method view.
                    if (PaymentAmount < productDetails.RecommendedPaymentAmount)
                    {
                        var amountLeft = productDetails.RecommendedPaymentAmount - PaymentAmount;
                        Messenger.Broadcast(OpenViewMessage.For<YourUpcomingPaymentViewModel>(x =>
                        {
                            x.AmountLeft = amountLeft;
                            x.CurrentPaymentDueDate = PaymentDueDate;
                            x.PaymentAmount = PaymentAmount;
                            x.PromiseDate = PaymentDate;
                        }));
                    }
                    else
                    {
                        Messenger.Broadcast(OpenViewMessage.For<PaymentMethodViewModel>(x =>
                        {
                            x.PaymentAmount = PaymentAmount;
                            x.PromiseDate = PaymentDate;
                            x.CurrentPaymentDueDate = PaymentDueDate;
                        }));
                    }
                }
            }
        });

        /// <summary>
        /// The label follows the journey: "Next" for PayNow and "Continue" for anything else.
        /// </summary>
        public string NextButtonText => PaymentJourney == PaymentJourney.PayNow ? "Next" : "Continue";

        private void SetupWidgets()
        {
            // Current balance takes slot 2 when there is no statement balance or the statement
            // balance exceeds the current balance. For example, statement 500 and current 300 show
            // the current balance widget. This matches the statement widget's IsEnabled, which
            // needs the statement balance above 1 and no more than the current balance.
            if (productDetails.LastStatementBalance == 0 || productDetails.LastStatementBalance > productDetails.CurrentBalance)
            {
                Icon2 = new CurrentBalancePaymentChoiceWidget(productDetails);
                elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon2.PaymentChoice.ToString(), "Show"));
            }
            else
            {
                Icon2 = new StatementBalancePaymentChoiceWidget(productDetails);
                elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon2.PaymentChoice.ToString(), "Show"));
            }

            // Slot 3 is always the other-amount widget, which is always enabled.
            Icon3 = new OtherAmountPaymentChoiceWidget(productDetails);
            elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon3.PaymentChoice.ToString(), "Show"));

            // Outside collections, slot 1 is the minimum payment. Slot 4 is the recommended amount
            // only when its feature is on; otherwise a NullChoiceWidget fills it and no Show
            // activity is logged for it.
            if (!productDetails.IsInCollectionsState)
            {
                Icon1 = new MinimumPaymentPaymentChoiceWidget(productDetails);
                elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon1.PaymentChoice.ToString(), "Show"));

                if (FeatureExtension.IsEnabled(Feature.RecommendedPaymentChoice))
                {
                    Icon4 = new RecommendedAmountPaymentChoiceWidget(productDetails);
                    elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon4.PaymentChoice.ToString(), "Show"));
                }
                else
                {
                    Icon4 = new NullChoiceWidget(productDetails);
                }
            }
            else
            {
                if (productDetails.IsInCollectionsState)
                {
                    Icon4 = new FullAmountDuePaymentChoiceWidget(productDetails);
                    elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, icon4.PaymentChoice.ToString(), "Show"));

                    // In collections, slot 1 depends on status. For overlimit with a missed
                    // payment, equal amounts such as 40 and 40 pick the overlimit widget, and
                    // unequal ones such as 40 and 60 pick the missed payment widget. Any other
                    // status leaves Icon1 unchanged by this method.
                    switch (productDetails.Status)
                    {
                        case SummaryState.OverLimit:
                            Icon1 = new OverLimitPaymentChoiceWidget(productDetails);
                            break;
                        case SummaryState.MissedPayment:
                            Icon1 = new MissedPaymentPaymentChoiceWidget(productDetails);
                            break;
                        case SummaryState.OverLimitMissedPayment:
                            if (productDetails.OverlimitAmount == productDetails.MinimumMandatoryPaymentAmount)
                            {
                                Icon1 = new OverLimitPaymentChoiceWidget(productDetails);
                            }
                            else
                            {
                                Icon1 = new MissedPaymentPaymentChoiceWidget(productDetails);
                            }
                            break;
                    }

                    elementShownMIActivities.Add(PostMIActivityAsync(nameof(PaymentJourney), paymentJourneyScreenString, Icon1.PaymentChoice.ToString(), "Show"));
                }
            }
        }

        /// <summary>
        /// Selects the first enabled widget in a priority order; slot 3, the other amount, is never
        /// a default.
        /// </summary>
        private void SelectDefaults()
        {
            // Outside collections the order is slot 4, slot 1, slot 2. If none of them is enabled,
            // nothing is selected and ConfirmButtonEnabled is left unchanged.
            if (!productDetails.IsInCollectionsState)
            {
                if (Icon4.Enabled)
                {
                    MakeSelection(Icon4);
                }
                else if (Icon1.Enabled)
                {
                    MakeSelection(Icon1);
                }
                else if (Icon2.Enabled)
                {
                    MakeSelection(Icon2);
                }
            }
            else
            {
                // In collections, more than 14 days to the due date puts slot 1 before slot 4, and
                // 14 or fewer puts slot 4 first. For example, 15 days tries slot 1 first and 14
                // days tries slot 4 first.
                if (productDetails.DaysTilDueDate > 14)
                {
                    if (Icon1.Enabled)
                    {
                        MakeSelection(Icon1);
                    }
                    else if (Icon4.Enabled)
                    {
                        MakeSelection(Icon4);
                    }
                    else
                    {
                        // Slot 2 is the fallback; if it is disabled, Select returns false and
                        // nothing is selected.
                        MakeSelection(Icon2);
                    }
                }
                else
                {
                    if (Icon4.Enabled)
                    {
                        MakeSelection(Icon4);
                    }
                    else if (Icon1.Enabled)
                    {
                        MakeSelection(Icon1);
                    }
                    else
                    {
                        MakeSelection(Icon2);
                    }
                }
            }
        }

        /// <summary>
        /// The setter raises the change notification on every assignment, including a reassignment
        /// of the same widget.
        /// </summary>
        public PaymentChoiceWidget Icon1
        {
            get => icon1;
            set
            {
                icon1 = value;
                OnPropertyChanged(nameof(Icon1));
            }
        }

        public PaymentChoiceWidget Icon2
        {
            get => icon2;
            set
            {
                icon2 = value;
                OnPropertyChanged(nameof(Icon2));
            }
        }

        public PaymentChoiceWidget Icon3
        {
            get => icon3;
            set
            {
                icon3 = value;
                OnPropertyChanged(nameof(Icon3));
            }
        }

        public PaymentChoiceWidget Icon4
        {
            get => icon4;
            set
            {
                icon4 = value;
                OnPropertyChanged(nameof(Icon4));
            }
        }

        private void RemovePaymentAmountState()
        {
            // Removal happens only when a saved amount is present, so a load with no PayIt amount
            // saved leaves preferences untouched.
            if (preferencesDataService.ContainsKey(PayItExtensions.PayitPaymentAmountKey))
            {
                preferencesDataService.RemoveKey(PayItExtensions.PayitPaymentAmountKey);
            }
        }
    }

    /// <summary>
    /// Base for one payment choice tile. Enabled is fixed when the tile is built, and selection
    /// lives only in CurrentImage: Selected is true when the current image name equals
    /// SelectedImage.
    /// </summary>
    public abstract class PaymentChoiceWidget
    {
        protected abstract string SelectedImage { get; }
        protected abstract string DeselectedImage { get; }
        protected abstract string InactiveImage { get; }
        protected abstract bool IsEnabled(ProductDetails productDetails);

        public abstract int GetAmount(ProductDetails productDetails);

        /// <summary>
        /// The constructor calls IsEnabled and the image properties virtually before any subclass
        /// constructor body runs. Overrides must therefore depend only on the argument or on
        /// constants, as the ones here do.
        /// </summary>
        public PaymentChoiceWidget(ProductDetails productDetails)
        {
            Enabled = IsEnabled(productDetails);
            if (!Enabled)
            {
                CurrentImage = InactiveImage;
            }
            else
            {
                CurrentImage = DeselectedImage;
            }
        }

        public bool Enabled { get; private set; }

        /// <summary>
        /// Because selection is a string comparison, the current balance and statement balance
        /// widgets can share image names and still select independently.
        /// </summary>
        public bool Selected => CurrentImage == SelectedImage;

        /// <summary>
        /// Text and PaymentChoice return null and the enum default unless a subclass overrides
        /// them.
        /// </summary>
        public virtual string Text { get; }

        public virtual string CurrentImage { get; protected set; }

        public virtual PaymentChoice PaymentChoice { get; }

        /// <summary>
        /// Returns true only on a change from unselected to selected; MakeSelection uses this to
        /// decide whether to update the wizard values.
        /// </summary>
        public bool Select()
        {
            if (Enabled && !Selected)
            {
                CurrentImage = SelectedImage;
                return true;
            }

            return false;
        }

        public void DeSelect()
        {
            // A disabled tile goes back to its inactive image and an enabled one to its deselected
            // image.
            CurrentImage = Enabled ? DeselectedImage : InactiveImage;
        }
    }

    public class MissedPaymentPaymentChoiceWidget : PaymentChoiceWidget
    {
        public MissedPaymentPaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }


        protected override string SelectedImage => "missedPaymentSelected";

        protected override string InactiveImage => "missedPaymentDeselectedInactive";

        protected override string DeselectedImage => "missedPaymentDeselected";

        public override string Text => "Missed payment\namount";

        public override PaymentChoice PaymentChoice => PaymentChoice.MissedPayment;

        /// <summary>
        /// Enabled only when the amount is above 1, so an amount of exactly 1 shows the tile
        /// inactive.
        /// </summary>
        protected override bool IsEnabled(ProductDetails productDetails)
        {
            return GetAmount(productDetails) > 1;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return productDetails.MinimumMandatoryPaymentAmount;
        }
    }

    public class OverLimitPaymentChoiceWidget : PaymentChoiceWidget
    {
        public OverLimitPaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "overLimitAmountSelected";

        protected override string InactiveImage => "overLimitAmountDeselectedInactive";

        protected override string DeselectedImage => "overLimitAmountDeselected";

        public override string Text => "Overlimit\namount";

        public override PaymentChoice PaymentChoice => PaymentChoice.OverLimitAmount;

        /// <summary>
        /// The check uses GetAmount, which returns the minimum mandatory amount rather than
        /// OverlimitAmount.
        /// </summary>
        protected override bool IsEnabled(ProductDetails productDetails)
        {
            return GetAmount(productDetails) > 1;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return productDetails.MinimumMandatoryPaymentAmount;
        }
    }

    public class MinimumPaymentPaymentChoiceWidget : PaymentChoiceWidget
    {
        public MinimumPaymentPaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "minimumPaymentSelected";

        protected override string InactiveImage => "minimumPaymentDeselectedInactive";

        protected override string DeselectedImage => "minimumPaymentDeselected";

        public override string Text => "Minimum\npayment";

        public override PaymentChoice PaymentChoice => PaymentChoice.MinimumPayment;

        protected override bool IsEnabled(ProductDetails productDetails)
        {
            return productDetails.MinimumMandatoryPaymentAmount > 1;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return productDetails.MinimumMandatoryPaymentAmount;
        }
    }

    public class StatementBalancePaymentChoiceWidget : PaymentChoiceWidget
    {
        public StatementBalancePaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "statementBalanceSelected";

        protected override string InactiveImage => "statementBalanceDeselectedInactive";

        protected override string DeselectedImage => "statementBalanceDeselected";

        public override string Text => "Statement\nbalance";

        public override PaymentChoice PaymentChoice => PaymentChoice.StatementBalance;

        protected override bool IsEnabled(ProductDetails productDetails)
        {
            // For example, statement 200 with current 250 is enabled, while statement 300 with
            // current 250 is not.
            return productDetails.LastStatementBalance > 1 && productDetails.LastStatementBalance <= productDetails.CurrentBalance;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return productDetails.LastStatementBalance;
        }
    }

    public class CurrentBalancePaymentChoiceWidget : PaymentChoiceWidget
    {
        public CurrentBalancePaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "statementBalanceSelected";

        protected override string InactiveImage => "statementBalanceDeselectedInactive";

        protected override string DeselectedImage => "statementBalanceDeselected";

        public override string Text => "Current\nbalance";

        public override PaymentChoice PaymentChoice => PaymentChoice.CurrentBalance;

        protected override bool IsEnabled(ProductDetails productDetails)
        {
            // Enabled when the current balance is above 1; zero or 1 shows the tile inactive.
            return productDetails.CurrentBalance > 1;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return productDetails.CurrentBalance;
        }
    }

    public class OtherAmountPaymentChoiceWidget : PaymentChoiceWidget
    {
        public OtherAmountPaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "otherAmountSelected";

        protected override string InactiveImage => "otherAmountDeselectedInactive";

        protected override string DeselectedImage => "otherAmountDeselected";

        public override string Text => "Other\namount";

        public override PaymentChoice PaymentChoice => PaymentChoice.OtherAmount;

        protected override bool IsEnabled(ProductDetails productDetails)
        {
            // Always enabled. The amount is 0 because the real value is entered on the
            // other-amount input view.
            return true;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return 0;
        }
    }

    public class RecommendedAmountPaymentChoiceWidget : PaymentChoiceWidget
    {
        public RecommendedAmountPaymentChoiceWidget(ProductDetails productDetails) : base(productDetails) { }

        protected override string SelectedImage => "recommendedAmountSelected";

        protected override string InactiveImage => "recommendedAmountDeselectedInactive";

        protected override string DeselectedImage => "recommendedAmountDeselected";

        public override string Text => "Recommended\npayment";

        public override PaymentChoice PaymentChoice => PaymentChoice.RecommendedPayment;

        protected override bool IsEnabled(ProductDetails productDetails)
        {
            return MaxAmountRecommendedOrMinimum(productDetails) > 1;
        }

        public override int GetAmount(ProductDetails productDetails)
        {
            return MaxAmountRecommendedOrMinimum(productDetails);
        }

        /// <summary>
        /// Takes the larger of RecommendedPaymentDue and the minimum mandatory amount; for example,
        /// 30 and 50 give 50. InitAsync reads RecommendedPaymentAmount instead for the wizard's
        /// recommended value.
        /// </summary>
        int MaxAmountRecommendedOrMinimum(ProductDetails productDetails)
        {
            return Math.Max(productDetails.RecommendedPaymentDue, productDetails.MinimumMandatoryPaymentAmount);
        }
    }
}
