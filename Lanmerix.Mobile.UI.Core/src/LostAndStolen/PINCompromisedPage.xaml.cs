/*
 * Code-behind for a MAUI page whose constructor only builds its XAML-defined layout.
 */
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class PINCompromisedPage : LanmerixContentPage
{
    public PINCompromisedPage()
    {
        InitializeComponent();
    }
}
