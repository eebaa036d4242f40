/*
 * Retry screen for a lost-and-stolen report. It rebuilds the request from the loss details held on
 * this model, sends it together with a click activity, and then opens the next screen based on
 * whether the report succeeded.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class SomethingWentWrongViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SFailed";
    public SomethingWentWrongViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api)
        : base(messenger, platformService, api)
    { }
    
    public ICommand TryAgainCommand => new LockingAsyncCommand(async _ =>
    {
        // Outcome is fixed to ErrorFromMobile on every retry; the other fields come from the
        // shared model.
        var request = new LostAndStolenRequest
        {
            LossType = LossType,
            Outcome = LostAndStolenOutcome.ErrorFromMobile,
            PinCompromised = PinCompromised,
            DateOfLoss = DateOfLoss
        };
        IsLoading = true;
        
        try
        {
            var reportTask = ReportLostAndStolen(request);
            var activityTask = PostMIActivityAsync("TryAgainButton", "click", "");
            // Both tasks are awaited together, so a failure in either one is thrown here, and the
            // finally block still clears IsLoading.
            await Task.WhenAll(reportTask, activityTask);
            // The task has already completed, so this await only reads its bool result.
            if (await reportTask)
            {
                // On success the flag picks one of two screens, and the return stops the
                // blocked-card page from opening as well.
                if (ShouldShowRecentTransactionsPage)
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.For<CheckRecentTransactionsViewModel>(x =>
                    {
                        x.SetModel(this);
                    }));
                    return;
                }
                await Messenger.BroadcastAsync(OpenViewMessage.For<YourCardIsBlockedViewModel>(x =>
                {
                    x.SetModel(this);
                }));
            }
            else
            {
                // On failure this same screen opens again with the same model, so the user can
                // retry as many times as needed.
                await Messenger.BroadcastAsync(OpenViewMessage.For<SomethingWentWrongViewModel>(x =>
                {
                    x.SetModel(this);
                }));    
            }
        }
        finally
        {
            IsLoading = false;  
        }
    });
}
