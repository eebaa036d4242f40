/*
 * Code-behind whose constructor only builds the XAML-declared layout.
 */
using System.CodeDom.Compiler;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;
public partial class AffordabilityBreakdownHouseholdBillsPage : LanmerixContentPage
{
	public AffordabilityBreakdownHouseholdBillsPage()
	{
		// Creates the XAML-declared controls, which stay null until this runs.
		InitializeComponent();
	}
}
