/*
 * Drives the screen that declines a step-up payment request. SetRequest stores the request, and on
 * appearing the page logs a screen view and sends the decline through the e-commerce service at
 * once. The outcome of that call either ends the loading state, with an error dialog for a missing
 * request, or queues the already-handled or timed-out page. Commands cover logging out, returning
 * to the request list by the current journey, and reporting an unrecognised request as fraud. Each
 * of them also posts an ECommerce analytics activity.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class DeclinePaymentRequestViewModel : PageViewModelBase
{
    private ILanmerixApi Api { get; }
    private IECommerceService ECommerceService { get; }
    /// <summary>
    /// Must be set through SetRequest before the page appears, because Submit sends it from
    /// OnAppearingAsync; the Expired branch passes it on as well.
    /// </summary>
    private StepUpRequest stepUpRequest;

    public override string AutoTrackedScreenName => "DeclinePaymentRequest";

    public DeclinePaymentRequestViewModel(
        IMessengerHub messenger,
        ILanmerixApi api,
        IECommerceService eCommerceService) : base(messenger)
    {
        Api = api;
        ECommerceService = eCommerceService;
        
        // Set the view to already be "loading", since it will be called here first
        IsLoading = true;
    }

    public void SetRequest(StepUpRequest request)
    {
        stepUpRequest = request;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        await PostMiActivityAsync("Screen", "Show", "");

        // The decline is issued on appear, with no user action, and Submit fills both callback
        // slots of TryRequest.
        await TryRequest(ECommerceService, Submit, Submit);
    }
    
    private async Task Submit()
    {
        var requestResult = await ECommerceService.DeclineStepUp(stepUpRequest);
        switch (requestResult)
        {
            case PostStepUpRequestOutcomeResult.Success:
                IsLoading = false;
                break;

            case PostStepUpRequestOutcomeResult.NotFound:
                // The dialog's callback pops this page after the user dismisses the error.
                IsLoading = false;
                ShowServerError(
                    async () => await Messenger.BroadcastAsync(new PopViewMessage()),
                    PostStepUpRequestOutcomeResult.BadRequest.ToString()
                );
                break;

            // IsLoading is left true here and in the Expired branch while the other page is
            // queued.
            case PostStepUpRequestOutcomeResult.AlreadyActedUpon:
                await Messenger.BroadcastAsync(
                    OpenViewMessage.ForQueue<PaymentRequestAlreadyActedUponViewModel>()
                );
                break;

            case PostStepUpRequestOutcomeResult.Expired:
                // The timed-out page gets a callback that hands it the current request.
                await Messenger.BroadcastAsync(
                    OpenViewMessage.ForQueue<PaymentRequestTimedOutViewModel>(x => x.SetRequest(stepUpRequest))
                );
                break;
        }
    }

    public ICommand LogOutCommand => new LockingAsyncCommand(async _ =>
    {
        // Both tasks start together, so the analytics post does not delay the logout broadcast.
        await Task.WhenAll(
            PostMiActivityAsync("LogOutButton", "click", ""),
            Messenger.BroadcastAsync(new LogoutMessage())
        );
    });

    public ICommand BackToPaymentRequestsCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshStepUpRequestsMessage()),
            PostMiActivityAsync("BackToPaymentRequestsButton", "click", "")
        );
        
        // This runs after the list refresh has been broadcast. InApp opens the list and clears all
        // history, Push pops back one page, and other values do no navigation.
        switch (ECommerceService.CurrentJourney)
        {
            case StepUpJourneyType.InApp:
                var refreshViewMessage = OpenViewMessage.For<ListPaymentRequestsViewModel>();
                refreshViewMessage.HistoryAction = HistoryAction.ClearAll;
                await Messenger.BroadcastAsync(refreshViewMessage);
                break;

            case StepUpJourneyType.Push:
                await Messenger.BroadcastAsync(new PopViewMessage());
                break;
        }
    });

    public ICommand DontRecognisePaymentRequestCommand => new LockingAsyncCommand(async _ =>
    {
        // The fraud-report page is queued at the same time as the click is logged.
        await Task.WhenAll(
            PostMiActivityAsync("DontRecognisePaymentRequestButton", "click", ""),
            Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ReportFraudViewModel>())
        );
    });

    private async Task PostMiActivityAsync(string component, string action = "click", string description = "") => await Api.PostMiActivity(new Activity
    {
        Category = "ECommerce",
        Screen = AutoTrackedScreenName,
        Component = component,
        Action = action,
        Description = description
    });
}
