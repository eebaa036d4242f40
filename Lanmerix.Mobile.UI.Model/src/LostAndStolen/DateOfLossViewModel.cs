/*
 * Collects and checks the date the card was lost or stolen, then opens the PIN question.
 * Validation runs inside property getters, and they write ErrorPlaceholder as a side effect, so
 * the message reflects whichever getter ran last.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class DateOfLossViewModel : LostAndStolenBaseViewModel
{
	private const int _dateInputLength = 10;

	private bool _isFocused;

	private string _errorPlaceholder;

	public override string AutoTrackedScreenName => "L&SDateOfLoss";

	public DateOfLossViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api)
		: base(messenger, platformService, api)
	{
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		// Ties the computed properties, which have no backing fields, to changes of the input and
		// of focus.
		this.ForwardChangeEvent("DateOfLossInput", "IsPristine", "HasError", "DateIsFilledIn", "NextCommandEnabled");
		this.ForwardChangeEvent("IsFocused", "HasError");
	}

	public string TitleText => base.LossType switch
	{
		LostAndStolenLossType.Lost => "When did you lose your card?", 
		LostAndStolenLossType.Stolen => "When was your card stolen?", 
		_ => string.Empty, 
	};

	public bool IsPristine => string.IsNullOrEmpty(DateOfLossInput);

	public bool HasError
	{
		get
		{
			DateTimeOffset date;
			// An error shows only once ten characters are typed or the field is unfocused. For
			// example, "12/0" typed while focused gives no error.
			return (DateIsFilledIn || !IsFocused) && (!TryGetDate(DateOfLossInput, out date) || !IsValidDate(date));
		}
	}

	public bool IsValid => !IsPristine && !HasError;

	public bool IsFocused
	{
		get
		{
			return _isFocused;
		}
		set
		{
			SetProperty(ref _isFocused, value, "IsFocused");
		}
	}

	public string ErrorPlaceholder
	{
		get
		{
			return _errorPlaceholder;
		}
		set
		{
			SetProperty(ref _errorPlaceholder, value, "ErrorPlaceholder");
		}
	}

	public bool NextCommandEnabled => DateIsFilledIn && IsValid;

	public ICommand NextCommand => new LockingAsyncCommand((object _) => Task.WhenAll(PostMIActivityAsync(NextButtonName, "click"), Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<PINCompromisedViewModel>(delegate(PINCompromisedViewModel x)
	{
		x.SetModel(this);
	}))));

	public bool DateIsFilledIn
	{
		get
		{
			// Reading this getter wipes any message left by an earlier check. A null input counts
			// as not filled.
			ErrorPlaceholder = string.Empty;
			return DateOfLossInput?.Length == _dateInputLength;
		}
	}

	private bool TryGetDate(string input, out DateTimeOffset date)
	{
		bool parsed = DateTimeOffset.TryParseExact(input, DateFormat, new CultureInfo("en-GB"), DateTimeStyles.None, out date);
		ErrorPlaceholder = (parsed ? string.Empty : "Invalid date");
		return parsed;
	}

	private bool IsValidDate(DateTimeOffset dt)
	{
		// Dates compare by calendar day. Today (UTC) passes, tomorrow fails, and any day before
		// the card's issue day is rejected.
		if (dt.Date > DateTime.UtcNow.Date)
		{
			ErrorPlaceholder = "The date cannot be in the future.";
			return false;
		}
		if (dt.Date < DateOfIssue.Date)
		{
			ErrorPlaceholder = "Your card was issued after this date.";
			return false;
		}
		ErrorPlaceholder = string.Empty;
		return true;
	}
}
