/*
 * Shared base for the lost and stolen card screens. It holds the report state each screen fills
 * in, and SetModel copies that state from one screen's model to the next. It also exposes commands
 * for closing, going back, calling and opening call charges, and each command posts an analytics
 * activity alongside its action through Task.WhenAll. RouteToCall posts the chosen Outcome to the
 * API until a post succeeds, then opens the dialer, hiding the back button meanwhile.
 * ReportLostAndStolen posts a report and keeps the returned transactions, which decide
 * ShouldShowRecentTransactionsPage.
 */
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class LostAndStolenBaseViewModel : PageViewModelBase
{
    #region Properties

    /// <summary>
    /// These are display text only; the call commands dial CallLanmerixUri and
    /// CallLanmerixFromAbroadUri, which come from build constants.
    /// </summary>
    public string CallLanmerixNumber => "0800 000 0000";

    public string CallLanmerixFromAbroadNumber => "+44 000 000 0000.";

    protected const string DateFormat = "dd/MM/yyyy";
    protected ILanmerixApi Api { get; set; }
    protected IPlatformService PlatformService { get; set; }
    protected readonly string CallLanmerixUri = BuildData.Instance.Constants.LostAndStolenNumber;
    protected readonly string CallLanmerixFromAbroadUri = BuildData.Instance.Constants.OutOfHoursCallCentreNumber;
    protected const string NextButtonName = "Next";

    /// <summary>
    /// Set from the API's success flag in RouteToCall. Once it is true, later calls on this
    /// instance skip the post and only dial.
    /// </summary>
    private bool outcomePosted = false;

    /// <summary>
    /// The outcome of the lost and stolen card report
    /// </summary>
    public LostAndStolenOutcome Outcome { get; set; }

    private LostAndStolenLossType _lossType;
    /// <summary>
    /// The loss type of the lost and stolen card report
    /// </summary>
    public LostAndStolenLossType LossType
    {
        get => _lossType;
        set => this.SetEnumProperty(ref _lossType, value);
    }

    /// <summary>
    /// NotReceived gets a space; any other value is its enum name in lower case, so NotApplicable
    /// gives "notapplicable".
    /// </summary>
    public string FormattedLossType => LossType == LostAndStolenLossType.NotReceived ? "not received" : LossType.ToString().ToLower();

    private bool _pinCompromised;
    public bool PinCompromised
    {
        get => _pinCompromised;
        set => this.SetProperty(ref _pinCompromised, value);
    }

    private string _cardDigits;
    public string CardDigits
    {
        get => _cardDigits;
        set => this.SetProperty(ref _cardDigits, value);
    }

    private DateTime _cardExpectedDate;
    public DateTime CardExpectedDate
    {
        get => _cardExpectedDate;
        protected set => this.SetProperty(ref _cardExpectedDate, value);
    }

    private DateTime _dateOfIssue;
    public DateTime DateOfIssue
    {
        get => _dateOfIssue;
        set => this.SetProperty(ref _dateOfIssue, value);
    }

    private string _formattedAddress;
    public string FormattedAddress
    {
        get => _formattedAddress;
        protected set => this.SetProperty(ref _formattedAddress, value);
    }

    public DateTimeOffset DateOfLoss
    {
        get
        {
            #region DateOfLoss

            // The parse result is ignored, so on empty, null or malformed text parsedDate keeps
            // its default, DateTimeOffset.MinValue. Input must be day, month and four-digit year
            // separated by slashes, and it is read as midnight UTC.
            DateTimeOffset.TryParseExact(
                DateOfLossInput,
                DateFormat,
                CultureInfo.InvariantCulture.DateTimeFormat,
                DateTimeStyles.AssumeUniversal,
                out var parsedDate);

            return parsedDate;

            #endregion DateOfLoss
        }
        // Writing MinValue clears the input, so an unparsed value round-trips to empty text rather
        // than a MinValue date string.
        set => DateOfLossInput = value == DateTimeOffset.MinValue ? string.Empty : value.ToString(DateFormat, CultureInfo.InvariantCulture);
    }

    private string _dateOfLossInput;
    public string DateOfLossInput
    {
        get => _dateOfLossInput;
        set => this.SetProperty(ref _dateOfLossInput, value);
    }

    private IEnumerable<Transaction> _recentTransactions;
    public IEnumerable<Transaction> RecentTransactions
    {
        get => _recentTransactions;
        set => this.SetProperty(ref _recentTransactions, value);
    }

    private bool _transactionsRetrieved;
    public bool TransactionsRetrieved
    {
        get => _transactionsRetrieved;
        set => this.SetProperty(ref _transactionsRetrieved, value);
    }

    private bool _showBackButton;
    public bool ShowBackButton
    {
        get => _showBackButton;
        set => this.SetProperty(ref _showBackButton, value);
    }

    #endregion Properties

    /// <summary>
    /// True only if the last report retrieved transactions and returned at least one item; a
    /// retrieved but empty list gives false.
    /// </summary>
    protected bool ShouldShowRecentTransactionsPage => TransactionsRetrieved && RecentTransactions != null && RecentTransactions.Any();

    public LostAndStolenBaseViewModel(
        IMessengerHub messenger,
        IPlatformService platformService,
        ILanmerixApi api)
        : base(messenger)
    {
        Api = api;
        PlatformService = platformService;
        ShowBackButton = true;
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();

        // DateOfLoss has no field and raises no change itself; this links its notifications to
        // DateOfLossInput, the text it is parsed from.
        this.ForwardChangeEvent(nameof(DateOfLossInput), new[] { nameof(DateOfLoss) });
    }

    /// <summary>
    /// Copies the report state from the previous screen's model through the setters, so each setter
    /// raises its change event. Outcome, ShowBackButton and outcomePosted are not copied.
    /// DateOfLoss goes through its parse, so input text that does not match DateFormat arrives here
    /// as empty.
    /// </summary>
    public void SetModel(LostAndStolenBaseViewModel model)
    {
        #region Setters

        CardExpectedDate = model.CardExpectedDate;
        DateOfIssue = model.DateOfIssue;
        FormattedAddress = model.FormattedAddress;
        LossType = model.LossType;
        PinCompromised = model.PinCompromised;
        CardDigits = model.CardDigits;
        DateOfLoss = model.DateOfLoss;
        RecentTransactions = model.RecentTransactions;
        TransactionsRetrieved = model.TransactionsRetrieved;

        #endregion Setters
    }

    /// <summary>
    /// Each read of these command properties builds a new command. The analytics post and the
    /// navigation start together, and the feature flag picks which accounts screen opens.
    /// </summary>
    public ICommand CloseCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            PostMIActivityAsync("CloseButton"),
            FeatureExtension.IsEnabled(Feature.FinancialAccountScreen)
                ? Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModel>())
                : Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModelOld>()));
    });

    public ICommand BackCommand => new LockingAsyncCommand(async _ =>
    {
        // ShowBackButton is false while RouteToCall runs, so back does nothing during a call
        // request.
        if (!ShowBackButton)
        {
            return;
        }

        await Task.WhenAll(
            PostMIActivityAsync("BackButton"),
            Messenger.BroadcastAsync(new PopViewMessage()));
    });

    public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            PostMIActivityAsync("CallLanmerixButton", "click", ""),
            RouteToCall(CallLanmerixUri));
    });

    public ICommand CallLanmerixFromAbroadCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            PostMIActivityAsync("CallLanmerixFromAbroadButton", "click", ""),
            RouteToCall(CallLanmerixFromAbroadUri));
    });

    public ICommand CallChargesCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(PostMIActivityAsync("TermsAndConditionsLink", "click", ""), Messenger.BroadcastAsync(OpenViewMessage.For<TermsOfUseViewModel>(x => x.Section = "contact_details")));
    });

    protected async Task RouteToCall(string callNumber)
    {
        LostAndStolenRequest request = null;

        // Only these three outcomes build a request: BlockCard sends the chosen LossType and the
        // other two send NotApplicable. Any other Outcome leaves request null, so nothing is
        // posted but the number is still dialled.
        switch (Outcome)
        {
            case LostAndStolenOutcome.ReplacementCardReport:
                {
                    request = new LostAndStolenRequest
                    {
                        Outcome = LostAndStolenOutcome.ReplacementCardReport,
                        LossType = LostAndStolenLossType.NotApplicable
                    };
                    break;
                }
            case LostAndStolenOutcome.AccountIsBlocked:
                {
                    request = new LostAndStolenRequest
                    {
                        Outcome = LostAndStolenOutcome.AccountIsBlocked,
                        LossType = LostAndStolenLossType.NotApplicable
                    };
                    break;
                }
            case LostAndStolenOutcome.BlockCard:
                {
                    request = new LostAndStolenRequest
                    {
                        Outcome = LostAndStolenOutcome.BlockCard,
                        LossType = LossType
                    };
                    break;
                }
        }

        try
        {
            ShowBackButton = false;

            await TryRequestWithLoadingProgress(Api, async () =>
            {
                if (request != null && !outcomePosted)
                {
                    var result = await Api.PostLostAndStolen(request).TryGetResult();

                    // A failed post leaves this false, so the next call through RouteToCall
                    // retries it; the dialer opens either way.
                    outcomePosted = result.Success;
                }
                PlatformService.OpenTelephoneNumber(callNumber);
            });
        }
        finally
        {
            // Restored in finally so the back button comes back even when the request throws.
            ShowBackButton = true;
        }
    }

    protected async Task PostMIActivityAsync(string component, string action = "click", string description = "")
    {
        // Category is fixed and Screen comes from the subclass's AutoTrackedScreenName, so events
        // are grouped by the screen that sent them.
        await Api.PostMiActivity(new Activity
        {
            Category = "LostAndStolen",
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description,
        });
    }

    /// <summary>
    /// Stores the returned transactions before returning the success flag, so
    /// ShouldShowRecentTransactionsPage reflects this report whether or not it succeeded.
    /// </summary>
    protected async Task<bool> ReportLostAndStolen(LostAndStolenRequest request)
    {
        var result = await Api.PostLostAndStolen(request).TryGetResult();
        RecentTransactions = result.Transactions;
        TransactionsRetrieved = result.TransactionsRetrieved;

        return result.Success;
    }
}
