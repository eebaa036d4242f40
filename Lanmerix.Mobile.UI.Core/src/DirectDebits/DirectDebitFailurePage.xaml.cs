/*
 * A FullPageDialogPage whose constructor only loads the page's XAML-defined content.
 */
namespace Lanmerix.Mobile.UI.Core.DirectDebits;

using Lanmerix.Mobile.UI.Core.Controls;

public partial class DirectDebitFailurePage : FullPageDialogPage
{
    public DirectDebitFailurePage()
    {
        this.InitializeComponent();
    }
}
