/*
 * Drives the screen that approves a step-up payment request: the caller passes the request in
 * through SetRequest, and when the page appears it logs a screen view and sends the approval
 * through the e-commerce service. The service's outcome decides what happens next. Success and
 * not-found end the loading state on this page, while an already-handled or expired request sends
 * the user to its own page. The two commands let the user log out or go back to the request list,
 * and the route back depends on the service's current journey. All analytics go through
 * PostMiActivityAsync under the ECommerce category.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class ApprovePaymentRequestViewModel : PageViewModelBase
{
    private ILanmerixApi Api { get; }
    private IECommerceService ECommerceService { get; }
    /// <summary>
    /// Written by SetRequest and read by Submit and the Expired branch, so it has to be set before
    /// the page appears; OnAppearingAsync submits it straight away.
    /// </summary>
    private StepUpRequest stepUpRequest;
    private string displayMerchant;


    public override string AutoTrackedScreenName => "ApprovePaymentRequest";

    public ApprovePaymentRequestViewModel(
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
        DisplayMerchant = request.MerchantName;
    }

    public string DisplayMerchant
    {
        get => displayMerchant;
        set => SetProperty(ref displayMerchant, value);
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        await PostMiActivityAsync("Screen", "Show", "");

        // The approval is sent as soon as the page shows, not on a button press, and Submit is
        // handed to TryRequest in both callback positions.
        await TryRequest(ECommerceService, Submit, Submit);
    }

    private async Task Submit()
    {
        var requestResult = await ECommerceService.ApproveStepUp(stepUpRequest);
        switch (requestResult)
        {
            case PostStepUpRequestOutcomeResult.Success:
                IsLoading = false;
                break;

            // Only this branch and Success clear IsLoading; the error dialog's callback pops this
            // page once it is dismissed.
            case PostStepUpRequestOutcomeResult.NotFound:
                IsLoading = false;
                ShowServerError(
                    async () => await Messenger.BroadcastAsync(new PopViewMessage()),
                    PostStepUpRequestOutcomeResult.BadRequest.ToString()
                );
                break;

            // This branch and Expired leave IsLoading true and queue another page in place of this
            // one.
            case PostStepUpRequestOutcomeResult.AlreadyActedUpon:
                await Messenger.BroadcastAsync(
                    OpenViewMessage.ForQueue<PaymentRequestAlreadyActedUponViewModel>()
                );
                break;

            case PostStepUpRequestOutcomeResult.Expired:
                await Messenger.BroadcastAsync(
                    OpenViewMessage.ForQueue<PaymentRequestTimedOutViewModel>(x => x.SetRequest(stepUpRequest))
                );
                break;
        }
    }

    public ICommand LogOutCommand => new LockingAsyncCommand(async _ =>
    {
        // Logging the click and broadcasting the logout run at the same time, and the command
        // completes when both have finished.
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

        // The refresh broadcast has already gone out. An in-app journey reopens the list with its
        // history cleared, a push journey just pops this page, and any other journey value leaves
        // navigation unchanged.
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

    private async Task PostMiActivityAsync(string component, string action = "click", string description = "") => await Api.PostMiActivity(new Activity
    {
        Category = "ECommerce",
        Screen = AutoTrackedScreenName,
        Component = component,
        Action = action,
        Description = description
    }); 
}
