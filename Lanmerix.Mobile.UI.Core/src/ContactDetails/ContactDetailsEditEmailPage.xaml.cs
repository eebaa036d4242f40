/*
 * Page code-behind whose constructor only builds the interface declared in its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails;

public partial class ContactDetailsEditEmailPage : LanmerixContentPage
{
	public ContactDetailsEditEmailPage()
	{
		InitializeComponent();
	}
}
