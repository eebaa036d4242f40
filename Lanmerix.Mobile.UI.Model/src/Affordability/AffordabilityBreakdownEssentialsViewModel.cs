/*
 * Backs the other-essentials step of the affordability breakdown, which is reached from the
 * clothing step and leads to the summary. After base initialisation it sets the description and
 * passes the current essentials amount to TrackProperty. Next checks that amount, opens the
 * summary unless returning to the calling page, and logs the tap to both the messenger and the
 * API. Back pops the view without any check.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownEssentialsViewModel : AffordabilityViewModelBase
{
    private string _descriptionText;

    public AffordabilityBreakdownEssentialsViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override async Task InitAsync()
    {
        // This is awaited first, so the amount passed to TrackProperty below is the one present
        // after base setup finishes.
        await base.InitAsync();
        DescriptionText = GetDescriptionText("breakdown_other_essentials");
        this.ForwardChangeEvent(nameof(MonthlyOutgoingTotal), nameof(NextCommandEnabled));
        TrackProperty(nameof(BreakDownMonthlyEssentials), BreakDownMonthlyEssentials);
    }

    public string DescriptionText
    {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    public bool NextCommandEnabled
    {
        // This is true for any entered value, zero included, and false only while the amount is
        // null.
        get => BreakDownMonthlyEssentials.HasValue;
    }

    public ICommand NextCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        CheckTrackedAmountProperty(BreakDownMonthlyEssentials),
        NavigateNext(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownEssentialsNextButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownEssentials",
            Component = "NextButton",
            Action = "Click"
        })
    ));

    private Task NavigateNext()
    {
        if (ReturningToCallingPage())
            return Task.FromResult(true);

        // CopyProperties hands this view's values to the summary view and passes ReturnPage.None.
        return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownSummaryViewModel>
        (x => x.CopyProperties(this, ReturnPage.None)));
    }
    
    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityEssentialsBackButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownEssentials",
            Component = "BackButton",
            Action = "Click"
        })
    ));
    
    public override string AutoTrackedScreenName => "AffordabilityBreakdownEssentials";
}
