/*
 * Code-behind for a XAML page derived from LanmerixContentPage that only loads its markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityCaptureDependentsPage : LanmerixContentPage
{
    public AffordabilityCaptureDependentsPage()
    {
        // Builds the controls declared in this page's XAML.
        InitializeComponent();
    }
}
