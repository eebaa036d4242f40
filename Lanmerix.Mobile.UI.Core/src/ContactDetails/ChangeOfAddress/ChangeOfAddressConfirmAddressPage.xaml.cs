/*
 * Code-behind for a XAML page whose constructor builds the controls declared in markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class ChangeOfAddressConfirmAddressPage
{
    public ChangeOfAddressConfirmAddressPage()
    {
        InitializeComponent();
    }
}
