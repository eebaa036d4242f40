/*
 * Page code-behind that only loads its XAML layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class CurrentAddress : LanmerixContentPage
{
    public CurrentAddress()
    {
        // Builds the controls declared in the paired XAML markup.
        InitializeComponent();
   }
}
