/*
 * Backs the refer-a-friend page, which loads referrals on each appearance and keeps only the first
 * as the one shown. Share and copy use that referral's message and URI and return early until it
 * is loaded. Share also stays disabled until EnableShareCommand is called. Every button posts an
 * activity record under the ReferAFriend category.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class MemberGetMemberViewModel : PageViewModelBase
{
	private readonly ILanmerixApi api;

	public EventHandler? LinkCopied;

	private ProductReferral productReferral = null!;

	private bool shareCommandCanExecute;

	public MemberGetMemberViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger)
	{
		// Queued on the main thread, so the flag is set some time after the constructor returns.
		MainThread.BeginInvokeOnMainThread(() =>
		{
			IsScreenHeightShort = platformService.IsScreenHeightShort;
		});
		this.api = api;

		ShareCommand = new DelegateCommand(async _ =>
		{
			if (!IsReferralLoaded) return;
			await Share.RequestAsync(new ShareTextRequest
			{
				Text = $"{ProductReferral.Message} {ProductReferral.Uri}"
			});
			await PostMiActivity("SendToAFriend");
		}, _ => shareCommandCanExecute);
	}

	public override async Task OnAppearingAsync()
	{
		await base.OnAppearingAsync();
		await LoadReferrals();
	}

	private async Task LoadReferrals()
	{
		await TryRequestWithLoadingProgress(api, async () =>
		{
			var productReferralResult = await api.GetReferrals();
			var productReferrals = productReferralResult.TryGetResult();

			// An empty referral list is turned into an exception so TryRequestWithLoadingProgress
			// deals with it as a failed request.
			if (!productReferrals.Any()) throw ApiResultNotSetException.FromApiResult(productReferralResult);

			ProductReferral = productReferrals.First();
		});
	}

	public bool IsScreenHeightShort { get; set; }

	private ProductReferral ProductReferral
	{
		get => productReferral;
		set
		{
			// Also raises change notices for IsReferralLoaded and DisplayUrl, since both are
			// computed from this property.
			SetProperty(ref productReferral, value);
			OnPropertyChanged(nameof(DisplayUrl));
			OnPropertyChanged(nameof(IsReferralLoaded));
		}
	}
	public bool IsReferralLoaded => ProductReferral != null;
	public string DisplayUrl => ProductReferral?.Uri?.TrimStart("https://www.".ToCharArray()) ?? string.Empty;

	public ICommand CopyCommand => new DelegateCommand(async _ =>
	{
		if (!IsReferralLoaded) return;
		await Clipboard.SetTextAsync(ProductReferral.Uri);
		LinkCopied?.Invoke(this, EventArgs.Empty);
		await PostMiActivity("CopyLinkButton");
	});

	public DelegateCommand ShareCommand { get; }

	/// <summary>
	/// Sets the flag read by ShareCommand's can-execute check and notifies bound controls so they
	/// re-query it.
	/// </summary>
	public void EnableShareCommand()
	{
		shareCommandCanExecute = true;
		ShareCommand.RaiseCanExecuteChanged();
	}


	public ICommand TermsCommand => new LockingAsyncCommand(_ =>
		Task.WhenAll(ShowPage<ReferAFriendWebViewModel>(), PostMiActivity("TermsAndConditions")));

	public ICommand BackCommand =>
		new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), PostMiActivity("Back")));

	/// <summary>
	/// Screen defaults to ReferAFriend and action to Click, and the call is wrapped in TryRequest
	/// so activity posting is handled there.
	/// </summary>
	public async Task PostMiActivity(string component, string screen = "ReferAFriend", string action = "Click")
	{
		await TryRequest(api, async () =>
		{
			await api.PostMiActivity(new Activity
			{
				Category = "ReferAFriend",
				Screen = screen,
				Component = component,
				Action = action
			});
		});
	}

	public override string AutoTrackedScreenName => "MemberGetMember";
}
