/*
 * Code-behind for a full-page dialog, which only loads its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class CannotAutoTakePaymentPage : Controls.FullPageDialogPage
{
    public CannotAutoTakePaymentPage()
    {
        InitializeComponent();
    }
}
