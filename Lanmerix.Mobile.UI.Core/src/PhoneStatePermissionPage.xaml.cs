/*
 * Code-behind for a page whose constructor only builds its XAML-defined content.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class PhoneStatePermissionPage : LanmerixContentPage
{
    public PhoneStatePermissionPage()
    {
        InitializeComponent();
    }
}
