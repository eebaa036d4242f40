/*
 * Code-behind for a content page whose layout comes from its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class NmaPopUpPage : ContentPage
{
    public NmaPopUpPage()
    {
        // Builds the page from XAML; named elements are usable only after this.
        InitializeComponent();
    }
}
