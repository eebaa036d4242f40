/*
 * Code-behind for a XAML page built on the shared LanmerixContentPage base.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityOutcomePage : LanmerixContentPage
{
        public AffordabilityOutcomePage()
        {
                // Builds the XAML-declared layout; named elements stay unset until this runs.
                InitializeComponent();
        }
}
