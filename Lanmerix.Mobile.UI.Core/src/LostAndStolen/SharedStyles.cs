/*
 * Resource dictionary for MAUI whose constructor loads its resources from the paired XAML through
 * InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class SharedStyles : ResourceDictionary
{
    public SharedStyles()
    {
        InitializeComponent();
    }
}
