/*
 * Code-behind for a XAML resource dictionary whose constructor loads its markup.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress
{
    public partial class ChangeOfAddressStyles : ResourceDictionary
    {
        public ChangeOfAddressStyles()
        {
            // Skipping this leaves the dictionary empty.
            InitializeComponent();
        }
    }
}
