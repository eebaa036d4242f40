/*
 * Code-behind for a page whose constructor only builds the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.CreditLimit;

public partial class CliHealthWarningPage : LanmerixContentPage
{
    public CliHealthWarningPage()
    {
        InitializeComponent();
    }
}
