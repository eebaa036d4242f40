/*
 * Code-behind page whose constructor only builds the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class SomethingWentWrongPage : LanmerixContentPage
{
    public SomethingWentWrongPage()
    {
        InitializeComponent();
    }
}
