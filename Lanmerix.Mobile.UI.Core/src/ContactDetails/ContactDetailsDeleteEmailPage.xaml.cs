/*
 * Code-behind for a page whose XAML is compiled at build time.
 */
namespace Lanmerix.Mobile.UI.Core.ContactDetails;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ContactDetailsDeleteEmailPage
{
	public ContactDetailsDeleteEmailPage()
	{
		// Builds the controls declared in the page's XAML markup.
		InitializeComponent();
	}
}
