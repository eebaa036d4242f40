/*
 * Backs the address confirmation step. Each button logs an activity event while opening the next
 * screen at the same time. Every next screen gets this model through SetModel, so the flow's
 * collected state carries forward.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class ConfirmAddressViewModel : LostAndStolenBaseViewModel
{
	public override string AutoTrackedScreenName => "L&SConfirmAddressScreen";

	public ConfirmAddressViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger, platformService, api)
	{
	}

	public ICommand ChangeMyAddressCommand => new LockingAsyncCommand(async delegate
	{
		await Task.WhenAll(Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<CallToUpdateAddressViewModel>(delegate(CallToUpdateAddressViewModel x)
		{
			x.SetModel(this);
		})), PostMIActivityAsync("ChangeMyAddressButton", "click"));
	});

	public ICommand UseThisAddressCommand => new LockingAsyncCommand(async delegate
	{
		await Task.WhenAll(NavigateUseThisAddress(), PostMIActivityAsync("UseThisAddressButton", "click"));
	});

	private Task NavigateUseThisAddress()
	{
		// For a stolen card or card details, the date of loss is set to the issue date, because
		// this loss type never reaches the date-of-loss screen.
		if (base.LossType == LostAndStolenLossType.StolenCardOrDetails)
		{
			DateOfLoss = DateOfIssue;
		}

		// Only Lost and Stolen ask for a date. Every other loss type, including
		// StolenCardOrDetails, goes straight to the PIN question.
		if (base.LossType == LostAndStolenLossType.Lost || base.LossType == LostAndStolenLossType.Stolen)
		{
			return Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<DateOfLossViewModel>(delegate(DateOfLossViewModel x)
			{
				x.SetModel(this);
			}));
		}

		return Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<PINCompromisedViewModel>(delegate(PINCompromisedViewModel x)
		{
			x.SetModel(this);
		}));
	}
}
