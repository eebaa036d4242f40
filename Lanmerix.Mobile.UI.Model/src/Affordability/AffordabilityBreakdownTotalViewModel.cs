/*
 * Lets the user choose how to enter monthly outgoings: as one total figure, or as a breakdown that
 * starts with household bills. During InitAsync, after the base initialisation, it loads three
 * description paragraphs from the breakdown_total key at indices 0 to 2. Both choice commands copy
 * state with ReturnPage.None. Each command also sends an analytics event and posts an inline-built
 * CLI activity.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityBreakdownTotalViewModel : AffordabilityViewModelBase
{
	/// <summary>
	/// Backing fields for the three paragraphs, written only through the private setters so that
	/// SetProperty raises change notifications for the bound text.
	/// </summary>
	private string _descriptionText1;

	private string _descriptionText2;

	private string _descriptionText3;

	public AffordabilityBreakdownTotalViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		// The three lookups differ only in their index, so reordering or adding paragraphs means
		// changing these numbers.
		DescriptionText1 = GetDescriptionText("breakdown_total", 0);
		DescriptionText2 = GetDescriptionText("breakdown_total", 1);
		DescriptionText3 = GetDescriptionText("breakdown_total", 2);
	}

	public string DescriptionText1
	{
		get
		{
			return _descriptionText1;
		}
		private set
		{
			SetProperty(ref _descriptionText1, value, "DescriptionText1");
		}
	}

	public string DescriptionText2
	{
		get
		{
			return _descriptionText2;
		}
		private set
		{
			SetProperty(ref _descriptionText2, value, "DescriptionText2");
		}
	}

	public string DescriptionText3
	{
		get
		{
			return _descriptionText3;
		}
		private set
		{
			SetProperty(ref _descriptionText3, value, "DescriptionText3");
		}
	}

	/// <summary>
	/// Unlike the section screens' Next, this command makes no ReturningToCallingPage check and
	/// always opens the total-figure screen.
	/// </summary>
	public ICommand EnterATotalCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureTotalFigureViewModel>(delegate(AffordabilityCaptureTotalFigureViewModel x)
	{
		x.CopyProperties(this, ReturnPage.None);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownTotalEnterATotalButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownTotal",
		Component = "EnterATotalButton",
		Action = "Click"
	})));

	public ICommand EnterABreakdownCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownHouseholdBillsViewModel>(delegate(AffordabilityBreakdownHouseholdBillsViewModel x)
	{
		x.CopyProperties(this, ReturnPage.None);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownTotalEnterABreakdownButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownTotal",
		Component = "EnterABreakdownButton",
		Action = "Click"
	})));

	/// <summary>
	/// Back pops this view and records the tap; nothing is copied back to the previous screen.
	/// </summary>
	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownTotalBackButton")), Api.PostMiActivity(new Activity
	{
		Category = "CLI",
		Screen = "AffordabilityBreakdownTotal",
		Component = "BackButton",
		Action = "Click"
	})));
}
