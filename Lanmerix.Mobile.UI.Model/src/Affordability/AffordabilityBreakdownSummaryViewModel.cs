/*
 * Shows the total of the essential monthly outgoings and acts as a hub for the breakdown sections.
 * Each section command opens that section's screen with ReturnPage.BreakdownSummaryPage. Next
 * moves on to capturing dependents unless ReturningToCallingPage is true. Every command starts its
 * navigation, an analytics event and a PostMiActivity call at once through Task.WhenAll. State
 * passes to the opened screen only through CopyProperties, called in the OpenViewMessage
 * initialiser.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownSummaryViewModel : AffordabilityViewModelBase
{
	public AffordabilityBreakdownSummaryViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		// DescriptionText is computed, so without this relay its bound text would not refresh when
		// the formatted total changes.
		this.ForwardChangeEvent("FormattedMonthlyOutgoingTotal", "DescriptionText");
	}

	/// <summary>
	/// For a formatted total of 1,250.00 the text begins "You spend 1,250.00 on"; a null total
	/// leaves a gap, because string concatenation treats null as empty.
	/// </summary>
	public string DescriptionText => "You spend " + FormattedMonthlyOutgoingTotal + " on essential monthly outgoings. Tap a section to edit or continue.";

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(NavigateNext(), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryNextButton")), PostMiActivity("AffordabilityBreakdownSummary", "NextButton", "Click")));

	private Task NavigateNext()
	{
		// When ReturningToCallingPage is true no view is opened, and the completed task keeps
		// NextCommand's Task.WhenAll uniform.
		if (ReturningToCallingPage())
		{
			return Task.FromResult(true);
		}
		// Passes ReturnPage.None here, unlike the section commands below, which pass
		// ReturnPage.BreakdownSummaryPage.
		return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureDependentsViewModel>(delegate(AffordabilityCaptureDependentsViewModel x)
		{
			x.CopyProperties(this, ReturnPage.None);
		}));
	}

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryBackButton")), PostMiActivity("AffordabilityBreakdownSummary", "BackButton", "Click")));

	/// <summary>
	/// Section screens get ReturnPage.BreakdownSummaryPage, while the forward flow passes
	/// ReturnPage.None; each section's NavigateNext calls ReturningToCallingPage before opening its
	/// next step. Each read of these command properties builds a new LockingAsyncCommand.
	/// </summary>
	public ICommand HouseholdBillsCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownHouseholdBillsViewModel>(delegate(AffordabilityBreakdownHouseholdBillsViewModel x)
	{
		x.CopyProperties(this, ReturnPage.BreakdownSummaryPage);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryHouseholdBillsButton")), PostMiActivity("AffordabilityBreakdownSummary", "HouseholdBillsButton", "Click")));

	public ICommand TransportCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownTransportViewModel>(delegate(AffordabilityBreakdownTransportViewModel x)
	{
		x.CopyProperties(this, ReturnPage.BreakdownSummaryPage);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryTransportButton")), PostMiActivity("AffordabilityBreakdownSummary", "TransportButton", "Click")));

	public ICommand FoodCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownFoodViewModel>(delegate(AffordabilityBreakdownFoodViewModel x)
	{
		x.CopyProperties(this, ReturnPage.BreakdownSummaryPage);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryFoodButton")), PostMiActivity("AffordabilityBreakdownSummary", "FoodButton", "Click")));

	public ICommand ClothingCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownClothingViewModel>(delegate(AffordabilityBreakdownClothingViewModel x)
	{
		x.CopyProperties(this, ReturnPage.BreakdownSummaryPage);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryClothingButton")), PostMiActivity("AffordabilityBreakdownSummary", "ClothingButton", "Click")));

	public ICommand EssentialsCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownEssentialsViewModel>(delegate(AffordabilityBreakdownEssentialsViewModel x)
	{
		x.CopyProperties(this, ReturnPage.BreakdownSummaryPage);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryEssentialsButton")), PostMiActivity("AffordabilityBreakdownSummary", "EssentialsButton", "Click")));

	/// <summary>
	/// Matches the screen name the commands pass to PostMiActivity.
	/// </summary>
	public override string AutoTrackedScreenName => "AffordabilityBreakdownSummary";
}
