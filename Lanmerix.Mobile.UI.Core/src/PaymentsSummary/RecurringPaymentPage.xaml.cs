/*
 * Code-behind for a XAML page whose constructor only loads its markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary
{
    public partial class RecurringPaymentPage : LanmerixContentPage
    {
        public RecurringPaymentPage()
        {
            // Named markup elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
