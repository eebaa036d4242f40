/*
 * Lists the user's step-up payment requests and sends a tapped request to either the review screen
 * or the timed-out screen, depending on whether it has expired. LoadRequests fills the list on
 * InitAsync and again whenever a RefreshStepUpRequestsMessage arrives, which the other payment
 * screens broadcast before returning here. The current journey from IECommerceService decides
 * whether a back button or a logout button is shown. Button taps and screen shows are reported
 * through PostMiActivityAsync, tagged with this screen's name.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class ListPaymentRequestsViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;
    readonly IECommerceService eCommerceService;

    PaymentRequestViewModel selectedItem;

    public override string AutoTrackedScreenName => "ReviewPaymentRequests";

    public ObservableCollectionEx<PaymentRequestViewModel> PaymentRequests { get; } = [];

    public ListPaymentRequestsViewModel(IMessengerHub messenger, ILanmerixApi api, IECommerceService eCommerceService)
        : base(messenger)
    {
        this.api = api;
        this.eCommerceService = eCommerceService;

        // The handler cannot await, so the reload runs fire-and-forget and a fault is only logged
        // through LogIfFaulted.
        Messenger.Subscribe<RefreshStepUpRequestsMessage>(_ => LoadRequests().LogIfFaulted());
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        await LoadRequests();
    }

    /// <summary>
    /// Expression-bodied, so every read builds a new command; the activity post and the
    /// PopViewMessage run at the same time under Task.WhenAll.
    /// </summary>
    public ICommand BackCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("BackButton"),
            Messenger.BroadcastAsync(new PopViewMessage())));

    public ICommand LogOutCommand => new LockingAsyncCommand(async _ =>
        await Task.WhenAll(
            PostMiActivityAsync("LogOutButton"),
            Messenger.BroadcastAsync(new LogoutMessage())));

    public PaymentRequestViewModel SelectedItem
    {
        get => selectedItem;
        set => SetProperty(ref selectedItem, value);
    }

    public ICommand SelectionChangedCommand => new LockingAsyncCommand(async req =>
    {
        // A parameter that is not a PaymentRequestViewModel yields null, and the command then does
        // nothing.
        SelectedItem = req as PaymentRequestViewModel;
        if (SelectedItem is not null)
        {
            var selectedRequest = SelectedItem.SetupRequest;

            // Expiry is checked at tap time, so a row built before its request expired still goes
            // to the timed-out screen.
            if (selectedRequest.HasExpired)
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<PaymentRequestTimedOutViewModel>(x => x.SetRequest(selectedRequest)));
            }
            else
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<ReviewPaymentRequestViewModel>(x => x.SetRequest(selectedRequest)));
            }

            // The selection is cleared once the view message has been awaited, so no row stays
            // selected on return.
            SelectedItem = null;
        }
    });

    public bool HasBackButton
    {
        get => hasBackButton;
        set => SetProperty(ref hasBackButton, value);
    }

    bool hasBackButton;

    public bool ShowLogoutButton
    {
        get => showLogoutButton;
        set => SetProperty(ref showLogoutButton, value);
    }

    bool showLogoutButton;

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMiActivityAsync("Screen", "Show");
    }

    async Task LoadRequests()
    {
        await TryRequestWithLoadingProgress(eCommerceService, async () =>
        {
            var stepUps = await eCommerceService.GetAllStepUps();

            // The new list is built before Clear, so if GetAllStepUps throws, the existing rows
            // stay in place.
            var paymentRequests = stepUps.Select(stepUp => new PaymentRequestViewModel(stepUp)).ToList();
            PaymentRequests.Clear();
            PaymentRequests.AddRange(paymentRequests);

            // For a journey that is neither InApp nor NotInApp, both flags end up false.
            HasBackButton = eCommerceService.CurrentJourney is StepUpJourneyType.InApp;
            ShowLogoutButton = eCommerceService.CurrentJourney is StepUpJourneyType.NotInApp;
        });
    }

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
