/*
 * Handles the popup where the customer types a payment amount and writes the accepted amount back
 * into one of two parent decision view models. IsCustomAmount picks the target:
 * PaymentDecisionViewModel for a custom amount, or MinPaymentDecisionViewModel for an amount paid
 * on top of the minimum. The caller must set both that flag and the matching decision view model
 * before the popup appears. Every edit to PaymentEntryText runs ContinueCheck, which updates the
 * running balance or total, the warning text, PaymentAmount and CanContinue. ContinueCommand acts
 * only once that check has passed.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class InputAmountPopupViewModel : PageViewModelBase
{
    private readonly ILanmerixApi api;

    private bool _isCustomAmount;

    private string _title;
    private string paymentEntryText;
    private string paymentLabelWarning;
    private bool canContinue;

    private int paymentAmount;
    private int balanceAmount;
    private int _totalAmount;
    public override string AutoTrackedScreenName => "ToolTipPopup";

    public InputAmountPopupViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public PaymentDecisionViewModel PaymentDecisionVM { get; set; }

    public MinPaymentDecisionViewModel MinPaymentDecisionVM { get; set; }

    /// <summary>
    /// Has no change notification. It only decides which decision view model OnAppearingAsync,
    /// ContinueCheck and ContinueCommand read from and write to.
    /// </summary>
    public bool IsCustomAmount
    {
        get => _isCustomAmount;
        set
        {
            _isCustomAmount = value;
        }
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string PaymentEntryText
    {
        get => paymentEntryText;
        // Revalidation runs before the change notification, so anything bound to the entry sees
        // the warning and the CanContinue state that already match the new text.
        set
        {
            paymentEntryText = value;
            ContinueCheck();
            OnPropertyChanged();
        }
    }

    public string PaymentLabelWarning
    {
        get => paymentLabelWarning;
        set
        {
            paymentLabelWarning = value;
            OnPropertyChanged();
        }
    }

    public bool CanContinue
    {
        get => canContinue;
        // Also raises ShowWarning, BalanceAmount and TotalAmount. ContinueCheck sets
        // PaymentLabelWarning and the amounts before CanContinue in every branch, so this one
        // setter refreshes all the dependent bindings at once.
        set
        {
            canContinue = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(ShowWarning));
            OnPropertyChanged(nameof(BalanceAmount));
            OnPropertyChanged(nameof(TotalAmount));
        }
    }

    public int PaymentAmount { get => paymentAmount; set => SetProperty(ref paymentAmount, value); }

    public int BalanceAmount
    {
        get => balanceAmount; 
        set 
        { 
            balanceAmount = value;
            OnPropertyChanged();
        }
    }

    public int TotalAmount
    {
        get => _totalAmount;
        set
        {
            _totalAmount = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Derived from PaymentLabelWarning and has no notification of its own. It is refreshed through
    /// the CanContinue setter.
    /// </summary>
    public bool ShowWarning => !string.IsNullOrEmpty(PaymentLabelWarning);


    /// <summary>
    /// In custom mode PaymentDecisionVM is dereferenced without a null check, and in minimum mode
    /// so is MinPaymentDecisionVM. TotalAmount starts at the minimum amount, or 0 when there is no
    /// minimum view model.
    /// </summary>
    public override async Task OnAppearingAsync()
    {
            await base.OnAppearingAsync();
            BalanceAmount = IsCustomAmount ?  PaymentDecisionVM.Balance : MinPaymentDecisionVM.Balance;
            TotalAmount = MinPaymentDecisionVM?.MinAmount ?? 0;
    }

    /// <summary>
    /// Only records a tracking activity with the component "CloseButton". It opens or changes
    /// nothing.
    /// </summary>
    public ICommand PayByBankCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivity(component: "CloseButton");
    });

    /// <summary>
    /// Reads the backing field canContinue, so a press does nothing until ContinueCheck has
    /// accepted the current entry.
    /// </summary>
    public ICommand ContinueCommand => new AsyncCommand(async sender =>
    {
        if (canContinue)
        {
            await PostMIActivityAsync(api, "CustomAmountScreen", "ContinueCTA", "Click");
            if (IsCustomAmount)
            {
                // Both branches store the parsed entry as CustomAmount and raise its change. The
                // else branch first switches the parent's chosen type to CustomAmount, so the
                // parent treats the amount as the selected option.
                if(PaymentDecisionVM.ChosenPaymentType == ChosenPaymentType.CustomAmount.ToString())
                {                    
                    PaymentDecisionVM.CustomAmount = CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
                    PaymentDecisionVM.TriggerPropChanged("CustomAmount");
                }
                else
                {
                    PaymentDecisionVM.ChosenPaymentType = ChosenPaymentType.CustomAmount.ToString();                    
                    PaymentDecisionVM.CustomAmount = CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
                    PaymentDecisionVM.TriggerPropChanged("CustomAmount");
                }
            }
            else
            {
                // The parent's total is the minimum plus the extra amount. For example, a
                // MinAmount of 500 and an entry that parses to 250 give AdditionalAmount 250 and
                // TotalAmount 750.
                MinPaymentDecisionVM.ChosenPaymentType = ChosenPaymentType.MinPaymentPlus.ToString();                                        
                MinPaymentDecisionVM.AdditionalAmount = CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
                MinPaymentDecisionVM.TotalAmount = MinPaymentDecisionVM.MinAmount + CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
                MinPaymentDecisionVM.HasAdditionalAmount = true;
            }                          
        }
        });

    /// <summary>
    /// Validates the entry and updates the live figures. Empty text clears the warning and blocks
    /// Continue. Other text is parsed once, and the remaining balance (custom mode) or the running
    /// total (minimum mode) is updated from it. The result is then checked against the upper limit
    /// first and the minimum of 2 second.
    /// </summary>
    public void ContinueCheck()
    {
        if (PaymentEntryText.Length == 0)
        {
            PaymentLabelWarning = string.Empty;
            CanContinue = false;
        }
        else if (PaymentEntryText.Length > 0)
        {
            int formattedAmount = CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
            if (IsCustomAmount)
            {
                // Example: a Balance of 10000 and an entry that parses to 2500 give a
                // BalanceAmount of 7500. A null PaymentDecisionVM counts as a balance of 0.
                BalanceAmount = (PaymentDecisionVM?.Balance ?? 0) - CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
            }
            else
            {
                TotalAmount =(MinPaymentDecisionVM?.MinAmount ?? 0) + CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
            }

            var enteredAmount = formattedAmount;
            // In minimum mode the ceiling is the balance less the minimum already due. For
            // example, Balance 10000 and MinAmount 500 allow at most 9500, so 9600 is rejected. If
            // the relevant view model is null, balance is null.
            var balance = IsCustomAmount ? PaymentDecisionVM?.Balance : MinPaymentDecisionVM?.Balance - MinPaymentDecisionVM.MinAmount;
            // This compares against a nullable int. With a null balance the lifted comparison is
            // false, so only the minimum check below applies.
            if (enteredAmount > balance)
            {
                PaymentLabelWarning = "The maximum amount you can pay is your current balance.\nPlease reduce this amount.";
                PaymentAmount = 0;
                CanContinue = false;
            }
            else if (formattedAmount < 2)
            {
                // PaymentAmount is reset to 0 on every rejection, so it only ever holds an
                // accepted amount.
                PaymentLabelWarning = "The minimum you can pay is 2p.\nPlease increase this amount.";
                PaymentAmount = 0;
                CanContinue = false;
            }
            else
            {
                PaymentLabelWarning = string.Empty;
                PaymentAmount = formattedAmount;
                CanContinue = true;
            }
        }
    }
    /// <summary>
    /// Sends an activity in the "PersistentDebt" category under this popup's screen name. The
    /// action defaults to "Click" and the description to an empty string.
    /// </summary>
    private async Task PostMiActivity(
        string component,
        string action = "Click",
        string description = "")
    {
        var activity = new Activity
        {
            Category = "PersistentDebt",
            Screen = this.AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description
        };

        await api.PostMiActivity(activity);
    }
}
