/*
 * Code-behind whose constructor loads the XAML-defined entries into this resource dictionary.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.UI.Core.ContactDetails;

public partial class ContactDetailsStyles : ResourceDictionary
{
    public ContactDetailsStyles()
    {
        // Without this call, none of the XAML-declared resources get added.
        InitializeComponent();
    }
}
