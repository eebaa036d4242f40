/*
 * Code-behind for a LanmerixContentPage subclass; its constructor only loads the page's XAML
 * markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails;

public partial class ContactDetailsDeleteNumberPage : LanmerixContentPage
{
    public ContactDetailsDeleteNumberPage() 
    {
        InitializeComponent();
    }
}
