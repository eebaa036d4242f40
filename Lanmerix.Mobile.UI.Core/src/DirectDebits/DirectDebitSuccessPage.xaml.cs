/*
 * Full-page dialog page whose constructor loads the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;

public partial class DirectDebitSuccessPage : FullPageDialogPage
{
    public DirectDebitSuccessPage()
    {
        InitializeComponent();
    }
}
