/*
 * Constructs a page whose visual content comes entirely from its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails;

public partial class ContactDetailsUnavailablePage
{
    public ContactDetailsUnavailablePage()
    {
        InitializeComponent();
    }
}
