using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;



namespace Lanmerix.Mobile.UI.Model;

/// <summary>
/// Shared high level page wizard view model.
/// </summary>
public abstract class PaymentWizardViewModel : PageViewModelBase, IWizard<PaymentWizardViewModel>
{

    /// <summary>
    /// Payment wizard page state properties
    /// </summary>
    private bool hasPdp;
    private int paymentAmount;
    private int minPayLaterAmount;
    private int recommendedPaymentAmount;
    private PaymentCard paymentCard;
    private InitiatePaymentRequest extractedDeviceData;
    private bool hasEditedRegisteredCard;
    private bool hasRegisteredCard = false;
    private DateTimeOffset paymentDate;
    private DateTimeOffset paymentDueDate;
    private bool forceRegisterCard;
    private PaymentChoice paymentChoice;
    private int currentBalance;
    private int creditLimit;
    private SummaryState summaryState;
    private bool paymentProcessing;
    private DateTime paymentStartTime;
    private bool _isPaybyBankPayment;
    private bool _isNewPaymentJourney;



    /// <summary>
    /// Our shared API interface.
    /// </summary>
    protected readonly ILanmerixApi Api;
    /// <summary>
    /// Not used anywhere in this class.
    /// </summary>
    private readonly TimeSpan LOGIN_TIMEOUT = TimeSpan.FromSeconds(10);


    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="messenger">Shared messenger hub reference.</param>
    /// <param name="api">Shared API reference.</param>
    protected PaymentWizardViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        Api = api;
    }

    /// <summary>
    /// Command invoked when we're switching cards.
    /// </summary>
    public virtual ICommand SwitchCardCommand { get; protected set; }

    /// <summary>
    /// Type of journey being conducted.
    /// </summary>
    public PaymentJourney PaymentJourney { get; set; }

    #region Page State

    /// <summary>
    /// True if user has a PDP status.
    /// </summary>
    public bool HasPdp
    {
        get => hasPdp;
        set => SetProperty(ref hasPdp, value);
    }

    /// <summary>
    /// The current payment amoutn to pay to the account.
    /// </summary>
    public int PaymentAmount
    {
        get => paymentAmount;

        set
        {
            SetProperty(ref paymentAmount, value);
            // PaymentButtonText is constant, so this notification never changes the text shown. It
            // only prompts bindings to refresh.
            OnPropertyChanged(nameof(PaymentButtonText));
        }
    }

    /// <summary>
    /// In pay later this is the minimum the account will accept.
    /// </summary>
    public int MinPayLaterAmount
    {
        get => minPayLaterAmount;

        set => SetProperty(ref minPayLaterAmount, value);
    }

    /// <summary>
    /// In pay later, this is a recommended amount to pay this month.
    /// </summary>
    public int RecommendedPaymentAmount
    {
        get => recommendedPaymentAmount;

        set => SetProperty(ref recommendedPaymentAmount, value);
    }

    /// <summary>
    /// The current card to take a payment with.
    /// </summary>
    public PaymentCard PaymentCard
    {
         get => paymentCard;

        set
        {
            SetProperty(ref paymentCard, value);
            OnPropertyChanged(nameof(PaymentButtonText));
            // ShowPayWithAnotherCard and RegisteredCardDescription read PaymentCard, so they must
            // be notified whenever the card changes.
            OnPropertyChanged(nameof(ShowPayWithAnotherCard));
            OnPropertyChanged(nameof(RegisteredCardDescription));
        }
    }

    public InitiatePaymentRequest ExtractedDeviceDataDetails
    {

        get => extractedDeviceData;
        set
        {
            SetProperty(ref extractedDeviceData, value);
            // SetProperty already notifies for this property, so bindings receive a second
            // notification.
            OnPropertyChanged(nameof(ExtractedDeviceDataDetails));
        }
    }

    public bool HasEditedRegisteredCard
    {
        get => hasEditedRegisteredCard;
        set => SetProperty(ref hasEditedRegisteredCard, value);
    }

    public bool HasRegisteredCard
    {
        get => hasRegisteredCard;

        set => SetProperty(ref hasRegisteredCard, value);
    }

    /// <summary>
    /// Date of the payment being processed.
    /// </summary>
    public DateTimeOffset PaymentDate
    {
        get => paymentDate;

        set => SetProperty(ref paymentDate, value);
    }

    /// <summary>
    /// In pay later, this is the cards payment due date.
    /// </summary>
    public DateTimeOffset PaymentDueDate
    {
        get => paymentDueDate;
        set => SetProperty(ref paymentDueDate, value);
    }

    /// <summary>
    /// Set to true if we have a registered card but it's expired.
    /// </summary>
    public bool ForceRegisterCard
    {
        get => forceRegisterCard;
        set => SetProperty(ref forceRegisterCard, value);
    }

    /// <summary>
    /// How has the user interacted with the screen. 
    /// </summary>
    public PaymentChoice PaymentChoice
    {
        get => paymentChoice;

        set => SetEnumProperty(ref paymentChoice, value);
    }

    /// <summary>
    /// Users current balance
    /// </summary> 
    public int CurrentBalance
    {
        get => currentBalance;

        set => SetProperty(ref currentBalance, value);
    }

    public int CreditLimit
    {

        get => creditLimit;
        set => SetProperty(ref creditLimit, value);
    }

    public SummaryState SummaryState
    {
        get => summaryState;

        set => SetEnumProperty(ref summaryState, value);
    }

    /// <summary>
    /// Processing indicates whether user has lock down the user interface
    /// </summary>
    public bool PaymentProcessing
    {
        get => paymentProcessing;

        set => SetProperty(ref paymentProcessing, value);
    }

   
    public DateTime PaymentStartTime
    {
        get => paymentStartTime;

        set => SetProperty(ref paymentStartTime, value);
    }

    #endregion Page State

    #region Page Properties
    /// <summary>
    /// Pay Now button title.
    /// </summary>
    public string PaymentButtonText => "Continue";

    /// <summary>
    /// Should we display a 'Pay with another card' button after the card number.
    /// </summary>
    public bool ShowPayWithAnotherCard
    {
        get
        {
            if (HasRegisteredCard)
            {
                // Reads PaymentCard.Expiry whenever HasRegisteredCard is true, so a null
                // PaymentCard in that state throws.
                if (!PaymentCard.Expiry.HasExpired && !ForceRegisterCard)
                {
                    return true;
                }

            }

            return false;
        }
    }

    /// <summary>
    /// Returns registered card description if it has any
    /// </summary>
    public string RegisteredCardDescription
    {
        get
        {

            // Substring(Length - 4) throws ArgumentOutOfRangeException for card numbers shorter
            // than four characters. A 16-digit number gives its last four digits, for example
            // "...1234" gives "1234".
            if (HasRegisteredCard && !string.IsNullOrEmpty(PaymentCard.Number))
            {
                if (!PaymentCard.Expiry.HasExpired)
                {
                    return "We will take payment from the card ending "
                    + PaymentCard.Number.Substring(PaymentCard.Number.Length - 4) + " today.";
                }
                else
                {
                    var lastFourNumbers = PaymentCard.Number.Substring(PaymentCard.Number.Length - 4);
                    return "Your card ending " + lastFourNumbers + " has expired.";
                }


            }
            return string.Empty;
        }
    }
    public string PaymentChoiceTitle
    {
        get
        {
            if (PaymentJourney == PaymentJourney.PayLater)
            {
                return "Choose an amount";
            }
            else
            {
                return "Pay my Lanmerix Credit Card";
            }
        }
    }
    public string PaymentOtherTitle
    {
        get
        {
            if (PaymentJourney == PaymentJourney.PayLater)
            {
                return "Pay other amount";
            }
            else
            {
                return "Pay my Lanmerix Credit Card";
            }
        }
    }
    #endregion Page Properties

    /// <summary>
    ///  Copies values from a previous wizard step into the current.
    /// </summary>
    /// <param name="data">The steps view model to copy values from.</param>
    public void SetWizardValues(PaymentWizardViewModel data)
    {
        // Copies the step state forward. PaymentCard is assigned after PaymentAmount but before
        // HasRegisteredCard, so its derived properties are notified before HasRegisteredCard has
        // its new value.
        PaymentAmount = data.PaymentAmount;
        PaymentCard = data.PaymentCard;
        PaymentDate = data.PaymentDate;
        // Reads the private fields of data directly. This has the same effect as reading the
        // public properties.
        ForceRegisterCard = data.forceRegisterCard;
        HasRegisteredCard = data.HasRegisteredCard;
        HasPdp = data.HasPdp;
        PaymentChoice = data.PaymentChoice;
        CurrentBalance = data.CurrentBalance;
        CreditLimit = data.CreditLimit;
        SummaryState = data.SummaryState;
        PaymentJourney = data.PaymentJourney;
        MinPayLaterAmount = data.MinPayLaterAmount;
        PaymentDueDate = data.PaymentDueDate;
        RecommendedPaymentAmount = data.RecommendedPaymentAmount;
        // ExtractedDeviceDataDetails, IsPaybyBankPayment, IsNewPaymentJourney, PaymentProcessing
        // and PaymentStartTime are not copied. A new step starts with their default values.
        HasEditedRegisteredCard = data.hasEditedRegisteredCard;
    }

    /// <summary>
    /// Payment has been started but user hasn't got any registered card 
    /// </summary>
    protected Task PayWithNonRegisteredCard()
    {
        Messenger.Broadcast(OpenViewMessage.For<ConfirmSaveCardViewModel>(x =>
        {

            // An expired card that forces registration is treated as having no registered card on
            // the save-card screen.
            x.HasRegisteredCard = !ForceRegisterCard && HasRegisteredCard;
            x.Amount = PaymentAmount;
            x.HasPdp = HasPdp;

        }));

        return Task.FromResult(true);
    }

    /// <summary>
    /// Payment has been started and user has got registered card 
    /// </summary>
    protected async Task PayWithRegisteredCard()
    {
        // Stops a second tap from starting another payment while one is in flight. The finally
        // block clears the flag even if the submit throws.
        if (PaymentProcessing)
        {
            Logger.Warn("Ignoring attempt to submit payment: already processing");
            return;
        }

        try
        {
            PaymentProcessing = true;
            await SubmitRegularPayment();

        }
        finally
        {
            PaymentProcessing = false;
        }


    }


    /// <summary>
    /// Submits a regular payment request.
    /// </summary> 
    public async Task SubmitRegularPayment()
    {
        // at this point, we don't need the CSV code. It's not being sent with the initial payment request.

        var paymentParams = new PaymentParams
        {
            PaymentAmount = PaymentAmount
        };

        var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);


        // When the ThreeDSv2 feature is off, the version check is skipped and the flow falls
        // through to the plain PostPayment path.
        CheckVersionResponse version = Feature.ThreeDsecureTwo.IsEnabled()
            ? (await Api.Check3dsVersion(productId, paymentParams)).Response
            : new CheckVersionResponse { Enrolled = false };

        if (version == null)
        {
            await ShowPage<PaymentErrorViewModel>();
            return;
        }

        if (version.Enrolled)
        {
            // we're using 3ds so we can store this now.
            var startTime = DateTime.Now;

            // A method URL means device data must be collected first, so the payment continues
            // from PaymentDeviceDataViewModel. Without one, the flow goes straight to initiation
            // with MethodUrlCompletion set to "NO".
            if (!string.IsNullOrEmpty(version.MethodUrl))
            {
                //navigate to DDC page before proceeding with payment
                try
                {
                    await ShowPage<PaymentDeviceDataViewModel>(vm =>
                    {
                        vm.MethodURI = version.MethodUrl;
                        vm.MethodUriData = version.EncodedMethodData;
                        vm.ProductId = productId;
                        vm.ServerTransactionId = version.ServerTransactionId;
                        // Passes the backing field directly. Its value is the same as
                        // PaymentAmount.
                        vm.paymentAmount = paymentAmount;
                        vm.PaymentStartTime = startTime;
                        vm.IsNewPaymentJourney = IsNewPaymentJourney;
                        vm.IsPaybyBankPayment = IsPaybyBankPayment;
                        vm.SetMethodCheckSource(version.MethodUrl, version.EncodedMethodData, "threeDSMethodData");
                    });
                }
                catch
                {
                    PaymentProcessing = false;
                    await ShowPage<PaymentErrorViewModel>();
                }
            }
            else
            {
                var initPayRequest = new InitiatePaymentRequest
                {
                    ServerTransactionId = version.ServerTransactionId,
                    MethodUrlCompletion = "NO"
                };
                PaymentProcessing = false;
                await ShowPage<InitiatePaymentViewModel>(vm =>
                {
                    vm.InitiatePayment = initPayRequest;
                    vm.ProductId = productId;
                    vm.paymentAmount = paymentAmount;
                    vm.PaymentStartTime = startTime;
                    vm.IsNewPaymentJourney = IsNewPaymentJourney;
                    vm.IsPaybyBankPayment = IsPaybyBankPayment;
                });
            }


        }
        else
        {
            // standard flow without 3ds
            IApiResult<RegisteredCardPaymentResponse> result = await Api.PostPayment(productId, paymentParams);

            // Only 2xx status codes count as success. Every other code goes to the error page
            // without inspecting the body.
            if (result.StatusCode >= 200 && result.StatusCode <= 299)
            {
                RegisteredCardPaymentResponse response = result.TryGetResult();

                // An ACS URL in the response means the older 3-D Secure challenge is needed. The
                // outcome is then decided later by PaymentTDSViewModel, not here.
                if (!string.IsNullOrEmpty(response.AcsUrl))
                {
                    await ShowPage<PaymentTDSViewModel>(vm =>
                    {
                        vm.PaymentAmount = PaymentAmount;
                        vm.SwitchCardCommand = SwitchCardCommand;
                        vm.BuildStartingHtml(response.AcsUrl, response.AcsParameters);
                    });
                }
                else
                {
                    if (response.PaymentOutcome == PaymentOutcome.Authorised)
                    {
                        await ShowPage<PaymentReceivedViewModel>(vm => vm.PaymentAmount = PaymentAmount);
                    }
                    else if (response.PaymentOutcome == PaymentOutcome.Declined)
                    {
                        await ShowPage<PaymentDeclinedViewModel>(vm => vm.PaymentAmount = PaymentAmount);
                    }
                    else
                    {
                        await ShowPage<PaymentErrorViewModel>();
                    }
                }
            }
            else
            {
                await ShowPage<PaymentErrorViewModel>();

            }
        }

    }


    /// <summary>
    /// Raises user to the payment error page
    /// </summary>
    public async Task RaiseError()
    {
        await ShowPage<PaymentErrorViewModel>();
    }


    protected async Task PostMIActivityAsync(string category, string screen, string component, string action = "Click")
    {
        await Api.PostMiActivity(new Activity
        {
            Category = category,
            Screen = screen,
            Component = component,
            Action = action
        });
    }

    /// <summary>
    /// Bool property to differentiate paybyBank to other payment methods to show ISAbank data on PaymentSucess screen
    /// </summary>
    public bool IsPaybyBankPayment
    {
        get { return _isPaybyBankPayment; }
        set => SetProperty(ref _isPaybyBankPayment, value);

    }

    /// <summary>
    /// Bool property to differentiate payment in PGDH coming after PD on MVC journer
    /// </summary>
    public bool IsNewPaymentJourney
    {
        get { return _isNewPaymentJourney; }
        set => SetProperty(ref _isNewPaymentJourney, value);
    }

}


