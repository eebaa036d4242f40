/*
 * Backs the food step of the affordability breakdown, which leads on to clothing and then to
 * essentials. InitAsync sets the description and registers the food amount for tracking, and Next
 * is enabled once that amount has a value. Next checks the amount, opens the clothing step unless
 * returning to the calling page, and logs the tap. Back pops the view and logs that tap.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownFoodViewModel : AffordabilityViewModelBase
{
    private string _descriptionText;

    public AffordabilityBreakdownFoodViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        DescriptionText = GetDescriptionText("breakdown_food");
        this.ForwardChangeEvent(nameof(MonthlyOutgoingTotal), nameof(NextCommandEnabled));
        TrackProperty(nameof(BreakDownMonthlyFood), BreakDownMonthlyFood);
    }

    public string DescriptionText
    {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    public bool NextCommandEnabled
    {
        get => BreakDownMonthlyFood.HasValue;
    }

    /// <summary>
    /// Every argument's task is created before WhenAll awaits them, so all four run at once. If any
    /// of them fails, the command's task faults after all have finished.
    /// </summary>
    public ICommand NextCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        CheckTrackedAmountProperty(BreakDownMonthlyFood),
        NavigateNext(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownFoodNextButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownFood",
            Component = "NextButton",
            Action = "Click"
        })
    ));

    private Task NavigateNext()
    {
        if (ReturningToCallingPage())
            return Task.FromResult(true);

        // The lambda gives the clothing view this view's values through CopyProperties, with
        // ReturnPage.None.
        return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownClothingViewModel>
        (x => x.CopyProperties(this, ReturnPage.None)));
    }

    /// <summary>
    /// Back neither checks the amount nor consults ReturningToCallingPage, and it always pops the
    /// current view.
    /// </summary>
    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityFoodBackButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityBreakdownFood",
            Component = "BackButton",
            Action = "Click"
        })
    ));
    
    public override string AutoTrackedScreenName => "AffordabilityBreakdownFood";
}
