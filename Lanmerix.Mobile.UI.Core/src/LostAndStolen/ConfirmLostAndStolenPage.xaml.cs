/*
 * Code-behind for a compiled XAML page whose constructor only builds the UI declared in its
 * markup.
 */
namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ConfirmLostAndStolenPage : LanmerixContentPage
{
    public ConfirmLostAndStolenPage()
    {
        // Builds the markup's controls, so named elements stay null until this call runs.
        this.InitializeComponent();
    }
}
