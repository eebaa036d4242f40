using Lanmerix.Mobile.Common.Constants;
using Lanmerix.Mobile.UI.Common.ViewModels.Affordability;
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Helpers;
using Lanmerix.Mobile.UI.Core.Models;
using Lanmerix.Mobile.UI.Core.Resources;
using Lanmerix.Mobile.UI.Model.Enums;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityCaptureRentMortgagePage : LanmerixContentPage
{
	public AffordabilityCaptureRentMortgagePage()
	{
		// Loads the XAML markup; any code touching its elements or merged styles must come after
		// this call.
		InitializeComponent();
    }
}
