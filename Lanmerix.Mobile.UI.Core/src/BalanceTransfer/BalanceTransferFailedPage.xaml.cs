/*
 * Full-page dialog page whose constructor does nothing except build the layout declared in its
 * XAML.
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Core;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.BalanceTransfer;

public partial class BalanceTransferFailedPage : FullPageDialogPage
{
    public BalanceTransferFailedPage()
    {
        InitializeComponent();
    }
}
