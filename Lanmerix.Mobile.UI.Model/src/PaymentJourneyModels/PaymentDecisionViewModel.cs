/*
 * Runs the payment amount screen. It loads the single product's details, fills the balance,
 * minimum, statement and full amounts plus the collections titles, and lets the user pick one of
 * them as ChosenPaymentType, stored as an enum name. The minimum and custom choices go through
 * MinPaymentDecisionViewModel or InputAmountPopupViewModel; the first opens a new instance of this
 * class carrying ChosenPaymentType and MinAdditionalPlusAmount. ContinueCommand turns the choice
 * into a number through GetPaymentAmount. For pay by bank it saves that number and opens
 * PayitLoadingViewModel; otherwise it opens SelectPaymentCardViewModel. IsPayByBankPayment selects
 * the title, the analytics names and the continue path throughout.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class PaymentDecisionViewModel : PageViewModelBase
{
    public override string AutoTrackedScreenName => "SelectPaymentAmountScreen";
    
    /// <summary>
    /// Starts as an empty ProductDetails and is replaced by the API result inside OnAppearingAsync.
    /// </summary>
    ProductDetails details = new ProductDetails();
    private readonly ILanmerixApi api;
    private readonly IMessengerHub messenger;
    private readonly IPreferencesDataService preferencesDataService;

    private string _title;
    private bool _isPayByBankPayment;
    private bool _statementBalanceEnabled;
    private string _incollectionText;
    private bool _showBalanceLabel;

    private bool _isInCollection;
    private bool _showMinPlusCard;
    private bool _canContinue;
    private int _balance;
    private int _statementBalance;
    private int _minAmount;
    private int _incollectionAmount;
    private string _incollectionTitle;
    private int _missedPaymentAmount;
    private int _fullAmountDue;
    private string _chosenPaymentType;
    private string _customAmountText;
    private int _customAmount;
    private int _minAdditionalPlusAmount;
    private int _minAmountToShow;
    private string _additionalAmountText;
    private int _totalAmount;

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public bool IsPayByBankPayment
    {
        get => _isPayByBankPayment;
        set => SetProperty(ref _isPayByBankPayment, value);
    }

    public bool StatementBalanceEnabled
    {
        get => _statementBalanceEnabled;
        set => SetProperty(ref _statementBalanceEnabled, value);
    }

    public string IncollectionText
    {
        get => _incollectionText;
        set => SetProperty(ref _incollectionText, value);
    }

    public bool ShowBalanceLabel
    {
        get => _showBalanceLabel;
        set => SetProperty(ref _showBalanceLabel, value);
    }

    public bool IsInCollection
    {
        get => _isInCollection;
        set => SetProperty(ref _isInCollection, value);
    }

    public bool ShowMinPlusCard
    {
        get => _showMinPlusCard;
        set => SetProperty(ref _showMinPlusCard, value);
    }

    public bool CanContinue
    {
        get => _canContinue;
        set => SetProperty(ref _canContinue, value);
    }

    public int Balance
    {
        get => _balance;
        set => SetProperty(ref _balance, value);
    }

    public int StatementBalance
    {
        get => _statementBalance;
        set => SetProperty(ref _statementBalance, value);
    }

    public int MinAmount
    {
        get => _minAmount;
        set => SetProperty(ref _minAmount, value);
    }

    public int IncollectionAmount
    {
        get => _incollectionAmount;
        set => SetProperty(ref _incollectionAmount, value);
    }

    public string IncollectionTitle
    {
        get => _incollectionTitle;
        set => SetProperty(ref _incollectionTitle, value);
    }

    public int MissedPaymentAmount
    {
        get => _missedPaymentAmount;
        set => SetProperty(ref _missedPaymentAmount, value);
    }

    public int FullAmountDue
    {
        get => _fullAmountDue;
        set => SetProperty(ref _fullAmountDue, value);
    }

    public string ChosenPaymentType
    {
        get => _chosenPaymentType;
        set => SetProperty(ref _chosenPaymentType, value);
    }

    public string CustomAmountText
    {
        get => _customAmountText;
        set => SetProperty(ref _customAmountText, value);
    }

    public int CustomAmount
    {
        get => _customAmount;
        set => SetProperty(ref _customAmount, value);
    }

    public int MinAdditionalPlusAmount
    {
        get => _minAdditionalPlusAmount;
        set => SetProperty(ref _minAdditionalPlusAmount, value);
    }

    public int MinAmountToShow
    {
        get => _minAmountToShow;
        set => SetProperty(ref _minAmountToShow, value);
    }

    public string AdditionalAmountText
    {
        get => _additionalAmountText;
        set => SetProperty(ref _additionalAmountText, value);
    }

    public int TotalAmount
    {
        get => _totalAmount;
        set => SetProperty(ref _totalAmount, value);
    }

    public PaymentDecisionViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService)
        : base(messenger)
    {
        this.api = api;
        this.messenger = messenger;
        this.preferencesDataService = preferencesDataService;
        // Title is computed again in InitAsync and OnAppearingAsync, after an opener's initializer
        // may have set IsPayByBankPayment.
        if (IsPayByBankPayment)
        {
            Title = "Pay by bank";
        }
        else
        {
            Title = "Pay by debit card";
        }
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        if (IsPayByBankPayment)
        {
            Title = "Pay by bank";
        }
        else
        {
            Title = "Pay by debit card";
        }
        // Loading stays on until the product load in OnAppearingAsync has finished.
        IsLoading = true;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        // Recomputed on every appearance, so that a flag changed since InitAsync shows in the
        // title.
        if (IsPayByBankPayment)
        {
            Title = "Pay by bank";
        }
        else
        {
            Title = "Pay by debit card";
        }            
        // The screen and component names come in pairs: "SelectPayItAmountScreen" with
        // "SelectPayItAmount" for pay by bank, and "SelectAmountScreen" with "SelectAmount" for
        // card.
        await PostMIActivityAsync(api, IsPayByBankPayment ? "SelectPayItAmountScreen" : "SelectAmountScreen", IsPayByBankPayment ? "SelectPayItAmount" : "SelectAmount", "Show");

        // The product id comes from LanmerixApiSingleProduct and its details fill every amount on
        // the screen; all of these assignments run inside the delegate passed to TryRequest.
        await TryRequest(api, async () =>
        {
            var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
            details = await api.GetProductDetails(productId).TryGetResult();

            Balance = details.CurrentBalance;
            MinAmount = details.MinimumMandatoryPaymentAmount;
            MinAmountToShow = details.MinimumMandatoryPaymentAmount;
            StatementBalance = details.LastStatementBalance;
            // The statement option is enabled only when the statement balance is above 1 and not
            // above the current balance. For example, 1200 against 1500 is enabled, 1800 against
            // 1500 is not, and 1 is not.
            StatementBalanceEnabled = (details.LastStatementBalance> 1 && !(details.LastStatementBalance > details.CurrentBalance));
            FullAmountDue = details.RecommendedPaymentAmount;
            ShowBalanceLabel = true;
            // Only for a "MinPaymentPlus" choice that carries a positive extra amount: MinAmount
            // 2500 with MinAdditionalPlusAmount 1000 shows 3500, while MinAmount stays 2500.
            if (MinAdditionalPlusAmount > 0 && ChosenPaymentType == PaymentJourneyModels.ChosenPaymentType.MinPaymentPlus.ToString())
            {
                MinAmountToShow = MinAmount + MinAdditionalPlusAmount;
            }
            // In collections, the amount offered is the mandatory minimum, and the title depends
            // on the status; other statuses leave IncollectionTitle unset.
            if (details.IsInCollectionsState)
            {
                IsInCollection = true;
                IncollectionAmount = details.MinimumMandatoryPaymentAmount;
                if (details.Status == SummaryState.MissedPayment)
                {
                    IncollectionTitle = "Missed payment amount";
                }
                else if (details.Status == SummaryState.OverLimit)
                {
                        // Over limit hides the balance label and builds text from MinAmount,
                        // formatted as GBP with "N2" and followed by " over limit".
                        ShowBalanceLabel = false;
                        IncollectionText = CurrencyFormatter.FormatAmount(MinAmount, Lanmerix.Mobile.Common.Domain.Currency.GBP, "N2") + " over limit";
                        IncollectionTitle = "Overlimit amount";
                }
                else if (details.Status == SummaryState.OverLimitMissedPayment)
                {
                    // A combined status is treated as over limit only when the minimum equals the
                    // over-limit amount, for example 3000 and 3000; with 3000 against 1200 the
                    // missed payment title is shown instead.
                    if (details.MinimumMandatoryPaymentAmount == details.OverlimitAmount)
                    {
                        ShowBalanceLabel = false;
                        IncollectionText = CurrencyFormatter.FormatAmount(MinAmount, Lanmerix.Mobile.Common.Domain.Currency.GBP, "N2") + " over limit";
                        IncollectionTitle = "Overlimit amount";
                    }
                    else
                    {
                        IncollectionTitle = "Missed payment amount";
                    }
                }
            }
        });
        IsLoading = false;
    }

    /// <summary>
    /// Exposes OnPropertyChanged to code outside this class, which can use it to raise a change
    /// notification for a named property.
    /// </summary>
    public void TriggerPropChanged(string prop)
    {
        OnPropertyChanged(prop);
    }

    //Commands
    //Payment card commands


    public ICommand IncollectionCardCommand => new LockingAsyncCommand(async _ =>
    {
        ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.Incollection.ToString();
    });

    public ICommand FullAmountCardCommand => new LockingAsyncCommand(async _ =>
    {
        ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.FullPayment.ToString();
    });

    /// <summary>
    /// When the statement option is disabled, a tap leaves ChosenPaymentType as it was.
    /// </summary>
    public ICommand StatAmtCardCommand => new LockingAsyncCommand(async _ =>
    {
        if (StatementBalanceEnabled)
        {
            ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.StatementBal.ToString();
        }
    });

    /// <summary>
    /// The choice is reset to "None" before the popup opens. GetPaymentAmount returns 0 for that
    /// value until something sets ChosenPaymentType again, and the popup receives this instance as
    /// PaymentDecisionVM with IsCustomAmount true.
    /// </summary>
    public ICommand CustomAmountCommand => new LockingAsyncCommand(async _ =>
        {
            ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.None.ToString();
            await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<InputAmountPopupViewModel>(x =>
            {
                x.Title = "Custom amount";
                x.PaymentDecisionVM = this;
                x.IsCustomAmount = true;
            }));
        });

    /// <summary>
    /// Built with AsyncCommand rather than LockingAsyncCommand. The choice is reset to "None", and
    /// the opened view model gets the flag it reads in InitAsync together with MinAmount and
    /// Balance.
    /// </summary>
    public ICommand MinAmountCommand => new AsyncCommand(async (sender) =>
    {
        IsLoading = true;
        ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.None.ToString();
        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<MinPaymentDecisionViewModel>(x =>
        {
            x.IsPayByBankPayment = IsPayByBankPayment;
            x.MinAmount = MinAmount;
            x.Balance = Balance;
        }));
        IsLoading = false;
    });

    /// <summary>
    /// Switches this screen to pay by bank in place, so the next Continue takes the
    /// PayByBankPayment path and uses the pay-by-bank analytics names.
    /// </summary>
    public ICommand PayByBankLinkCommand => new LockingAsyncCommand(async _ =>
    {
        IsLoading = true;
        IsPayByBankPayment = true;
        Title = "Pay by bank";
        await PostMIActivityAsync(api, "SelectAmountScreen", "PayByBankLink", "Click");
        IsLoading = false;
    });

    //Continue button

     public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
    {
        IsLoading = true;
        await PostMIActivityAsync(api, IsPayByBankPayment ? "SelectPayItAmountScreen" : "SelectAmountScreen", IsPayByBankPayment ? "ContinuePayitCTA" : "ContinueCTA", "Click");
        // The amount is worked out before branching, and in the card path it is passed to
        // SelectPaymentCardViewModel as PaymentAmount.
        var Amount = GetPaymentAmount();
        if (IsPayByBankPayment)
        {
            await PayByBankPayment();
        }
        else
        {
            await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<SelectPaymentCardViewModel>(x =>
            {                
                x.PaymentAmount = Amount;
                x.IsNewPaymentJourney = true;
                x.IsPaybyBankPayment = IsPayByBankPayment;
            }));
        }
        IsLoading = false;
    });

    /// <summary>
    /// Calls GetPaymentAmount twice more, re-parsing ChosenPaymentType each time. The amount is
    /// saved under PayitPaymentAmountKey before navigating and is also set on the loading view
    /// model after ResetSate.
    /// </summary>
    private async Task PayByBankPayment()
    {
        SavePaymentAmountState(GetPaymentAmount());
        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PayitLoadingViewModel>(vm =>
        {
            vm.ResetSate();
            vm.PaymentAmount = GetPaymentAmount();
        }));
    }

    private void SavePaymentAmountState(int payAmt)
    {
        preferencesDataService.SaveKey(PayItExtensions.PayitPaymentAmountKey, payAmt);
    }
    /// <summary>
    /// Maps the stored enum name to the matching loaded amount. As a side effect it sets
    /// CanContinue false when nothing has been chosen.
    /// </summary>
    private int GetPaymentAmount()
    {
        // The TryParse result is ignored; on a null or unrecognised name, chosenType is left at
        // the enum's default value.
        Enum.TryParse(ChosenPaymentType, out ChosenPaymentType chosenType);
        int amount = 0;
        // A null or empty choice returns 0 before the switch is reached.
        if (string.IsNullOrEmpty(ChosenPaymentType))
        {
            CanContinue = false;
            return amount;
        }
        else
        {
            switch (chosenType)
            {
                case PaymentJourneyModels.ChosenPaymentType.Incollection:
                    amount = IncollectionAmount;
                    break;
                case PaymentJourneyModels.ChosenPaymentType.CustomAmount:
                    amount = CustomAmount;
                    break;
                case PaymentJourneyModels.ChosenPaymentType.FullPayment:
                    amount = FullAmountDue;
                    break;
                case PaymentJourneyModels.ChosenPaymentType.MinPayment:
                    amount = MinAmount;
                    break;
                case PaymentJourneyModels.ChosenPaymentType.StatementBal:
                    amount = StatementBalance;
                    break;
                // The minimum plus the extra amount sent back from MinPaymentDecisionViewModel,
                // for example 2500 + 1000 = 3500.
                case PaymentJourneyModels.ChosenPaymentType.MinPaymentPlus:
                    amount = MinAmount + MinAdditionalPlusAmount;
                    break;
                // "None" and any name without a case here give 0.
                default:
                     amount = 0;
                    break;
            }
        }
        return amount;
    }
}
