/*
 * Page code-behind whose constructor builds the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class PreAccountLoadingPage : LanmerixContentPage
{
    public PreAccountLoadingPage()
    {
        // Generated from the XAML; creates and wires the page's elements.
        InitializeComponent();
    }
}
