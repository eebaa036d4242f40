/*
 * Drives the promise-to-pay screen where the customer either picks a future payment date or is
 * sent to call the bank. InitAsync loads the product details and the promise options concurrently,
 * inside the base class's loading wrapper. From them it sets the button and picker visibility, the
 * two descriptions and the selectable date range. The chosen PromiseDate, set through the base
 * class, uses DateTimeOffset.MinValue to mean nothing has been chosen yet. ContinueCommand then
 * passes that date and the due date on to the payment choice page.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2;

public class WhatIsAPromiseViewModel : PromiseToPayViewModel
{
    #region Fields

    private int _maximumDateRange;
    private DateTimeOffset _today;

    private const string choosePromiseDateString = "ChoosePromiseDate";

    private IEnumerable<DateTimeOffset> _validDates = Array.Empty<DateTimeOffset>();
    private DateTimeOffset _minimumDate;
    private DateTimeOffset _maximumDate;

    private string _description1;

    private string _description2;

    private bool _showContinueButton;
    private bool _showCallLanmerixButton;
    private bool _showDatePicker;

    private readonly string _callLanmerixCollectionNumber = "tel:+441000000000";

    private readonly IPlatformService _platformService;
    #endregion

    #region Constructors

    public WhatIsAPromiseViewModel(
        IMessengerHub messenger,
        ILanmerixApi api,
        IPlatformService platformService)
        : base(messenger, api)
    {
        _platformService = platformService;

        // PromiseDate lives in the base class, so these calls also raise change notifications for
        // the properties that depend on it whenever it changes.
        this.ForwardChangeEvent(nameof(PromiseDate), nameof(CanContinue));
        this.ForwardChangeEvent(nameof(PromiseDate), nameof(ShowDatePicker));
        this.ForwardChangeEvent(nameof(PromiseDate), nameof(ChooseDateText));

    }

    #endregion

    #region ViewModel

    public override async Task InitAsync()
    {
        await base.InitAsync();

        await this.TryRequestWithLoadingProgress(Api, async () =>
        {
            // This is midnight of the local current date. It makes the whole-day comparisons and
            // the AddDays steps below independent of the time of day.
            _today = DateTimeOffset.Now.Date;

            string productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);

            Task<ProductDetails> detailsTask = Api.GetProductDetails(productId).TryGetResult();

            Task<PromiseToPayOptions> optionsTask = Api.GetPromiseToPayOptions(productId).TryGetResult();

            // The two requests are independent and run in parallel. Their results are read after
            // both complete.
            await Task.WhenAll(detailsTask, optionsTask);

            ProductDetails details = detailsTask.Result;
            PromiseToPayOptions options = optionsTask.Result;

            _maximumDateRange = options.MaxDays;

            CurrentPaymentDueDate = details.CurrentPaymentDueDate.Date;
            // Continuing and choosing a date are offered only when the due date is still in the
            // future or the account is pre-delinquent. Otherwise only the call button shows.
            ShowContinueButton = CurrentPaymentDueDate > _today || (details.IsPreDeliquent ?? false);
            ShowDatePicker = CurrentPaymentDueDate > _today || (details.IsPreDeliquent ?? false); ;
            ShowCallLanmerixButton = !ShowContinueButton;
            // Runs after the flags are set, because the reported component name depends on
            // ShowContinueButton.
            await SendShowActionMIActivity();

            // Shared static description
            Description1 = "If you are unable to make a payment today, you can set up a Promise to Pay. This is a commitment from you to make a payment on a date of your choice in the future.";
            Description2 = GetDescription2(details);

            // When both conditions hold, the pre-delinquent range computed second replaces this
            // one.
            if (CurrentPaymentDueDate > _today)
            {
                CalculateValidDates();
            }

            if (details.IsPreDeliquent ?? false)
            {
                CalculateValidDatesForPreDeliquent();
            }
        });
    }

    /// <summary>
    /// Ignores the due date. Dates run from tomorrow to today plus MaxDays.
    /// </summary>
    private void CalculateValidDatesForPreDeliquent()
    {
        DateTimeOffset from = _today.AddDays(1);
        DateTimeOffset to = _today.AddDays(_maximumDateRange);
        ValidDates = from.RangeTo(to);
    }

    /// <summary>
    /// Picks the second paragraph from the due date and status. Missed and over-limit-missed
    /// statuses share the missed text. A plain over-limit status gets its own text. Every other
    /// combination, including due-today or overdue accounts with other statuses, falls through to
    /// the future-payment question.
    /// </summary>
    private string GetDescription2(ProductDetails details)
    {
        CurrentPaymentDueDate = details.CurrentPaymentDueDate.Date;
        bool isMissedStatus = details.Status == SummaryState.MissedPayment || details.Status == SummaryState.OverLimitMissedPayment;
        bool isOverLimitStatus = details.Status == SummaryState.OverLimit;

        // 1. Payment due today
        if (CurrentPaymentDueDate == _today)
        {
            if (isMissedStatus) return "You have another payment that is due to reach us today. Please call us, we'll always do what we can to help.";
            if (isOverLimitStatus) return "You are overlimit and it looks like you're going to go further over your limit. Please call us, we'll always do what we can to help.";
        }

        // 2. Payment due date has passed
        if (CurrentPaymentDueDate < _today)
        {
            if (isMissedStatus) return "You have missed another payment. Please call us, we'll always do what we can to help.";
            if (isOverLimitStatus) return "You are overlimit and it looks like you're going to go further over your limit. Please call us, we'll always do what we can to help.";
        }

        // 3. For future due payment
        return "When can you make your payment?";
    }

    /// <summary>
    /// Caps the range at the due date or at MaxDays, whichever is nearer. Example: today is the
    /// 10th, the due date is the 15th and MaxDays is 30, so min(5, 30) = 5 gives the 11th to the
    /// 15th. With MaxDays 3 it would end on the 13th.
    /// </summary>
    private void CalculateValidDates()
    {
        int maxDateRange = Math.Min((CurrentPaymentDueDate - _today).Days, _maximumDateRange);
        DateTimeOffset from = _today.AddDays(1);
        DateTimeOffset to = _today.AddDays(maxDateRange);
        ValidDates = from.RangeTo(to);
    }

    /// <summary>
    /// The analytics post and the navigation run concurrently. The next page is told this is a
    /// PayLater journey.
    /// </summary>
    public ICommand ContinueCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync(choosePromiseDateString, "ContinueButton"),
        Messenger.BroadcastAsync(OpenViewMessage.For<PaymentChoiceViewModel>(x =>
        {
            x.PaymentJourney = PaymentJourney.PayLater;
            x.PaymentDate = PromiseDate;
            x.PaymentDueDate = CurrentPaymentDueDate;
        }))));

    public ICommand NeedHelpCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync(choosePromiseDateString, "NeedHelp?"),
        Messenger.BroadcastAsync(OpenViewMessage.For<PTPHelpViewModel>()))
    );

    public ICommand CallLanmerixCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync(choosePromiseDateString, "CallLanmerix"),
        OpenDialler()
    ));

    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        PostMIActivityAsync(choosePromiseDateString, "BackButton")
    ));

    /// <summary>
    /// Opening the dialler is synchronous. A completed task is returned so it can sit in
    /// Task.WhenAll next to the tracking post.
    /// </summary>
    private Task OpenDialler()
    {
        _platformService.OpenTelephoneNumber(_callLanmerixCollectionNumber);
        return Task.CompletedTask;
    }

    public IEnumerable<DateTimeOffset> ValidDates
    {
        get => _validDates;
        set => SetProperty(ref _validDates, value);
    }

    public DateTimeOffset MinimumDate
    {
        get => _minimumDate;
        set => SetProperty(ref _minimumDate, value);
    }

    public DateTimeOffset MaximumDate
    {
        get => _maximumDate;
        set => SetProperty(ref _maximumDate, value);
    }

    public string Description1
    {
        get => _description1;
        set => SetProperty(ref _description1, value);
    }

    public string Description2
    {
        get => _description2;
        set => SetProperty(ref _description2, value);
    }

    public bool ShowContinueButton
    {
        get => _showContinueButton;
        set => SetProperty(ref _showContinueButton, value);
    }

    public bool ShowCallLanmerixButton
    {
        get => _showCallLanmerixButton;
        set => SetProperty(ref _showCallLanmerixButton, value);
    }

    public bool ShowDatePicker
    {
        get => _showDatePicker;
        set => SetProperty(ref _showDatePicker, value);
    }

    /// <summary>
    /// MinValue is the sentinel for "no date chosen". CanContinue and ChooseDateText below test for
    /// it.
    /// </summary>
    public DateTimeOffset DefaultPromiseDate => DateTimeOffset.MinValue;

    public bool CanContinue => PromiseDate != DateTimeOffset.MinValue;

    public string ChooseDateText => PromiseDate == DateTimeOffset.MinValue ? "Choose date" : "Your date is";

    #endregion

    #region Tracking

    /// <summary>
    /// Reports "DatePicker" when continuing is possible, otherwise "CallLanmerix", with the action
    /// "Show".
    /// </summary>
    public async Task SendShowActionMIActivity()
    { 
        string componentName = ShowContinueButton ? "DatePicker" : "CallLanmerix";
        await PostMIActivityAsync(choosePromiseDateString, componentName, "Show"); 
    }

    #endregion
}
