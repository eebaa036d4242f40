/*
 * Defines a page that only loads its layout from its paired XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class ChangeOfAddressSomethingWentWrongPage : LanmerixContentPage
{
    public ChangeOfAddressSomethingWentWrongPage()
    {
        InitializeComponent();
    }
}
