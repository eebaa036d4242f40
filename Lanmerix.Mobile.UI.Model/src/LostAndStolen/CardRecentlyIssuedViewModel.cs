/*
 * Lost-and-stolen screen model that records the CardIssuedRecently outcome, shows the expected
 * card date, and continues to the report page.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CardRecentlyIssuedViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SCardRecentlyIssued";
    public CardRecentlyIssuedViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) 
        : base(messenger, platformService, api)
    {
        Outcome = LostAndStolenOutcome.CardIssuedRecently;
    }
    
    /// <summary>
    /// Gives the day without padding and the full month name, e.g. "5 March", in the current
    /// culture.
    /// </summary>
    public string FormattedCardExpectedDate => CardExpectedDate.ToString("d MMMM");
    
    public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
    {
        // Logs the click and opens the report page concurrently.
        await Task.WhenAll(PostMIActivityAsync("ContinueButton", "click"), 
            ShowPage<ReportAsLostOrStolenViewModel>(x => x.SetModel(this)));
    });
}
