/*
 * A MAUI content page whose layout comes from its XAML.
 */
namespace Lanmerix.Mobile.UI.Core;

public partial class C4NmaPopUpPage : Microsoft.Maui.Controls.ContentPage
{
    public C4NmaPopUpPage()
    {
        // Builds the XAML-defined controls before anything uses them.
        InitializeComponent();
    }
}
