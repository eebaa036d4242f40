/*
 * Drives an accounts tab page's visible state from the view model's LoadingState. Each change goes
 * to one handler that shows loading, loaded content, a connection failure or a server error,
 * fading the cards and overlays in or out to match. Entering Loading also starts a check that
 * shows the payment button if loading is still running after five seconds. Loaded fades the cards
 * in and builds the dynamic cards sub-stack after a two-second spinner on the main thread.
 * Failures there are logged and broadcast as a message. The constructor starts the page in the
 * loading look.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Account.SubPages;
using Lanmerix.Mobile.UI.Model.Account;
using Newtonsoft.Json;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Account;

[SuppressMessage("Usage", "CA0002:Use System.Text.Json.JsonSerializer.Deserialize(ReadOnlySpan, Type, JsonSerializerOptions)")]
[SuppressMessage("Usage", "CA1050:Declare types in namespaces")]
[SuppressMessage("Usage", "CA1826:Do not use Enumerable methods on indexable collections")]
public partial class AccountsPage : LanmerixContentPage
{
	public AccountsPage()
	{
		IsTabPage = true;

		InitializeComponent();
		ShowLoading();
	}

	public new AccountsViewModel? BindingContext
	{
		get => (AccountsViewModel?)base.BindingContext;
		set => base.BindingContext = value;
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		if (BindingContext == null)
			return;

		// The handler reads LoadingState from the current BindingContext rather than from sender,
		// and ignores every other property name.
		BindingContext.PropertyChanged += (sender, e) =>
		{
			switch (e.PropertyName)
			{
				case nameof(AccountsViewModel.LoadingState):
					LoadingStateChanged(BindingContext.LoadingState);
					break;
			}
		};
	}
	
	private void LoadingStateChanged(AccountsViewModel.AccountsState newState)
	{
		// Reloading hides both card areas at once, with no fade; each other state matches one
		// branch below.
		if (newState == AccountsViewModel.AccountsState.Reloading)
		{
			DiscoverCards.Opacity = 0;
			DynamicCards.Opacity = 0;
		}
		
		if (newState == AccountsViewModel.AccountsState.Loading)
		{
			ShowLoading();
			// The delayed check is not awaited, so the state change returns at once and any fault
			// is only logged.
			SlowLoadingInit().LogIfFaulted();
		}
		
		if (newState == AccountsViewModel.AccountsState.Loaded)
			ShowLoadedAndLoadDynamicCards().LogIfFaulted();

		if (newState == AccountsViewModel.AccountsState.FailedConnectionError)
			ShowConnectionFailed();

		if (newState == AccountsViewModel.AccountsState.FailedServerError)
			ShowServerError();
	}

	private async Task SlowLoadingInit()
	{
		await Task.Delay(5000);
		// A state change during the five seconds stops the button from appearing.
		if (BindingContext != null && BindingContext.IsLoading)
			ShowLoadingFailedPaymentButton();
	}
	
	private void ShowLoading()
	{
		HideConnectionFailedAndServerError();
		FadeBottomContentTo(0).LogIfFaulted();
		top.FadeTo(1);
	}

	private async Task ShowLoadedAndLoadDynamicCards()
	{
		HideConnectionFailedAndServerError();
		await FadeBottomContentTo(1);

		loadingOverlay.IsVisible = false;

		// Content already set means an earlier load built the sub-stack, so only the spinner is
		// cleared and nothing is rebuilt.
		if (DynamicCards.Content != null)
		{
			Accspinner.IsVisible = false;
			return;
		}

		var accSubstack = new AccountsSubStack();

		MainThread.BeginInvokeOnMainThread(async () =>
		{
			try
			{
				Accspinner.IsVisible = true;
				await Task.Delay(2000);
				DynamicCards.Content = accSubstack;
				Accspinner.IsVisible = false;
			}
			catch (Exception ex)
			{
				Logger.Crit(ex.Message);
				Logger.Exception(ex);
				// The four properties are filled with an error code of -1, the message, the stack
				// trace and the inner exception as JSON.
				LogExceptionToFirebase("Accounts SubPage Load", -1, ex.Message, ex.StackTrace, JsonConvert.SerializeObject(ex.InnerException));
			}
			finally
			{
				Accspinner.IsVisible = false;
			}
		});
	}
	
	private void ShowConnectionFailed()
	{
		loadingOverlay.IsVisible = true;
		ShowLoadingFailedPaymentButton();
		connectionFailed.FadeTo(1);
		top.FadeTo(0);
		FadeBottomContentTo(0).LogIfFaulted();
	}
	
	private void ShowServerError()
	{
		loadingOverlay.IsVisible = true;
		ShowLoadingFailedPaymentButton();
		serverError.FadeTo(1);
		top.FadeTo(0);
		FadeBottomContentTo(0).LogIfFaulted();
	}
	
	private void HideConnectionFailedAndServerError()
	{
		HideLoadingFailedPaymentButton();
		connectionFailed.FadeTo(0);
		serverError.FadeTo(0);
	}

	private async Task FadeBottomContentTo(double opacity, uint length = 250)
	{
		// The two fades run one after the other, so with the default length of 250 ms the full
		// fade takes about 500 ms.
		await DiscoverCards.FadeTo(opacity, length, Easing.SinOut);
		await DynamicCards.FadeTo(opacity, length, Easing.SinOut);
	}

	private void ShowLoadingFailedPaymentButton()
	{
		loadingFailedPaymentButton.FadeTo(1, 250);
	}

	private void HideLoadingFailedPaymentButton()
	{
		loadingFailedPaymentButton.FadeTo(0, 250);
	}

	private static void LogExceptionToFirebase(string eventName, int? errorCode, string? error, string? description, string? reason)
	{
		try
		{
			var message = new FirebaseMessage
			{
				EventName = eventName,
			};
			// A null errorCode is stored as null, while the three string fields fall back to
			// empty.
			message.Properties.Add("ErrorCode", errorCode?.ToString());
			message.Properties.Add("NSError", error ?? String.Empty);
			message.Properties.Add("Description", description ?? String.Empty);
			message.Properties.Add("Reason", reason ?? String.Empty);

			// Any exception, including a missing messenger service, is swallowed, so reporting
			// never throws back into the page.
			App.Services.GetService<IMessengerHub>()!.Broadcast(message);
		}
		catch
		{
		}
	}
}
