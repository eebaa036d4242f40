/*
 * Page code-behind whose constructor only builds its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;
public partial class DownloadTestPage : LanmerixContentPage
{
    public DownloadTestPage()
    {
        // Generated from the markup; named elements exist only after this call.
        InitializeComponent();
    }
}
