/*
 * Page code-behind that adds no logic beyond loading its XAML layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ECommerce;

public partial class ReportFraudPage : LanmerixContentPage
{
    public ReportFraudPage()
    {
        // Builds the controls declared in the page's XAML markup.
        InitializeComponent();
    }
}
