/*
 * Submits the card block. After the passcode step, it sends a report built from the flow's
 * collected answers. It then routes to a follow-up, confirmation or failure screen depending on
 * the result.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class ConfirmLostAndStolenViewModel : LostAndStolenBaseViewModel
{
	public override string AutoTrackedScreenName => "L&SConfirmation";

	public ConfirmLostAndStolenViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api)
		: base(messenger, platformService, api)
	{
	}

	public ICommand ContinueCommand => new LockingAsyncCommand(async delegate
	{
		// The block runs through VerifyPasscodeViewModel.Verify, which receives ContinueCardBlock
		// as its callback.
		await VerifyPasscodeViewModel.Verify("LostAndStolen", Messenger, ContinueCardBlock);
	});

	public async Task ContinueCardBlock()
	{
		LostAndStolenRequest request = new LostAndStolenRequest
		{
			LossType = base.LossType,
			Outcome = LostAndStolenOutcome.ProceedWithLostAndStolen,
			PinCompromised = PinCompromised,
			DateOfLoss = DateOfLoss
		};
		// Loading is shown and back navigation is hidden while the request runs. The finally block
		// restores both, even if reporting or navigation throws.
		base.IsLoading = true;
		try
		{
			ShowBackButton = false;
			Task<bool> reportTask = ReportLostAndStolen(request);
			Task postMi = PostMIActivityAsync("BlockMyCardButton", "click");
			// The report and the activity event run at the same time. Awaiting reportTask again
			// afterwards only reads its finished result.
			await Task.WhenAll(reportTask, postMi);
			// True picks between the recent-transactions check and the blocked confirmation. False
			// opens the error screen.
			if (await reportTask)
			{
				if (ShouldShowRecentTransactionsPage)
				{
					await Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<CheckRecentTransactionsViewModel>(delegate(CheckRecentTransactionsViewModel x)
					{
						x.SetModel(this);
					}));
				}
				else
				{
					await Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<YourCardIsBlockedViewModel>(delegate(YourCardIsBlockedViewModel x)
					{
						x.SetModel(this);
					}));
				}
			}
			else
			{
				await Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<SomethingWentWrongViewModel>(delegate(SomethingWentWrongViewModel x)
				{
					x.SetModel(this);
				}));
			}
		}
		finally
		{
			base.IsLoading = false;
			ShowBackButton = true;
		}
	}
}
