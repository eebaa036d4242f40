/*
 * Page code whose constructor only loads its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa;

public partial class EditCpaPage : LanmerixContentPage
{
    public EditCpaPage()
    {
       // Builds the XAML controls; named elements are unset before this runs.
       InitializeComponent();
    }

}
