/*
 * Captures the monthly rent or mortgage amount and routes Next to one of four outcomes. A positive
 * amount while ReturningToCallingPage is true ends without opening a view. An amount of exactly 0
 * opens the zero-rent-reason screen. Any other case lets the AffordabilityDividedBreakdown feature
 * decide between the breakdown-total choice and the single total figure. Initialisation matches
 * the income step: NextCommandEnabled follows MonthlyRentOrMortgage, and the entry amount is
 * tracked.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityCaptureRentMortgageViewModel : AffordabilityViewModelBase
{
	private string _descriptionText;

	public AffordabilityCaptureRentMortgageViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		this.ForwardChangeEvent("MonthlyRentOrMortgage", "NextCommandEnabled");
		TrackProperty("MonthlyRentOrMortgage", MonthlyRentOrMortgage);
		DescriptionText = GetDescriptionText("rent_mortgage", 0);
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

	public bool MonthlyRentOrMortgageIsPristine => !MonthlyRentOrMortgage.HasValue;

	public bool NextCommandEnabled => MonthlyRentOrMortgage.HasValue;

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(CheckTrackedAmountProperty(MonthlyRentOrMortgage), NavigateNext(), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureRentMortgageNextButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityCaptureRentMortgage",
		Component = "NextButton",
		Action = "Click"
	})));

	/// <summary>
	/// Example: 900 while returning yields a completed task, and 900 in the forward flow reaches
	/// the feature check. An amount of 0 always asks for a reason, even when returning, because
	/// short-circuit evaluation calls ReturningToCallingPage only for positive amounts.
	/// </summary>
	private Task NavigateNext()
	{
		int? monthlyRentOrMortgage = MonthlyRentOrMortgage;
		int num = 0;
		// GetValueOrDefault turns null into 0, so the HasValue test is what keeps null from
		// counting as 0; a negative amount also skips this branch.
		if (monthlyRentOrMortgage.GetValueOrDefault() > num && monthlyRentOrMortgage.HasValue && ReturningToCallingPage())
		{
			return Task.FromResult(true);
		}
		monthlyRentOrMortgage = MonthlyRentOrMortgage;
		num = 0;
		// Null fails HasValue here, so a missing amount, which NextCommandEnabled already blocks,
		// falls through to the feature check.
		if (monthlyRentOrMortgage.GetValueOrDefault() == num && monthlyRentOrMortgage.HasValue)
		{
			return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityZeroRentReasonViewModel>(delegate(AffordabilityZeroRentReasonViewModel x)
			{
				x.CopyProperties(this, ReturnPage.None);
			}));
		}
		// With the feature on, the user next chooses between a total and a breakdown; with it off,
		// they go straight to entering a total figure.
		if (FeatureExtension.IsEnabled(Feature.AffordabilityDividedBreakdown))
		{
			return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownTotalViewModel>(delegate(AffordabilityBreakdownTotalViewModel x)
			{
				x.CopyProperties(this, ReturnPage.None);
			}));
		}
		return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureTotalFigureViewModel>(delegate(AffordabilityCaptureTotalFigureViewModel x)
		{
			x.CopyProperties(this, ReturnPage.None);
		}));
	}

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureRentMortgageBackButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityCaptureRentMortgage",
		Component = "BackButton",
		Action = "Click"
	})));

	public override string AutoTrackedScreenName => "AffordabilityCaptureRentMortgage";
}
