/*
 * Full-page dialog page; its constructor only calls InitializeComponent, which builds the controls
 * declared in the paired XAML.
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Core;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.BalanceTransfer;

public partial class BalanceTransferSuccessPage : FullPageDialogPage
{
    public BalanceTransferSuccessPage()
    {
        InitializeComponent();
    }
}
