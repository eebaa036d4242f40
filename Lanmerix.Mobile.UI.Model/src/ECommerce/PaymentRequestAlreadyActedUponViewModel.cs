/*
 * Shows that a payment request has already been handled and offers three ways on: log out, return
 * to the payment request list, or report the request as not recognised. Each action posts an
 * ECommerce activity for this screen alongside its navigation message.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class PaymentRequestAlreadyActedUponViewModel : PageViewModelBase
{
    StepUpRequest stepUpRequest;

    public override string AutoTrackedScreenName => "PaymentRequestAlreadyActedUpon";

    ILanmerixApi Api { get; }

    IECommerceService ECommerceService { get; }

    public PaymentRequestAlreadyActedUponViewModel(IMessengerHub messenger, ILanmerixApi api, IECommerceService eCommerceService)
        : base(messenger)
    {
        Api = api;
        ECommerceService = eCommerceService;
    }

    public void SetRequest(StepUpRequest request)
    {
        stepUpRequest = request;
    }

    public ICommand LogOutCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("LogOutButton"),
            Messenger.BroadcastAsync(new LogoutMessage())));

    public ICommand BackToPaymentRequestsCommand => new LockingAsyncCommand(async _ =>
    {
        // The refresh message and the activity post are awaited before the list view is opened, so
        // the list is told to reload before navigation starts.
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshStepUpRequestsMessage()),
            PostMiActivityAsync("BackToPaymentRequestsButton"));

        var message = OpenViewMessage.For<ListPaymentRequestsViewModel>();
        // A NotInApp journey clears the whole history, and every other journey, InApp included,
        // clears three pages instead.
        message.HistoryAction = ECommerceService.CurrentJourney switch
        {
            StepUpJourneyType.NotInApp => HistoryAction.ClearAll,
            _ => new HistoryAction.ClearNPagesHistoryAction(3)
        };
        await Messenger.BroadcastAsync(message);
    });

    /// <summary>
    /// The fraud screen is opened with ForQueue rather than For, while the activity is posted at
    /// the same time.
    /// </summary>
    public ICommand DontRecognisePaymentRequestCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("DontRecognisePaymentRequestButton"),
            Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ReportFraudViewModel>())));

    Task PostMiActivityAsync(string component, string action = "click", string description = "") =>
        Api.PostMiActivity(
            new Activity
            {
                Category = "ECommerce",
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = description
            });

    /// <summary>
    /// The show event is posted only after the base appearing logic completes.
    /// </summary>
    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMiActivityAsync("Screen", "Show");
    }
}
