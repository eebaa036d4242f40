/*
 * Shows the forgot-passcode dialog and handles its two actions. Done first refreshes pre-login
 * toggles from the server. It then goes to the registration-add screen unless the "DisableReg"
 * toggle is present or the toggles are null, in which case it goes to registration activation with
 * all history cleared. Either way it then revokes the current user. Back pops the page and tracks
 * an event.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.UI.Model;

public class ForgotPasscodeViewModel : FullPageDialogViewModel
{
	private readonly ILanmerixApi api;
	private readonly ISecurityProviderResolver security;

	public ForgotPasscodeViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api, ISecurityProviderResolver security): base(messenger)
	{
		this.api = api;
		this.security = security;
		this.DoneCommand = new DelegateCommand(async _ =>
		{
			// A failed, null or empty response leaves the stored toggles unchanged.
			var preLoginToggleResponse = await api.GetPreLoginToggles().TryGetResult();
			if (preLoginToggleResponse?.Toggles is { Count: > 0 })
			{
				BuildData.Instance.UpdatePreLoginTogglesFromServer(preLoginToggleResponse.Toggles);
			}
				
			// Null toggles fall through to the activation path below, the same as "DisableReg"
			// being present.
			if(BuildData.Instance.PreLoginToggles is not null && !BuildData.Instance.PreLoginToggles.Contains("DisableReg"))
			{
				await this.Messenger.BroadcastAsync(OpenViewMessage.For<NmaRegAddScreenViewmodel>());
				// The user id is resolved at revoke time, after navigation has been broadcast; the
				// other two credential fields are sent empty.
				await api.RevokeUser(new RevokeCredentials(await security.Resolve().GetUserId(), "", ""));
				return;
			}

			var openViewMessage = OpenViewMessage.For<RegistrationActivateViewModel>(x => x.HistoryCleared = true);
			// Clearing all history means the user cannot navigate back into the passcode flow.
			openViewMessage.HistoryAction = new HistoryAction.ClearAllHistoryAction();
			this.Messenger.Broadcast(openViewMessage);
			await this.Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "ForgotPasscodeReregisterButton"));
			await api.RevokeUser(new RevokeCredentials(await security.Resolve().GetUserId(), "", ""));
		});
		
		this.PrimaryMessage = Strings.ForgotPasscodePrimaryMessage;
		this.SecondaryMessage = Strings.ForgotPasscodeSecondaryMessage;
		
		this.BackCommand = new DelegateCommand(_ =>
		{
			// Neither broadcast is awaited, so the pop and the tracking run without ordering or
			// error handling here.
			this.Messenger.BroadcastAsync(new PopViewMessage());
			this.Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "ForgotPasscodeBackButton"));
		});
	}
	
	public ICommand DoneCommand { get; }
	
	public ICommand BackCommand { get; }

	public override string? AutoTrackedScreenName => "ForgotPasscode";
}
