/*
 * Code-behind for a XAML page whose constructor only builds its markup.
 */
namespace Lanmerix.Mobile.UI.Core;

public partial class SaveWithSnoopPage
{
    public SaveWithSnoopPage()
    {
        // Creates the controls declared in the XAML before anything uses them.
        InitializeComponent();
    }
}
