/*
 * Serves a local HTML page of balance transfer information, with a title and an analytics screen
 * name. The NewCustomer flag picks which of two bundled HTML files is served. Sections holds
 * string keys that name parts of that page.
 */
using System.Diagnostics.CodeAnalysis;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.BalanceTransfer;

public class BalanceTransferInfoViewModel : LocalWebViewModel
{
    public BalanceTransferInfoViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger) { }

    /// <summary>
    /// The file is chosen again on every read, so it follows whatever NewCustomer holds at that
    /// moment: true gives newCustomerBalanceTransferInfo.html, false gives
    /// balanceTransferInfo.html.
    /// </summary>
    [SuppressMessage("Maintainability", "AV1731:Simplify anonymous method", Justification = "<Pending>")]
    public override string ResourceFilename => NewCustomer ? "newCustomerBalanceTransferInfo.html" : "balanceTransferInfo.html";

    public static class Sections
    {
        public static string AfterOfferInterestRate = "afterOfferInterestRate";
        public static string MaxAmount = "maxAmount";
        public static string EstimatedMinPayment = "estimatedMinimumPayment";
        public static string OfferInterestRate = "offerInterestRate";
    }

    public override string Title => Strings.BalanceTransferInfoTitle;

    /// <summary>
    /// Defaults to false, which selects the general page.
    /// </summary>
    public bool NewCustomer { get; set; }

    public override string AutoTrackedScreenName => "BalanceTransferImportantInfo";

}
