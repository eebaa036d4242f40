/*
 * XAML page code-behind that only loads its markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class TemporaryAddress : LanmerixContentPage
{
    public TemporaryAddress()
    {
        // Without this call, the XAML-declared controls are never created.
        InitializeComponent();
    }
}
