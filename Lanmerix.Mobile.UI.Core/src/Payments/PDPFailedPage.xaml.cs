/*
 * Code-behind for a full-page dialog that builds its XAML layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class PDPFailedPage : FullPageDialogPage
    {
        public PDPFailedPage()
        {
            InitializeComponent();
        }
    }
}
