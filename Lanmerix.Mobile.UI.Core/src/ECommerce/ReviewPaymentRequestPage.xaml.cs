/*
 * Code-behind that just runs InitializeComponent to build the page from XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ECommerce;

public partial class ReviewPaymentRequestPage : LanmerixContentPage
{
    public ReviewPaymentRequestPage()
    {
        InitializeComponent();
    }
}
