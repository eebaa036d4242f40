/*
 * A page whose only behaviour is building the layout declared in its XAML file.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress
{
    public partial class ChangeOfAddressSuccessPage : LanmerixContentPage
    {
        public ChangeOfAddressSuccessPage()
        {
            InitializeComponent();
        }
    }
}
