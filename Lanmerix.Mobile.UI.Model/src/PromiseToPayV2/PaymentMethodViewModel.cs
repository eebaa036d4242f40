/*
 * Lets the customer choose how a promised payment will be made, using the methods the API allows
 * for the single product. InitAsync loads the options and the first registered card. It then sets
 * the visibility and wording of three choices: automatic payment from that card, a manual debit
 * card payment, and a bank transfer. When the automatic choice is shown, it is ticked in advance.
 * Each tap command unticks the other two choices, enables Continue and records the chosen method
 * in PromiseMethod. Continue passes that method to the summary page together with the date, due
 * date, amount and card.
 */
namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Threading.Tasks;
using System.Windows.Input;

public class PaymentMethodViewModel : PromiseToPayViewModel
{
    /// <summary>
    /// Screen name used for every activity record this page posts.
    /// </summary>
    private const string ChoosePaymentMethodString = "ChoosePaymentMethod";
    
    public PaymentMethodViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger, api)
    {
    }

    public override async Task InitAsync()
    {
        // Base initialisation runs first, before any request for this page.
        await base.InitAsync();

        await TryRequestWithLoadingProgress(Api, async () =>
        {
            // Both following requests need the product id, so it is fetched first. The options and
            // cards requests then start together and are awaited as a pair.
            var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);             
            var optionsTask = Api.GetPromiseToPayOptions(productId).TryGetResult();
            var cardsTask = Api.GetPaymentCards(productId).TryGetResult();
            await Task.WhenAll(optionsTask, cardsTask);
            
            // PromiseOptions must be set before SetUpRegisteredCardOption runs, because that
            // method reads its PaymentMethods and CanOfferPdp. If there are no registered cards,
            // FirstOrDefault leaves PaymentCard null, which later hides the automatic choice.
            this.PromiseOptions = optionsTask.Result;
            PaymentCard = cardsTask.Result.FirstOrDefault();
            
            // The amount and date strings are built once and shared by all three descriptions. The
            // date pattern gives the day without a leading zero, the full month name and a
            // four-digit year.
            var formattedAmount = CurrencyFormatter.FormatAmount(PaymentAmount, Currency.GBP, "N2");
            var formattedPromiseDate = PromiseDate.ToString("d MMMM yyyy");

            await this.SetUpRegisteredCardOption(formattedAmount, formattedPromiseDate);
            
            // A manual choice is shown only when its method is in the allowed list. A hidden
            // choice gets an empty description, so no text from an earlier run remains.
            this.DebitCardOptionIsVisible = this.PromiseOptions.PaymentMethods.Contains(PtpPaymentMethod.DebitCard);
            this.DebitCardDescriptionText = this.DebitCardOptionIsVisible
                ? $"You will need to make a manual debit card payment of {formattedAmount} on {formattedPromiseDate}."
                : string.Empty;

            this.BankTransferOptionIsVisible = this.PromiseOptions.PaymentMethods.Contains(PtpPaymentMethod.BankTransfer);
            this.BankTransferDescriptionText = this.BankTransferOptionIsVisible
                ? $"You will need to do a bank transfer for {formattedAmount} on {formattedPromiseDate}."
                : string.Empty;
        });
    }

    /// <summary>
    /// Decides whether automatic payment from the registered card is offered. When it is, the
    /// method logs the display and ticks the choice in advance, so Continue works straight away.
    /// </summary>
    private async Task SetUpRegisteredCardOption(string formattedAmount, string formattedPromiseDate)
    {
        // All three conditions must hold: the method is allowed, CanOfferPdp is true, and the
        // promise date is before the card's expiry. If the card or its expiry date is null, the
        // lifted comparison with null gives false, so the choice stays hidden. For example, a card
        // that expires before the promise date fails the last test.
        this.RegisteredCardOptionIsVisible = this.PromiseOptions.PaymentMethods.Contains(PtpPaymentMethod.RegisteredDebitCard) &&
                                             this.PromiseOptions.CanOfferPdp &&
                                             this.PromiseDate < this.PaymentCard?.GetExpiryDate()?.ToDateTimeOffset();

        if (this.RegisteredCardOptionIsVisible)
        {
            await this.PostMIActivityAsync(ChoosePaymentMethodString, "AutomaticPayment", "Show");
        }

        // The null-forgiving operator relies on the visibility test above, which can only be true
        // when PaymentCard is non-null.
        this.RegisteredCardOptionText = this.RegisteredCardOptionIsVisible
            ? $"Automatically with my registered debit card ending {this.PaymentCard!.CardDigits}."
            : string.Empty;

        this.RegisteredCardDescriptionText = this.RegisteredCardOptionIsVisible
            ? $"We will take your payment of {formattedAmount} on {formattedPromiseDate} automatically from your registered debit card."
            : string.Empty;

        if (this.RegisteredCardOptionIsVisible && this.PromiseOptions.CanOfferPdp)
        {
            // Ticking the option here also sets PromiseMethod to match the ticked card option.
            this.RegisteredCardOptionIsTicked = true;
            this.ContinueButtonEnabled = true;
            this.PromiseMethod = PtpPaymentMethod.RegisteredDebitCard;

            await this.PostMIActivityAsync(ChoosePaymentMethodString, "AutomaticPayment", "Click", "Automatically selected");
        }
    }

    /// <summary>
    /// The activity post and the navigation run at the same time. The initializer copies the date,
    /// due date, amount, method and card onto the summary page model before that page is shown.
    /// </summary>
    public ICommand ContinueCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(ChoosePaymentMethodString, "ContinueButton"),
        this.ShowPage<PromiseToPaySummaryViewModel>(x =>
        {
            x.PromiseDate = this.PromiseDate;
            x.CurrentPaymentDueDate = this.CurrentPaymentDueDate;
            x.PaymentAmount = this.PaymentAmount;
            x.PromiseMethod = this.PromiseMethod;
            x.PaymentCard = this.PaymentCard;
        })));

    /// <summary>
    /// Popping the view and posting the back activity run at the same time.
    /// </summary>
    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        this.Messenger.BroadcastAsync(new PopViewMessage()),
        this.PostMIActivityAsync(ChoosePaymentMethodString, "BackButton")
    ));

    /// <summary>
    /// Stays false until a choice is ticked, either in advance by SetUpRegisteredCardOption or by
    /// one of the tap commands.
    /// </summary>
    private bool continueButtonEnabled;

    public bool ContinueButtonEnabled
    {
        get => this.continueButtonEnabled;
        set => this.SetProperty(ref this.continueButtonEnabled, value);
    }

    private string registeredCardDescriptionText;

    public string RegisteredCardDescriptionText
    {
        get => this.registeredCardDescriptionText;
        set => this.SetProperty(ref this.registeredCardDescriptionText, value);
    }

    private string registeredCardOptionText = string.Empty;

    public string RegisteredCardOptionText
    {
        get => this.registeredCardOptionText;
        set => this.SetProperty(ref this.registeredCardOptionText, value);
    }

    private bool registeredCardOptionIsVisible;

    public bool RegisteredCardOptionIsVisible
    {
        get => this.registeredCardOptionIsVisible;
        set => this.SetProperty(ref this.registeredCardOptionIsVisible, value);
    }

    private bool registeredCardOptionSelected = false;
    
    /// <summary>
    /// The setter returns early when the value is unchanged, so tapping an already ticked choice
    /// does not call SetProperty.
    /// </summary>
    public bool RegisteredCardOptionIsTicked
    {
        get => this.registeredCardOptionSelected;
        set
        {
            if (this.registeredCardOptionSelected == value) return;
            
            this.SetProperty(ref this.registeredCardOptionSelected, value);
        }
    }

    /// <summary>
    /// The activity post is awaited before the ticks change, so if the post fails the previous
    /// selection stays in place. Clearing the other two ticks means at most one choice is ticked
    /// after a tap.
    /// </summary>
    public ICommand RegisteredCardOptionTapped => new LockingAsyncCommand(async _ =>
    {
        await this.PostMIActivityAsync(ChoosePaymentMethodString, "AutomaticPayment");
        
        this.RegisteredCardOptionIsTicked = true;
        this.DebitCardOptionIsTicked = false;
        this.BankTransferOptionIsTicked = false;
        this.ContinueButtonEnabled = true;
        this.PromiseMethod = PtpPaymentMethod.RegisteredDebitCard;
    });

    private string debitCardDescriptionText;

    public string DebitCardDescriptionText
    {
        get => this.debitCardDescriptionText;
        set => this.SetProperty(ref this.debitCardDescriptionText, value);
    }

    private bool debitCardOptionIsVisible;

    public bool DebitCardOptionIsVisible
    {
        get => this.debitCardOptionIsVisible;
        set => this.SetProperty(ref this.debitCardOptionIsVisible, value);
    }

    private bool debitCardOptionIsTicked = false;

    public bool DebitCardOptionIsTicked
    {
        get => this.debitCardOptionIsTicked;
        set
        {
            if (this.debitCardOptionIsTicked == value) return;

            this.SetProperty(ref this.debitCardOptionIsTicked, value);
        }
    }

    /// <summary>
    /// Follows the same pattern as the registered card tap: it logs ManualDCP, then makes the
    /// manual debit card the only ticked choice and the recorded method.
    /// </summary>
    public ICommand DebitCardOptionTapped => new LockingAsyncCommand(async _ =>
    {
        await this.PostMIActivityAsync(ChoosePaymentMethodString, "ManualDCP");
        
        this.RegisteredCardOptionIsTicked = false;
        this.DebitCardOptionIsTicked = true;
        this.BankTransferOptionIsTicked = false;
        this.ContinueButtonEnabled = true;
        this.PromiseMethod = PtpPaymentMethod.DebitCard;
    });

    private string bankTransferDescriptionText;

    public string BankTransferDescriptionText
    {
        get => this.bankTransferDescriptionText;
        set => this.SetProperty(ref this.bankTransferDescriptionText, value);
    }

    private bool bankTransferOptionIsVisible;

    public bool BankTransferOptionIsVisible
    {
        get => this.bankTransferOptionIsVisible;
        set => this.SetProperty(ref this.bankTransferOptionIsVisible, value);
    }

    private bool bankTransferOptionIsTicked = false;

    public bool BankTransferOptionIsTicked
    {
        get => this.bankTransferOptionIsTicked;
        set
        {
            if (this.bankTransferOptionIsTicked == value) return;

            this.SetProperty(ref this.bankTransferOptionIsTicked, value);
        }
    }

    /// <summary>
    /// Logs ManualBankTransfer, then makes bank transfer the only ticked choice and the recorded
    /// method.
    /// </summary>
    public ICommand BankTransferOptionTapped => new LockingAsyncCommand(async _ =>
    {
        await this.PostMIActivityAsync(ChoosePaymentMethodString, "ManualBankTransfer");
        
        this.RegisteredCardOptionIsTicked = false;
        this.DebitCardOptionIsTicked = false;
        this.BankTransferOptionIsTicked = true;
        this.ContinueButtonEnabled = true;
        this.PromiseMethod = PtpPaymentMethod.BankTransfer;
    });        
}
