/*
 * Drives the minimum-payment choice screen, which PaymentDecisionViewModel.MinAmountCommand opens
 * after copying in the pay-by-bank flag, minimum amount and balance. InitAsync picks the analytics
 * screen name and title from IsPayByBankPayment. OnAppearingAsync records a "Show" event and
 * clears the loading flag. The commands do one of three things: mark the minimum as chosen, open a
 * popup for an extra amount, or move on to a new PaymentDecisionViewModel carrying the choice and
 * the extra amount. ScreenName is set only in InitAsync and is read by every analytics call after
 * it, so InitAsync must run before anything else.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class MinPaymentDecisionViewModel : PageViewModelBase
{
    private readonly IMessengerHub messenger;
    private readonly ILanmerixApi api;

    private string _title;
    private bool _isPayByBankPayment;
    private bool _canContinue;
    private int _minAmount;
    private string _chosenPaymentType;
    private string _additionalAmountText;
    private int _additionalAmount;
    private int _totalAmount;
    private int _balance;
    private bool _hasAdditionalAmount;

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

    public bool CanContinue
    {
        get => _canContinue;
        set => SetProperty(ref _canContinue, value);
    }

    public int MinAmount
    {
        get => _minAmount;
        set => SetProperty(ref _minAmount, value);
    }

    public string ChosenPaymentType
    {
        get => _chosenPaymentType;
        set => SetProperty(ref _chosenPaymentType, value);
    }

    public string AdditionalAmountText
    {
        get => _additionalAmountText;
        set => SetProperty(ref _additionalAmountText, value);
    }

    public int AdditionalAmount
    {
        get => _additionalAmount;
        set => SetProperty(ref _additionalAmount, value);
    }

    public int TotalAmount
    {
        get => _totalAmount;
        set => SetProperty(ref _totalAmount, value);
    }

    public int Balance
    {
        get => _balance;
        set => SetProperty(ref _balance, value);
    }

    public bool HasAdditionalAmount
    {
        get => _hasAdditionalAmount;
        set => SetProperty(ref _hasAdditionalAmount, value);
    }

    /// <summary>
    /// Stays null until InitAsync runs, and every PostMIActivityAsync call in this class passes it
    /// as the screen name.
    /// </summary>
    private string ScreenName { get; set; } 

    public MinPaymentDecisionViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger)
    {
        this.messenger = messenger;
        this.api = api;
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        // IsPayByBankPayment has to be set by the opener's initializer before InitAsync runs,
        // otherwise the debit card name and title are used.
        if (IsPayByBankPayment)
        {
            ScreenName = "PayByBankMinPaymentDecisionPage";
            Title = "Pay by bank";
        }
        else
        {
            ScreenName = "DebitCardMinPaymentDecisionPage";
            Title = "Pay by debit card";
        }
        // Loading stays on until OnAppearingAsync has posted its "Show" event.
        IsLoading = true;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();          

        await PostMIActivityAsync(api, ScreenName, "MinPaymentDecision", "Show");

        IsLoading = false;
    }

    //Commands
    public ICommand MinPaymentCardCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMIActivityAsync(api, ScreenName, "MinPaymentAmountCTA", "Click");
        // Stores the enum member's name, for example "MinPayment", as a string;
        // PaymentDecisionViewModel.GetPaymentAmount parses it back with Enum.TryParse.
        ChosenPaymentType = PaymentJourneyModels.ChosenPaymentType.MinPayment.ToString();
    });

    public ICommand AdditionalAmtCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMIActivityAsync(api, ScreenName, "AdditionalAmountCTA", "Click");
        // The popup gets this instance as MinPaymentDecisionVM, so it holds a reference back to
        // this screen; IsCustomAmount false marks the additional-amount form rather than the
        // custom-amount one.
        await messenger.BroadcastAsync(OpenViewMessage.ForQueue<InputAmountPopupViewModel>(x =>
        {
            x.Title = "Plus additional amount";
            x.MinPaymentDecisionVM = this;
            x.IsCustomAmount = false;
        }));
    });

    /// <summary>
    /// AdditionalAmount travels as MinAdditionalPlusAmount, which PaymentDecisionViewModel adds to
    /// MinAmount only when ChosenPaymentType is "MinPaymentPlus": for example, 2500 plus 1000 gives
    /// 3500 both shown and paid.
    /// </summary>
    public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
    {
        var openView = OpenViewMessage.For<PaymentDecisionViewModel>(x =>
        {
            x.ChosenPaymentType = ChosenPaymentType;
            x.MinAdditionalPlusAmount = AdditionalAmount;
            x.IsPayByBankPayment = IsPayByBankPayment;
        });
        // The history action is attached to the message before broadcasting so that it travels
        // with this navigation request.
        openView.HistoryAction = HistoryAction.ClearNPages(1);
        await Messenger.BroadcastAsync(openView);
        // The click is recorded only after the navigation broadcast has been awaited.
        await PostMIActivityAsync(api, ScreenName, "ContinueCTA", "Click");
    });
}
