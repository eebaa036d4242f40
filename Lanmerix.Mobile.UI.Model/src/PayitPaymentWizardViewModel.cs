/*
 * Holds the state of a pay-by-bank (Payit) payment journey, and queues the analytics activities
 * that each of its pages records. Concrete wizard pages call the protected context methods to set
 * the flags and messages for the page being shown. They queue Activity records with AddtoMIList
 * and post them in one batch through SubmitMIList. InitiatePayitPayment sends the amount to the
 * API and then opens either the web view or the result page, passing this instance along; the new
 * page copies its state from it through SetWizardValues, which then hands on to the base class.
 * Retry and State carry the payment outcome from page to page, and ResetSate puts both back to
 * None.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;


namespace Lanmerix.Mobile.UI.Model;

/// <summary>PayitPayment ViewModel</summary>
public abstract class PayitPaymentWizardViewModel : PaymentWizardViewModel, IWizard<PayitPaymentWizardViewModel>
{
    #region private fields
    /// <summary>
    /// Created on first read by MIActivityList, so callers never see null. Queued activities stay
    /// here until SubmitMIList posts them and clears the list.
    /// </summary>
    private List<Activity> miActivityList = null;
    private string redirecturl;
    private int currentMinimumpaymentamount;
    private int displayedDDAmount;
    public string displayedDDMessage;
    private int projectedDDAmount;
    private int actualddamount;
    private bool hasDirectDebit;
    private string payWithCustomerCardText;
    private bool cardUnexpired;
    private string numberForDisplay;
    private string cardLastFourDigits;
    private string buttonTextCustomerCard;
    public bool notOtherAmount;
    private bool payitRetry;
    private bool showTryPayitMsg;
    public bool displayPayWithCardButton;
    private string payitUIMessage;
    private bool showOtherAmountPaymentMsg;
    private DateTimeOffset currentpaymentduedate;
    #endregion

    #region Public Property

    public List<Activity> MIActivityList
    {
        get
        {
            // The ??= operator creates the list only when the field is still null, so every later
            // read returns the same instance.
            return miActivityList ??= new List<Activity>();
        }
    }
    public string RedirectURI
    {
        get { return redirecturl; }
        set { SetProperty(ref redirecturl, value); }
    }
    public int CurrentMinimumPaymentAmount
    {
        get { return currentMinimumpaymentamount; }
        // Unlike most setters here, this one assigns the field directly rather than going through
        // SetProperty.
        set { this.currentMinimumpaymentamount = value; }
    }
    public int DisplayedDDAmount
    {
        get { return displayedDDAmount; }
        set { SetProperty(ref displayedDDAmount, value); }
    }
    public string DisplayedDDMessage
    {
        get { return displayedDDMessage; }
        set { SetProperty(ref displayedDDMessage, value); }
    }

    public int ProjectedDDAmount
    {
        get { return projectedDDAmount; }
        set { SetProperty(ref projectedDDAmount, value); }
    }
    public int ActualDDAmount
    {
        get { return actualddamount; }
        set { this.actualddamount = value; }
    }
    public bool HasDirectDebit
    {
        get { return hasDirectDebit; }
        set { SetProperty(ref hasDirectDebit, value); }
    }
    public PayitPaymentStatus Retry { get; set; }
    public PayitPaymentStatus State { get; set; }

    #endregion
    /// <summary>Constructor</summary>
    protected PayitPaymentWizardViewModel(IMessengerHub messenger, ILanmerixApi api)
    : base(messenger, api)
    {
    }

    /// <summary>The Payit button text </summary>
    public string PayitButtonText
    {
        get { return "Pay with"; }
    }
    /// <summary>The Pay With AnotherCardText text </summary>
    public string PayWithAnotherCardText
    {
        get 
        {
            // The order of the checks sets the precedence. An edited registered card wins over a
            // registered card, and with neither the debit-card text is used.
            if (HasEditedRegisteredCard)
                return "Continue";
            if (HasRegisteredCard)
                return "Pay with another card";
            return "Pay by debit card";
        }
    }
    /// <summary>The Pay With CustomerCardText text </summary>
    public string PayWithCustomerCardText
    {
        get
        {
            // Once last four digits are known, the getter overwrites the backing field, e.g.
            // "1234" gives "Pay with card ending 1234". Otherwise it returns whatever was last
            // set.
            if (!string.IsNullOrEmpty(CardLastFourDigits))
            {
                payWithCustomerCardText = "Pay with card ending " + CardLastFourDigits;
            }
            return payWithCustomerCardText;
        }
        set { SetProperty(ref payWithCustomerCardText, value); }
    }

    public string RegisteredCardDescription
    {
        get
        {
            var description = string.Empty;

            // Text is produced only for a registered card with a non-empty number. [^4..] takes
            // the last four characters, so "4111111111111111" yields "Your card ending 1111 has
            // expired.".
            if (HasRegisteredCard && !string.IsNullOrEmpty(PaymentCard.Number))
            {
                if (PaymentCard.Expiry.HasExpired)
                    description = $"Your card ending {PaymentCard.Number[^4..]} has expired.";
            }

            return description;
        }
    }
    public bool CardUnexpired
    {
        get
        {
            // Recomputed on every read from HasRegisteredCard and the card's expiry. A value
            // written through the setter, for example by SetWizardValues, is replaced the next
            // time this is read.
            if (HasRegisteredCard && PaymentCard != null && !PaymentCard.Expiry.HasExpired)
            {
                cardUnexpired = true;
            }
            else
            {
                cardUnexpired = false;
            }

            return cardUnexpired;
        }
        set { SetProperty(ref cardUnexpired, value); }
    }

    /// <summary>The payment-choice page title</summary>
    public string PaymentChoiceTitle
    {
        get
        {
            if (PaymentJourney == PaymentJourney.PayLater)
                return "Choose an amount";
            return "Make a payment";
        }
    }
    /// <summary>The payment-other page title</summary>
    public string PaymentOtherTitle
    {
        get
        {
            if (PaymentJourney == PaymentJourney.PayLater)
                return "Pay other amount";
            return "Make a payment";
        }
    }
    public string NumberForDisplay
    {
        // Reads from PaymentCard, not from the field the setter writes. A null card or an empty
        // number gives "".
        get { return (string.IsNullOrEmpty(PaymentCard?.NumberForDisplay)) ? "" : PaymentCard?.NumberForDisplay; }
        set { SetProperty(ref numberForDisplay, value); }
    }
    public string CardLastFourDigits
    {
        get 
        {
            // Falls back to PaymentCard only while the cached value is null or empty. After
            // UpdateCardNumber stores "" for an empty card list, the next read therefore takes the
            // digits from PaymentCard again.
            if (string.IsNullOrEmpty(cardLastFourDigits))
            {
                cardLastFourDigits = PaymentCard?.CardLastFourDigits;
            }
            return cardLastFourDigits;
        }
        set { SetProperty(ref cardLastFourDigits, value); }
    }

    public string ButtonTextCustomerCard
    {
        // Built from the numberForDisplay field, which only the NumberForDisplay setter fills (as
        // SetWizardValues does), not from PaymentCard. The setter's field is not read here.
        get { return "Pay with card ending " + numberForDisplay; } 
        set {SetProperty(ref buttonTextCustomerCard, value);}
    }

    public bool NotOtherAmount
    {
        get { return notOtherAmount; }

        set { SetProperty(ref notOtherAmount, value); }
    }
    public PayitPaymentStatus PayitPaymentStatus { get; set; }

    public bool PayitRetry
    {
        get { return payitRetry; }
        set { SetProperty(ref payitRetry, value); }
    }
    public bool ShowTryPayitMsg
    {
        get { return showTryPayitMsg; }
        set { SetProperty(ref showTryPayitMsg, value); }
    }

    public bool DisplayPayWithCardButton
    {
        get { return displayPayWithCardButton; }
        set { SetProperty(ref displayPayWithCardButton, value); }
    }
    public string PayitUIMessage
    {
        get { return payitUIMessage; }

        set { SetProperty(ref payitUIMessage, value); }
    }
    public bool ShowOtherAmountPaymentMsg
    {
        get { return showOtherAmountPaymentMsg; }
        set { SetProperty(ref showOtherAmountPaymentMsg, value); }
    }
    public DateTimeOffset CurrentPaymentDueDate
    {
        get { return currentpaymentduedate; }
        set { SetProperty(ref currentpaymentduedate, value); }
    }
    protected async Task InitiatePayitPayment()
    {
        await InitiatePayitCall();
    }
    /// <summary>
    /// Clears both the retry marker and the journey state, so PayitTechnicalErrorContext no longer
    /// sees an earlier TechnicalError in Retry.
    /// </summary>
    public void ResetSate()
    {
        UpdateRetry(PayitPaymentStatus.None);
        UpdateState(PayitPaymentStatus.None);
    }

    private async Task InitiatePayitCall()
    {
        // PaymentAmount is in minor units, and the request takes major units, so 2550 becomes
        // 25.5. A zero amount throws before any network call is made.
        if (PaymentAmount == 0)
            throw new InvalidOperationException("Amount property must be non-zero");
        var request = new PayitPaymentInitiateRequest
        {
            //pass double amount to the api
            Amount = PaymentAmount * 0.01,
            RedirectUrl = string.Empty,
            Reason = string.Empty
        };

        var response = await Api.PostPayitPaymentInitiate(request, string.Empty);

        // Success needs a response whose ResponseURL is not empty. RedirectURI is stored before
        // the view opens so that the web view model's SetWizardValues copies it.
        if (response != null && !string.IsNullOrEmpty(response.Response.ResponseURL))
        {
            RedirectURI = response.Response.ResponseURL;

            Messenger.Broadcast(OpenViewMessage.For<PayitWebViewViewModel>(vm =>
            {
                vm.SetWizardValues(this);
            }));
        }

        else
        {
            // State is set before broadcasting, so the result page copies TechnicalError through
            // SetWizardValues. This path uses ForQueue where the success path uses For.
            UpdateState(PayitPaymentStatus.TechnicalError);
            Messenger.Broadcast(OpenViewMessage.ForQueue<PayitPaymentResultViewModel>(x => {
                      x.SetWizardValues(this);
                  }));
        }

    }

    protected void UpdateRetry(PayitPaymentStatus retry)
    {
        Retry = retry;
    }
    protected void UpdateState(PayitPaymentStatus state)
    {
        State = state;
    }
    protected void ShowCardPage()
    {
        // The card page receives only the amount, and RegisterCard is false.
        var paymentdetails = new PaymentDetails
        {
            Amount = PaymentAmount,
            RegisterCard = false,
        };

        Messenger.Broadcast(OpenViewMessage.For<WebEditCardViewModel>(x => { x.PaymentDetails = paymentdetails; }));
    }
    /// <summary>
    /// Copies the journey state field by field from the page that opened this one.
    /// IsPaybyBankPayment is set to true whatever the source holds, and base.SetWizardValues runs
    /// last. CardUnexpired is recomputed on its next read in any case.
    /// </summary>
    public void SetWizardValues(PayitPaymentWizardViewModel data)
    {
        HasDirectDebit = data.HasDirectDebit;
        ProjectedDDAmount = data.ProjectedDDAmount;
        DisplayedDDAmount = data.DisplayedDDAmount;
        ActualDDAmount = data.ActualDDAmount;
        NumberForDisplay = data.NumberForDisplay;
        DisplayedDDMessage = data.DisplayedDDMessage;
        NotOtherAmount = data.NotOtherAmount;
        CardLastFourDigits = data.CardLastFourDigits;
        CardUnexpired = data.CardUnexpired;
        PayitPaymentStatus = data.PayitPaymentStatus;
        PayitRetry = data.PayitRetry;
        RedirectURI = data.RedirectURI;
        DisplayPayWithCardButton = data.DisplayPayWithCardButton;
        ShowOtherAmountPaymentMsg = data.ShowOtherAmountPaymentMsg;
        CurrentMinimumPaymentAmount = data.CurrentMinimumPaymentAmount;
        CurrentPaymentDueDate = data.CurrentPaymentDueDate;
        Retry = data.Retry;
        State = data.State;
        IsNewPaymentJourney = data.IsNewPaymentJourney;
        IsPaybyBankPayment = true;

        base.SetWizardValues(data);
    }

    /// <summary>
    /// Posts the whole queue, then clears it, and returns true. If PostMiActivities throws, Clear
    /// is not reached and the queued activities stay for the next submit.
    /// </summary>
    protected async Task<bool> SubmitMIList()
    {
        await Api.PostMiActivities(MIActivityList);
        MIActivityList.Clear();
        return true;
    }
    protected void AddtoMIList(Activity activity)
    {
        MIActivityList.Add(activity);
    }
    protected void UpdateOtherInputContext()
    {
        ShowOtherAmountPaymentMsg = true;
    }

    /// <summary>
    /// Posts its two page-show activities straight away instead of queuing them. It then loads
    /// product details for the single product to fill the direct debit fields.
    /// </summary>
    protected async Task PayitPaymentOtherInputContext()
    {
        await Api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentOtherPage",
            Component = "Screen",
            Action = "Show"
        });
        await Api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentOtherPage",
            Component = "ContinueButton",
            Action = "Show"
        });


        //get dd info from dd summary
        string productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
        // The single task is awaited through WhenAll before .Result is read, so reading Result
        // does not block.
        var productDetailsTask = Api.GetProductDetails(productId).TryGetResult();
        await Task.WhenAll(productDetailsTask);
        var productDetails = productDetailsTask.Result;

        _ = productDetails.ProjectedDDAmount;
        var lastfourdigits = string.IsNullOrEmpty(PaymentCard?.NumberForDisplay) ? "" : PaymentCard?.NumberForDisplay;
        _ = ("Pay with card ending " + lastfourdigits);

        HasDirectDebit = productDetails.HasDirectDebit;
        ProjectedDDAmount = productDetails.ProjectedDDAmount;
        // The larger of the projected and actual direct debit is shown, e.g. projected 5000 and
        // actual 6200 display 6200.
        DisplayedDDAmount = Math.Max(productDetails.ProjectedDDAmount, productDetails.ActualDDAmount);
        CurrentMinimumPaymentAmount = productDetails.CurrentMinimumPaymentAmount;
        CurrentPaymentDueDate = productDetails.CurrentPaymentDueDate;
        ActualDDAmount = productDetails.ActualDDAmount;
    }

    /// <summary>
    /// Uses product details and a statement the caller has already loaded, and then builds the
    /// direct debit message from them.
    /// </summary>
    protected async Task PayitPaymentChoiceontext(ProductDetails productDetails, Statement latestStatement)
    {
        HasDirectDebit = productDetails.HasDirectDebit;
        ProjectedDDAmount = productDetails.ProjectedDDAmount;
        CurrentMinimumPaymentAmount = productDetails.CurrentMinimumPaymentAmount;
        CurrentPaymentDueDate = productDetails.CurrentPaymentDueDate;
        ActualDDAmount = productDetails.ActualDDAmount;
        await SetDDMessage(productDetails, latestStatement);
    }

    private async Task SetDDMessage(ProductDetails productDetails, Statement latestStatement)
    {
        // If this condition fails, DisplayedDDMessage keeps its previous value. The block below
        // appends to that value with no separator between the sentences.
        if (HasDirectDebit && !DirectDebitState(productDetails, latestStatement))
        {
            DisplayedDDMessage = "You are about to make an additional payment.";
        }

        DisplayedDDAmount = Math.Max(productDetails.ProjectedDDAmount, productDetails.ActualDDAmount);

        // The direct debit sentence and its DDWording activity are added only when the displayed
        // amount is above zero. For example, a direct debit of 4500 minor units adds a sentence
        // with the formatted amount and PaymentDueDate (not CurrentPaymentDueDate), and the
        // activity is posted at once.
        if (HasDirectDebit && DisplayedDDAmount > 0 && !DirectDebitState(productDetails, latestStatement))
        {
            DisplayedDDMessage = DisplayedDDMessage + "Your Direct Debit of " + CurrencyFormatter.FormatAmount(DisplayedDDAmount, Currency.GBP, "F2")
            + " will still be taken on the " + PaymentDueDate.ToString("dd/MM/yyyy");

            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentChoiceConfirmPage",
                Component = "DDWording",
                Action = "Show"
            });
            await SubmitMIList();
        }
    }

    /// <summary>
    /// Returns false when there is no statement, the balance is zero or the minimum payment is
    /// zero. After those checks, both branches return false when the next payment is covered by the
    /// direct debit, and HasDirectDebit otherwise. For example, balance 12000, minimum 2500, next
    /// payment not covered and a direct debit present give true, so SetDDMessage adds no wording.
    /// </summary>
    private bool DirectDebitState(ProductDetails productDetails, Statement latestStatement)
    {
        if (latestStatement == null)
            return false;

        if (latestStatement.Balance == 0)
            return false;

        if (productDetails.CurrentMinimumPaymentAmount == 0)
            return false;


        // if any direct payment has been made cover dd
        if (productDetails.NextPaymentPaid > 0 && productDetails.CurrentMinimumPaymentAmount > 0)
        {
            if (productDetails.NextPaymentCoveredByDirectDebit)
                return false;

            return HasDirectDebit;
        }

        // no direct payment made
        // if dd already covers a payment then false
        if (productDetails.NextPaymentCoveredByDirectDebit)
            return false;

        return HasDirectDebit;
    }

    protected void UpdateCardNumber(IEnumerable<RegisteredPaymentCard> paymentCards)
    {
        // Count() enumerates the sequence. An empty sequence stores "", and otherwise the first
        // card's digits are stored.
        if (paymentCards.Count() < 1)
        {
            CardLastFourDigits = "";
        }
        else
        {
            CardLastFourDigits = paymentCards.FirstOrDefault()?.CardDigits;
        }

    }
    protected void UpdatePaymentOtherAmountState(bool value)
    {

        NotOtherAmount = value;

    }
    protected async Task PayitPaymentChoiceConfirmContext()
    {
        // The button flag is only ever set to true here, so a value of true left by an earlier
        // call or copied in through SetWizardValues stays true.
        if (CardUnexpired && HasRegisteredCard && !HasEditedRegisteredCard)
            DisplayPayWithCardButton = true;

        // Exactly one of the three button activities is queued, with the same precedence as
        // PayWithAnotherCardText: edited card, then registered card, then debit card.
        if (HasEditedRegisteredCard)
        {
            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentChoiceConfirmPage",
                Component = "ContinueButton",
                Action = "Show"
            });
        }
        else if (HasRegisteredCard)
        {
            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentChoiceConfirmPage",
                Component = "PayWithNonRegisteredCardButton",
                Action = "Show"
            });
        }
        else
        {
            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentChoiceConfirmPage",
                Component = "PayWithDebitCardButton",
                Action = "Show"
            });
        }

        // Queued only when the card has not been edited and the DisablePayitPayment feature
        // reports that it is enabled.
        if (!HasEditedRegisteredCard && Feature.DisablePayitPayment.IsEnabled())
        {
            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentChoiceConfirmPage",
                Component = "PayWithPayitButton",
                Action = "Show"
            });
        }

        if (!HasEditedRegisteredCard)
        {
            // The registered-card activity is skipped only when all three conditions hold:
            // registration is forced, the card number is blank and the card has expired. With a
            // null PaymentCard the == true test fails, so the activity is queued.
            if (!(ForceRegisterCard && string.IsNullOrWhiteSpace(PaymentCard?.Number) && PaymentCard?.Expiry.HasExpired == true))
            {
                AddtoMIList(new Activity
                {
                    Category = "PaymentJourney",
                    Screen = "PaymentChoiceConfirmPage",
                    Component = "PayWithRegisteredCardButton",
                    Action = "Show"
                });
            }
        }
        await SubmitMIList();
    }

    /// <summary>
    /// Queues the received screen and its done button, and posts them in a single call.
    /// </summary>
    protected async Task PayitApprovedContext()
    {
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentReceived",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentReceived",
            Component = "DoneButton",
            Action = "Show"
        });
        await SubmitMIList();
    }
    /// <summary>
    /// Queues the rejected screen and its two buttons, and posts them together.
    /// </summary>
    protected async Task PayitRejectedContext()
    {
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentRejected",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentRejected",
            Component = "PayWithAnotherAccountButton",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentRejected",
            Component = "DoneButton",
            Action = "Show"
        });
        await SubmitMIList();
    }

    /// <summary>
    /// Queues the not-processed screen and its done button, and posts them together.
    /// </summary>
    protected async Task PayitNotProcessedContext()
    {
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentNotProcessed",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentNotProcessed",
            Component = "DoneButton",
            Action = "Show"
        });
        await SubmitMIList();
    }
    /// <summary>
    /// Queues the cancelled screen and its two buttons, and posts them together.
    /// </summary>
    protected async Task PayitAbortedJourneyContext()
    {
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentCancelled",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentCancelled",
            Component = "DoneButton",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentCancelled",
            Component = "MakeAPaymentButton",
            Action = "Show"
        });
        await SubmitMIList();
    }

    protected async Task PayitTechnicalErrorContext()
    {
        // When Retry already holds TechnicalError, the user is steered to a debit card, PayitRetry
        // is set and no try-again activity is recorded. Otherwise the user is asked to try again.
        if (Retry == PayitPaymentStatus.TechnicalError)
        {
            PayitRetry = true;

            PayitUIMessage = "Please pay by debit card on this occasion.";
        }
        else
        {
            PayitUIMessage = "Please try again.";

            AddtoMIList(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PayitPaymentTechnicalError",
                Component = "TryAgainButton",
                Action = "Show"
            });
        }

        // The screen and done-button activities are queued in both branches, then everything is
        // posted in one batch.
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentTechnicalError",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentTechnicalError",
            Component = "DoneButton",
            Action = "Show"
        });
        await SubmitMIList();
    }


    /// <summary>
    /// Queues the other-error screen and its close button, and posts them together.
    /// </summary>
    protected async Task PayitOtherErrorContext()
    {
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentOtherError",
            Component = "Screen",
            Action = "Show"
        });
        AddtoMIList(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PayitPaymentOtherError",
            Component = "CloseButton",
            Action = "Show"
        });
        await SubmitMIList();
    }

}
