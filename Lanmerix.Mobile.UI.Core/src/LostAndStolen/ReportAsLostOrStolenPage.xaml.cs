/*
 * Code-behind that builds the page's XAML-defined content when the page is constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class ReportAsLostOrStolenPage : LanmerixContentPage
{
    public ReportAsLostOrStolenPage()
    {
        InitializeComponent();
    }
}
