/*
 * Shows an expired payment request, marks it as viewed when the screen appears, and lets the user
 * go back, return to the list, log out or report the request as not recognised. SetRequest must
 * run before the page appears, because OnAppearingAsync passes the stored request to
 * RecordStepUpAsViewed. The journey type decides both whether a back button shows and how the list
 * is returned to. Both back routes first broadcast RefreshStepUpRequestsMessage so the list
 * reloads.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class PaymentRequestTimedOutViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;
    readonly IECommerceService eCommerceService;
    StepUpRequest stepUpRequest;
    bool hasBackButton;
    public override string AutoTrackedScreenName => "PaymentRequestTimedOut";

    public PaymentRequestTimedOutViewModel(IMessengerHub messenger, ILanmerixApi api, IECommerceService eCommerceService)
        : base(messenger)
    {
        this.api = api;
        this.eCommerceService = eCommerceService;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMiActivityAsync("Screen", "Show");
        // Runs after the show activity is posted, using the request stored by SetRequest.
        await eCommerceService.RecordStepUpAsViewed(stepUpRequest);
    }

    public void SetRequest(StepUpRequest request)
    {
        stepUpRequest = request;
        // The journey is read once here, so HasBackButton does not follow later journey changes.
        HasBackButton = eCommerceService.CurrentJourney is StepUpJourneyType.InApp;        
    }

    public StepUpRequest StepUpRequest => stepUpRequest;

    public bool HasBackButton
    {
        get => hasBackButton;
        set => SetProperty(ref hasBackButton, value);
    }

    public ICommand LogOutCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("LogOutButton"),
            Messenger.BroadcastAsync(new LogoutMessage())));

    public ICommand BackToPaymentRequestsCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshStepUpRequestsMessage()),
            PostMiActivityAsync("BackToPaymentRequestsButton"));

        // NotInApp reopens the list with all history cleared, and any other journey just pops this
        // page.
        if (eCommerceService.CurrentJourney is StepUpJourneyType.NotInApp)
        {
            //Clear Payment flow stack
            var message = OpenViewMessage.For<ListPaymentRequestsViewModel>();
            message.HistoryAction = HistoryAction.ClearAll;    
            await Messenger.BroadcastAsync(message);
        }
        else
        {
            await Messenger.BroadcastAsync(new PopViewMessage());
        }
    });

    public ICommand DontRecognisePaymentRequestCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("DontRecognisePaymentRequestButton"),
            Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ReportFraudViewModel>())));

    public ICommand BackCommand => new LockingAsyncCommand(async _ =>
    {
        // The refresh broadcast and the activity post finish before the pop, so the list is told
        // to reload before it is shown again.
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshStepUpRequestsMessage()),
            PostMiActivityAsync("BackButton"));

        await Messenger.BroadcastAsync(new PopViewMessage());
    });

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
