/*
 * MAUI content page whose constructor only loads its XAML-declared layout.
 */
namespace Lanmerix.Mobile.UI.Core;

using Microsoft.Maui.Controls;

public partial class NmaEarlyAccessPage : ContentPage
{
    public NmaEarlyAccessPage()
    {
        // Builds the controls declared in the page's XAML markup.
        InitializeComponent();
    }
}
