/*
 * Code-behind for a XAML page; the constructor only loads the XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class CardActivatedPage : LanmerixContentPage
{
    public CardActivatedPage()
    {
        // Builds the controls declared in XAML; named elements are unset before this.
        this.InitializeComponent();
    }
}
