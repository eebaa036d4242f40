/*
 * Runs the screen where one monthly outgoings total is entered. Start-up links the total to the
 * Next button's enabled flag, registers it for tracking and loads the description text. Next runs
 * the amount check, the navigation, an analytics event and an activity post together, and Back
 * pops the view with the same kind of tracking.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityCaptureTotalFigureViewModel : AffordabilityViewModelBase {
    public AffordabilityCaptureTotalFigureViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        // NextCommandEnabled is computed from MonthlyOutgoingTotal, so it is named here as the
        // property to forward a change to.
        ForwardChangeEvent(nameof(MonthlyOutgoingTotal), new[] { nameof(NextCommandEnabled) });
        TrackProperty(nameof(MonthlyOutgoingTotal), MonthlyOutgoingTotal);
        DescriptionText = GetDescriptionText("total_figure");
    }

    string _descriptionText;
    public string DescriptionText {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    /// <summary>
    /// Only a null total is rejected, so an entered zero still enables Next.
    /// </summary>
    public bool NextCommandEnabled => MonthlyOutgoingTotal.HasValue;
    /// <summary>
    /// Each read builds a new command. Task.WhenAll starts all four tasks together, so navigation
    /// does not wait for the amount check to finish.
    /// </summary>
    public ICommand NextCommand => new LockingAsyncCommand(
        _ => Task.WhenAll(
            CheckTrackedAmountProperty(MonthlyOutgoingTotal),
            NavigateNext(), 
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureTotalFigureNextButton")),
            PostMiActivity("AffordabilityCaptureTotalFigure", "NextButton", "Click")
        )
    );

    Task NavigateNext() {
        // When returning to a calling page, no view is opened; the finished task still lets the
        // WhenAll in NextCommand complete.
        if (ReturningToCallingPage()) return Task.FromResult(true);
        return Messenger.BroadcastAsync(
            OpenViewMessage.For<AffordabilityCaptureDependentsViewModel>(x => x.CopyProperties(this, ReturnPage.None))
        );
    }

    public ICommand BackCommand => new LockingAsyncCommand(
        _ => Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureTotalFigureBackButton")),
            PostMiActivity("AffordabilityCaptureTotalFigure", "BackButton", "Click")
        )
    );
    
    public override string AutoTrackedScreenName => "AffordabilityCaptureTotalFigure";

}
