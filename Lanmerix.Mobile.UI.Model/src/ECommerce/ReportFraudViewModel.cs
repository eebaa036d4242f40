/*
 * Backs the report-fraud screen: it shows two fraud team phone labels and lets the user call the
 * team, call from abroad, call the main number, open the call charges page, or go back to the
 * payment request list. Every number and the enquiry address come from
 * BuildData.Instance.Constants. Each action posts an ECommerce activity first and then acts. The
 * return to the list broadcasts RefreshStepUpRequestsMessage and trims history by journey type.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class ReportFraudViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;
    readonly IECommerceService eCommerceService;
    readonly IPlatformService platformService;

    StepUpRequest stepUpRequest;

    string teamPhoneNumber;
    string abroadPhoneNumber;
    /// <summary>
    /// Starts true, and nothing in this class changes it.
    /// </summary>
    bool hasBackButton = true;

    public override string AutoTrackedScreenName => "ReportFraud";

    public ReportFraudViewModel(IMessengerHub messenger, ILanmerixApi api, IECommerceService eCommerceService,
        IPlatformService platformService)
        : base(messenger)
    {
        this.api = api;
        this.eCommerceService = eCommerceService;
        this.platformService = platformService;

        // Runs in the constructor, so the labels are set through their property setters before the
        // view binds.
        InitialisePhoneNumbers();
    }

    void InitialisePhoneNumbers()
    {
        // The shown labels come from the label constants, while the call commands dial the
        // separate FraudScreenTeamPhoneNumber and FraudScreenAbroadPhoneNumber values.
        var constants = BuildData.Instance.Constants;
        TeamPhoneNumber = constants.FraudScreenTeamLabelPhoneNumber;
        AbroadPhoneNumber = constants.FraudScreenAbroadLabelPhoneNumber;
    }

    public override async Task OnAppearingAsync()
    {
        // Unlike the other payment screens, this one posts the show activity before the base
        // appearing logic runs.
        await PostMiActivityAsync("Screen", "Show");
        await base.OnAppearingAsync();
    }

    public string TeamPhoneNumber
    {
        get => teamPhoneNumber;
        set => SetProperty(ref teamPhoneNumber, value);
    }

    public string AbroadPhoneNumber
    {
        get => abroadPhoneNumber;
        set => SetProperty(ref abroadPhoneNumber, value);
    }

    public bool HasBackButton
    {
        get => hasBackButton;
        set => SetProperty(ref hasBackButton, value);
    }

    public ICommand CallChargeandOpeninghoursCommand => new LockingAsyncCommand(
        async _ =>
        {
            // The activity is awaited first, so the page opens only after the post completes; new
            // Uri throws if EnquiryUri is not a valid absolute URI.
            await PostMiActivityAsync("Call charges");
            await platformService.OpenUri(new Uri(BuildData.Instance.Constants.EnquiryUri));
        });

    public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivityAsync("Call Lanmerix");
        // Every call command follows the same order: post the activity, then hand the number to
        // the platform dialler.
        platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
    });

    public ICommand CallTeamNumberCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivityAsync("Call team");
        platformService.OpenTelephoneNumber(BuildData.Instance.Constants.FraudScreenTeamPhoneNumber);
    });

    public ICommand CallTeamAbroadNumberCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivityAsync("Call team from abroad");
        platformService.OpenTelephoneNumber(BuildData.Instance.Constants.FraudScreenAbroadPhoneNumber);
    });

    public ICommand BackToPaymentRequestsCommand => new LockingAsyncCommand(async _ =>
    {
        // The refresh is broadcast alongside the activity, and both finish before the list view is
        // opened.
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshStepUpRequestsMessage()),
            PostMiActivityAsync("Back to payment requests"));

        var message = OpenViewMessage.For<ListPaymentRequestsViewModel>();
        message.HistoryAction = eCommerceService.CurrentJourney switch
        {
            // Because we decided to go to the top of payment request queue, 
            // We need to remove PaymentRequestTimedOutViewModel from history stack
            StepUpJourneyType.InApp => new HistoryAction.ClearNPagesHistoryAction(2),
            // Remove all the pages as it's the start of the flow
            _ => HistoryAction.ClearAll
        };

        await Messenger.BroadcastAsync(message);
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
