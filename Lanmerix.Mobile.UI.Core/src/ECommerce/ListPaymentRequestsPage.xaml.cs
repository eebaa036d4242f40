/*
 * Loads the page's XAML layout and adds no code-behind behaviour.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ECommerce;

public partial class ListPaymentRequestsPage : LanmerixContentPage
{
    public ListPaymentRequestsPage()
    {
        InitializeComponent();
    }
}
