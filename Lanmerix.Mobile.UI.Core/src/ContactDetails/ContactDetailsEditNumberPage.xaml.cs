/*
 * Binds the number entry two-way to EditedValue with phone-number formatting: on Android the
 * entry's Formatter applies it, on iOS the binding's converter does, and on other platforms no
 * binding is set.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.ContactDetails
{
    public partial class ContactDetailsEditNumberPage : LanmerixContentPage
    {
        public ContactDetailsEditNumberPage()
        {
            InitializeComponent();
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                entryNumber.SetBinding(LanmerixEntry.TextProperty, new Binding("EditedValue", BindingMode.TwoWay));
                // On Android the entry itself does the formatting, so the binding above carries no
                // converter.
                entryNumber.Formatter = new FormattedPhoneNumberConverter();
                return;
            }
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                entryNumber.SetBinding(LanmerixEntry.TextProperty, new Binding("EditedValue", BindingMode.TwoWay, new FormattedPhoneNumberConverter()));
            }
        }
    }
}
