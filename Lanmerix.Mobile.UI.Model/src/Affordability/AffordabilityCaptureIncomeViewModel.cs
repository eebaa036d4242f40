/*
 * Captures monthly income and, on Next, opens the rent-or-mortgage choice screen unless
 * ReturningToCallingPage is true. InitAsync relays MonthlyIncome changes to NextCommandEnabled,
 * captures the entry amount for CheckTrackedAmountProperty, and then loads the description. Next
 * runs the amount check, the navigation, an analytics event and an activity post together.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityCaptureIncomeViewModel : AffordabilityViewModelBase
{
	private string _descriptionText;

	public AffordabilityCaptureIncomeViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		this.ForwardChangeEvent("MonthlyIncome", "NextCommandEnabled");
		TrackProperty("MonthlyIncome", MonthlyIncome);
		DescriptionText = GetDescriptionText("income", 0);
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
	/// True until any amount is entered, including 0; it is always the inverse of
	/// NextCommandEnabled.
	/// </summary>
	public bool MonthlyIncomeIsPristine => !MonthlyIncome.HasValue;

	public bool NextCommandEnabled => MonthlyIncome.HasValue;

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(CheckTrackedAmountProperty(MonthlyIncome), NavigateNext(), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureIncomeNextButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityCaptureIncome",
		Component = "NextButton",
		Action = "Click"
	})));

	private Task NavigateNext()
	{
		// The same return check as the other steps, written in inverted form: the rent choice
		// opens only when not returning; otherwise a completed task lets Task.WhenAll finish.
		if (!ReturningToCallingPage())
		{
			return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityRentMortgageChoiceViewModel>(delegate(AffordabilityRentMortgageChoiceViewModel x)
			{
				x.CopyProperties(this, ReturnPage.None);
			}));
		}
		return Task.FromResult(true);
	}

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureIncomeBackButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityCaptureIncome",
		Component = "BackButton",
		Action = "Click"
	})));

	public override string AutoTrackedScreenName => "AffordabilityCaptureIncome";
}
