/*
 * Records whether the user wants a new PIN sent, then opens the lost-and-stolen confirmation view
 * with this view model as its model while posting the button click.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen
{
	public class PINCompromisedViewModel : LostAndStolenBaseViewModel
	{
		public override string AutoTrackedScreenName => "L&SPinCompromisedScreen";

		public PINCompromisedViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api)
			: base(messenger, platformService, api) { }

		/// <summary>
		/// A new command is built on every read; PinCompromised is set first so the confirmation
		/// view gets the choice through SetModel(this).
		/// </summary>
		public ICommand SendNewPINCommand => new LockingAsyncCommand(async _ =>
		{
			PinCompromised = true;
			// The view broadcast and the click post run concurrently; the await ends only when
			// both finish.
			await Task.WhenAll(
				Messenger.BroadcastAsync(OpenViewMessage.For<ConfirmLostAndStolenViewModel>(x => x.SetModel(this))),
				PostMIActivityAsync("SendNewPINButton", "click", "")
			);
		});

		/// <summary>
		/// Same flow as SendNewPINCommand, with PinCompromised set to false.
		/// </summary>
		public ICommand DoNotSendNewPINCommand => new LockingAsyncCommand(async _ =>
		{
			PinCompromised = false;
			await Task.WhenAll(
				Messenger.BroadcastAsync(OpenViewMessage.For<ConfirmLostAndStolenViewModel>(x => x.SetModel(this))),
				PostMIActivityAsync("DoNotSendNewPINButton", "click", "")
			);
		});
	}
}