public class PDPFailedViewModel : PageViewModelBase, IFullPageDialogViewModel
{
    public PDPFailedViewModel(IMessengerHub messenger) : base(messenger)
    {
        BackCommand = new DelegateCommand(_ => messenger.Broadcast(new PopViewMessage()));

        RetryCommand = new AsyncCommand(async _ =>
        {
            // Without a Retry callback, the command does nothing and the dialog stays open.
            if (this.Retry is null)
            {
                return;
            }

            // The dialog is popped before retrying, so the retried transaction runs from the page
            // underneath.
            messenger.Broadcast(new PopViewMessage());
            await this.Retry();
        });
    }

    public ICommand BackCommand { get; }

    public ICommand RetryCommand { get; }

    public string Title => Strings.PaymentPDPFailedTitle;

    public string PrimaryMessage => Strings.PaymentPDPFailedPrimaryMessage;

    public string SecondaryMessage => Strings.PaymentPDPFailedSecondaryMessage;
    public bool HasBackButton => true;

    /// <summary>
    /// The function to call in order to retry the transaction.
    /// </summary>
    public Func<Task>? Retry { get; set; }

    public override string AutoTrackedScreenName => "PayLanmerixCardPDPFailure";
}

public class PDPSuccessViewModel : PageViewModelBase
{
    public PDPSuccessViewModel(IMessengerHub messenger) : base(messenger)
    {
        DoneCommand = new DelegateCommand(_ =>
        {
            // The feature flag decides which accounts page "Done" opens.
            if (Feature.Account2UpInApp.IsEnabled())
            {
                messenger.Broadcast(OpenViewMessage.For<Account.AccountsViewModel>());
            }
            else
            {
                messenger.Broadcast(OpenViewMessage.For<Account.AccountsViewModelOld>());
            }

        });
    }

    public ICommand DoneCommand { get; }

    public string Title => Strings.PaymentPDPTitle;

    public string PrimaryMessage => Strings.PaymentPDPSuccessPrimaryMessage;

    /// <summary>
    /// The "D" format uses the current culture's long date pattern.
    /// </summary>
    public string SecondaryMessage => string.Format(
        Strings.PaymentPDPSuccessSecondaryMessage,
        this.PaymentDate.ToString("D"));

    public int PaymentAmount { get; set; }

    public DateTimeOffset PaymentDate { get; set; }
    public override string AutoTrackedScreenName => "PayLanmerixCardPDPSuccess";
}
