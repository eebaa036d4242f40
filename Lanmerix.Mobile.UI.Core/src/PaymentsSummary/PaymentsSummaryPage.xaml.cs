/*
 * Sets up a page flagged as a tab page, then builds its XAML-defined content.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;

public partial class PaymentsSummaryPage : LanmerixContentPage
{
    /// <summary>
    /// Constructor
    /// </summary>
    public PaymentsSummaryPage()
    {
        IsTabPage = true;
        InitializeComponent();
    }
}
