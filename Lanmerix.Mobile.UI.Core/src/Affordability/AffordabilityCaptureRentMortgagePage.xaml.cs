/*
 * Code-behind for a XAML page whose constructor only loads its markup-defined UI.
 */
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityCaptureRentMortgagePage : LanmerixContentPage
{
	public AffordabilityCaptureRentMortgagePage()
	{
		// Controls declared in the XAML exist only after this call.
		InitializeComponent();
    }
}
