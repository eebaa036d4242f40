/*
 * Captures the number of dependents from a fixed picker list, then opens the summary-total screen.
 * Next is enabled only while a dependents value is set and the picker is not in motion; changes to
 * both relay to NextCommandEnabled. NextCommand sets Disabled, and OnAppearingAsync clears it each
 * time the screen appears, so the screen becomes usable again after coming back to it.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityCaptureDependentsViewModel : AffordabilityViewModelBase
{
	private string _descriptionText;

	/// <summary>
	/// Has a public setter and no writer in this class; while it is true, NextCommandEnabled is
	/// false.
	/// </summary>
	private bool _inMotion;

	private bool _disabled;

	public AffordabilityCaptureDependentsViewModel(IMessengerHub messenger, ILanmerixApi api)
		: base(messenger, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		DescriptionText = GetDescriptionText("dependents", 0);
		this.ForwardChangeEvent("Dependents", "NextCommandEnabled");
		this.ForwardChangeEvent("InMotion", "NextCommandEnabled");
	}

	public override async Task OnAppearingAsync()
	{
		await base.OnAppearingAsync();
		// Clears the flag set by NextCommand, so the screen is usable again after navigating back
		// to it.
		Disabled = false;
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

	public bool InMotion
	{
		get
		{
			return _inMotion;
		}
		set
		{
			SetProperty(ref _inMotion, value, "InMotion");
			OnPropertyChanged("InMotion");
		}
	}

	public bool Disabled
	{
		get
		{
			return _disabled;
		}
		set
		{
			SetProperty(ref _disabled, value, "Disabled");
			OnPropertyChanged("Disabled");
		}
	}

	/// <summary>
	/// The values are strings, so five or more dependents are captured as "5+" rather than a
	/// number; a new list is built on every read.
	/// </summary>
	public List<string> DependentsPickerData => new List<string> { "0", "1", "2", "3", "4", "5+" };

	public bool NextCommandEnabled
	{
		get
		{
			// Example: Dependents "2" with InMotion false gives true; a null or empty Dependents
			// gives false whatever InMotion is.
			if (!string.IsNullOrEmpty(Dependents))
			{
				return !InMotion;
			}
			return false;
		}
	}

	/// <summary>
	/// Disabled is set on a thread-pool thread via Task.Run, concurrently with the navigation and
	/// tracking calls.
	/// </summary>
	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Task.Run(() => Disabled = true), Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilitySummaryTotalViewModel>(delegate(AffordabilitySummaryTotalViewModel x)
	{
		x.CopyProperties(this, ReturnPage.None);
	})), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityCaptureDependentsNextButton")), PostMiActivity("AffordabilityCaptureDependents", "NextButton", "Click")));

	public ICommand BackCommand => new LockingAsyncCommand((object _) => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CLIAffordabilityCaptureDependentsBackButton")), PostMiActivity("AffordabilityCaptureDependents", "BackButton", "Click")));

	public override string AutoTrackedScreenName => "CLIAffordabilityCaptureDependents";
}
