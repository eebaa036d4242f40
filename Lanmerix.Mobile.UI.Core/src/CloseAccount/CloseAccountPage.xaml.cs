/*
 * Partial page class whose constructor only loads its XAML-defined layout.
 */
namespace Lanmerix.Mobile.UI.Core.CloseAccount;

public partial class CloseAccountPage : Controls.LanmerixContentPage
{
    public CloseAccountPage()
    {
        InitializeComponent();
    }
}
