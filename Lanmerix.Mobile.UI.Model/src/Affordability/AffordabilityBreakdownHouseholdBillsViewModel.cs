/*
 * Drives the household-bills step of the affordability breakdown. It loads description copy and
 * enables Next once a household-bills amount exists. On Next it checks the tracked amount and
 * moves on to the transport step, unless ReturningToCallingPage is true. Navigation, the analytics
 * event and the activity post all start together through Task.WhenAll, so none of them waits for
 * another.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownHouseholdBillsViewModel : AffordabilityViewModelBase
{
	private string _descriptionText;

	public AffordabilityBreakdownHouseholdBillsViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		DescriptionText = GetDescriptionText("breakdown_bills", 0);
		// NextCommandEnabled is computed and has no backing field, so bindings learn of a change
		// only through this relay from MonthlyOutgoingTotal.
		this.ForwardChangeEvent("MonthlyOutgoingTotal", "NextCommandEnabled");
		// Captures the amount as it stands on entry under this name; NextCommand later passes the
		// current amount to CheckTrackedAmountProperty.
		TrackProperty("BreakDownMonthlyHouseholdBills", BreakDownMonthlyHouseholdBills);
	}

	public string DescriptionText
	{
		get
		{
			return _descriptionText;
		}
		private set
		{
			SetProperty(ref _descriptionText, value, "DescriptionText");
		}
	}

	/// <summary>
	/// Any value enables Next, including 0; only null keeps it disabled.
	/// </summary>
	public bool NextCommandEnabled => BreakDownMonthlyHouseholdBills.HasValue;

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(CheckTrackedAmountProperty(BreakDownMonthlyHouseholdBills), NavigateNext(), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownHouseholdBillsNextButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownHouseholdBills",
		Component = "NextButton",
		Action = "Click"
	})));

	private Task NavigateNext()
	{
		if (ReturningToCallingPage())
		{
			// When returning, no view is opened; a completed task still lets the Task.WhenAll in
			// NextCommand finish and the tracking calls run.
			return Task.FromResult(true);
		}
		return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownTransportViewModel>(delegate(AffordabilityBreakdownTransportViewModel x)
		{
			x.CopyProperties(this, ReturnPage.None);
		}));
	}

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownHouseholdBillsBackButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownHouseholdBills",
		Component = "BackButton",
		Action = "Click"
	})));

	public override string AutoTrackedScreenName => "AffordabilityBreakdownHouseholdBills";
}
