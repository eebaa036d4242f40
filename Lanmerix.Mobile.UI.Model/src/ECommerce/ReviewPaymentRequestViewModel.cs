/*
 * Shows one payment request's merchant, card number, amount and time, and lets the user approve or
 * decline it. SetRequest must be called before any command runs, since ApproveCommand and
 * DeclineCommand read the stored request. Both actions check expiry again at tap time: an expired
 * request queues the timed-out screen. Otherwise the approve or decline screen is opened only
 * through the callback handed to VerifyPasscodeViewModel.Verify. On InApp journeys the opened
 * screen clears two history pages.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class ReviewPaymentRequestViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;
    readonly IECommerceService eCommerceService;
    StepUpRequest stepUpRequest;

    string displayAmount;
    string displayDate;
    string displayMerchant;
    string displayCardNumber;
    bool hasBackButton;

    public override string AutoTrackedScreenName => "ReviewPaymentRequest";

    public ReviewPaymentRequestViewModel(IMessengerHub messenger, ILanmerixApi api, IECommerceService eCommerceService)
        : base(messenger)
    {
        this.api = api;
        this.eCommerceService = eCommerceService;
    }

    public void SetRequest(StepUpRequest request)
    {
        stepUpRequest = request;

        DisplayMerchant = request.MerchantName;
        DisplayCardNumber = request.CardNumber;
        // The amount uses the request's currency code and exponent, and the date is formatted
        // against the UTC time once, so it does not change while the page is open.
        DisplayAmount = IsoCurrencyFormatter.Format(request.Amount, request.CurrencyCode, request.CurrencyExponent);
        DisplayDate = TimeFormatter.Format(request.RequestTimeStamp, DateTime.UtcNow);
        // Read once at SetRequest time, and any journey other than InApp hides the back button.
        HasBackButton = eCommerceService.CurrentJourney == StepUpJourneyType.InApp;
    }

    public string DisplayAmount
    {
        get => displayAmount;
        set => SetProperty(ref displayAmount, value);
    }

    public string DisplayDate
    {
        get => displayDate;
        set => SetProperty(ref displayDate, value);
    }

    public string DisplayMerchant
    {
        get => displayMerchant;
        set => SetProperty(ref displayMerchant, value);
    }

    public string DisplayCardNumber
    {
        get => displayCardNumber;
        set => SetProperty(ref displayCardNumber, value);
    }

    public bool HasBackButton
    {
        get => hasBackButton;
        set => SetProperty(ref hasBackButton, value);
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMiActivityAsync("Screen", "Show");
    }

    public ICommand ApproveCommand => new LockingAsyncCommand(async _ =>
    {
        // The request may have expired since the list was shown, so expiry is checked again here.
        if (stepUpRequest.HasExpired)
        {
            await Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PaymentRequestTimedOutViewModel>(x => x.SetRequest(stepUpRequest))),
                PostMiActivityAsync("ApproveButton")
            );
        }
        else
        {
            // The message is built up front but sent only by the Verify callback, so the approve
            // screen is not opened directly from this tap.
            var message = OpenViewMessage
                .For<ApprovePaymentRequestViewModel>(x => x.SetRequest(stepUpRequest));
                
            if (eCommerceService.CurrentJourney == StepUpJourneyType.InApp)
            {
                // Clear timed out detail view and Verification passcode or biometrics view
                message.HistoryAction = new HistoryAction.ClearNPagesHistoryAction(2);
            } 

            // Verify and the activity post start together, and neither waits for the other.
            await Task.WhenAll(
                VerifyPasscodeViewModel.Verify(
                    "ECommerce",
                    Messenger, 
                    () => Messenger.BroadcastAsync(message)),
                PostMiActivityAsync("ApproveButton")
            );
        }
    });

    public ICommand DeclineCommand => new LockingAsyncCommand(async _ =>
    {
        if (stepUpRequest.HasExpired)
        {
            await Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PaymentRequestTimedOutViewModel>(x => x.SetRequest(stepUpRequest))),
                PostMiActivityAsync("DeclineButton")
            );
        }
        else
        {
            var message = OpenViewMessage
                .For<DeclinePaymentRequestViewModel>(x => x.SetRequest(stepUpRequest));

            // As in ApproveCommand, only InApp journeys change history, and other journeys leave
            // HistoryAction as OpenViewMessage.For set it.
            if (eCommerceService.CurrentJourney == StepUpJourneyType.InApp)
            {
                message.HistoryAction = new HistoryAction.ClearNPagesHistoryAction(2);
            } 

            await Task.WhenAll(
                VerifyPasscodeViewModel.Verify(
                    "ECommerce",
                    Messenger,
                    () => Messenger.BroadcastAsync(message)),
                PostMiActivityAsync("DeclineButton")
            );
        }
    });

    /// <summary>
    /// Unlike the timed-out screen's back command, this one broadcasts no refresh message; the pop
    /// and the activity post run at the same time.
    /// </summary>
    public ICommand BackCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("BackButton"),
            Messenger.BroadcastAsync(new PopViewMessage())));

    Task PostMiActivityAsync(string component, string action = "click", string description = "") =>
        api.PostMiActivity(
            new Activity
            {
                Category = "ECommerce",
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = description
            });
}
