/*
 * Page derived from FullPageDialogPage whose constructor only loads its XAML-declared content.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa;

public partial class CpaFailedPage : FullPageDialogPage
{
    public CpaFailedPage()
    {
        InitializeComponent();
    }
}
