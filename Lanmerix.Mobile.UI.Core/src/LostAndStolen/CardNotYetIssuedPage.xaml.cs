/*
 * Code-behind for a MAUI page whose constructor only builds its XAML-declared layout.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class CardNotYetIssuedPage : LanmerixContentPage
{
    public CardNotYetIssuedPage()
    {
        // Builds the XAML-declared elements; they are not there until this runs.
        InitializeComponent();
    }
}
