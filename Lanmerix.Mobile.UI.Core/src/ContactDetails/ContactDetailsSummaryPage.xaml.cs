/*
 * Code-behind for a XAML-defined page built on LanmerixContentPage.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails;

public partial class ContactDetailsSummaryPage : LanmerixContentPage
{
	public ContactDetailsSummaryPage()
	{
		// Builds the XAML-declared layout; named elements are unset before this runs.
		InitializeComponent();
	}
}
