/*
 * Lets the user say whether a card was lost, stolen or never received. Each command records a
 * click activity and, at the same time, opens the address-confirmation page. Inside the page
 * initializer, it sets LossType on this view model and passes the view model itself on through
 * SetModel, so later screens read the same choice.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class ReportAsLostOrStolenViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SReportScreen";
    public ReportAsLostOrStolenViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger, platformService, api)
    {
    }

    public ICommand LostCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(PostMIActivityAsync("LostButton", "click", ""), ShowPage<ConfirmAddressViewModel>(x =>
        {
            // LossType is assigned inside the initializer, so the value is already on this model
            // when SetModel hands it to the new page.
            LossType = LostAndStolenLossType.Lost;
            x.SetModel(this);
        })); 
    });

    public ICommand StolenCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(PostMIActivityAsync("StolenButton", "click", ""), ShowPage<ConfirmAddressViewModel>(x =>
        {
            LossType = LostAndStolenLossType.Stolen;
            x.SetModel(this);                
        })); 
    });
    public ICommand NotReceivedCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(PostMIActivityAsync("NotReceivedButton", "click", ""), ShowPage<ConfirmAddressViewModel>(x =>
        {
            LossType = LostAndStolenLossType.NotReceived;
            x.SetModel(this);
        })); 
    });
}
