/*
 * Full-page dialog page with no code of its own beyond loading its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class CannotMakePaymentPage : FullPageDialogPage
    {
        public CannotMakePaymentPage()
        {
            InitializeComponent();
        }
    }
}
