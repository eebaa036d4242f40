/*
 * Code-behind for a full-page dialog page whose content is defined in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class PDPSuccessPage : FullPageDialogPage
    {
        public PDPSuccessPage()
        {
            InitializeComponent();
        }
    }
}
