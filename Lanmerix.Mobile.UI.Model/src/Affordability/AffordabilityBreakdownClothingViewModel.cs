/*
 * Backs the clothing step of the affordability breakdown, where a monthly clothing amount is
 * entered. InitAsync loads the description and records the amount's starting value, and Next is
 * enabled only while that amount has a value. Next checks the amount, opens the essentials step
 * unless returning to the calling page, and logs the tap. Back pops the view and logs that tap.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownClothingViewModel : AffordabilityViewModelBase
{
    private string _descriptionText;

    public AffordabilityBreakdownClothingViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        DescriptionText = GetDescriptionText("breakdown_clothing");
        this.ForwardChangeEvent(nameof(MonthlyOutgoingTotal), nameof(NextCommandEnabled));
        TrackProperty(nameof(BreakDownMonthlyClothing), BreakDownMonthlyClothing);
    }

    public string DescriptionText
    {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    public bool NextCommandEnabled
    {
        // This is a nullable check, so an amount of zero still enables Next and only an empty
        // amount disables it.
        get => BreakDownMonthlyClothing.HasValue;
    }

    /// <summary>
    /// Each read builds a new command. Task.WhenAll starts the check, the navigation and the
    /// logging together, so navigation does not wait for the check to finish.
    /// </summary>
    public ICommand NextCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        CheckTrackedAmountProperty(BreakDownMonthlyClothing),
        NavigateNext(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownClothingNextButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownClothing",
            Component = "NextButton",
            Action = "Click"
        })
    ));

    private Task NavigateNext()
    {
        // When returning, a completed task is handed back and no new view is opened.
        if (ReturningToCallingPage())
            return Task.FromResult(true);

        return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownEssentialsViewModel>
        (x => x.CopyProperties(this, ReturnPage.None)));
    }

    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityClothingBackButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownClothing",
            Component = "BackButton",
            Action = "Click"
        })
    ));
    
    public override string AutoTrackedScreenName => "AffordabilityBreakdownClothing";
}
