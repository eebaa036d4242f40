/*
 * Drives the transport step of the affordability breakdown, following the same pattern as the
 * household-bills step. Next is enabled once BreakDownMonthlyTransport has a value. On Next it
 * checks the tracked amount and opens the food step, or opens nothing when ReturningToCallingPage
 * is true. All the work a command starts runs concurrently under Task.WhenAll.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownTransportViewModel : AffordabilityViewModelBase
{
	private string _descriptionText;

	public AffordabilityBreakdownTransportViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		DescriptionText = GetDescriptionText("breakdown_transport", 0);
		// Change notifications for MonthlyOutgoingTotal are relayed as NextCommandEnabled, the
		// computed property that bindings watch for the Next button.
		this.ForwardChangeEvent("MonthlyOutgoingTotal", "NextCommandEnabled");
		// Captures the entry value under this name; NextCommand passes the current value to
		// CheckTrackedAmountProperty.
		TrackProperty("BreakDownMonthlyTransport", BreakDownMonthlyTransport);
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
	/// A transport amount of 0 still enables Next; only null disables it.
	/// </summary>
	public bool NextCommandEnabled => BreakDownMonthlyTransport.HasValue;

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(CheckTrackedAmountProperty(BreakDownMonthlyTransport), NavigateNext(), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownTransportNextButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownTransport",
		Component = "NextButton",
		Action = "Click"
	})));

	private Task NavigateNext()
	{
		if (ReturningToCallingPage())
		{
			return Task.FromResult(true);
		}
		// The forward flow continues to the food step with ReturnPage.None.
		return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownFoodViewModel>(delegate(AffordabilityBreakdownFoodViewModel x)
		{
			x.CopyProperties(this, ReturnPage.None);
		}));
	}

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityTransportBackButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownTransport",
		Component = "BackButton",
		Action = "Click"
	})));

	public override string AutoTrackedScreenName => "AffordabilityBreakdownTransport";
}
