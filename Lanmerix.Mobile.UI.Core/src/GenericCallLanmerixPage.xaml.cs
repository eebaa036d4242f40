using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class GenericCallLanmerixPage : LanmerixContentPage
{
    /// <summary>
    /// Loads the page's XAML layout; there is no other code-behind.
    /// </summary>
    public GenericCallLanmerixPage()
    {
        InitializeComponent();
    }
}
