/*
 * Builds the page's XAML-defined layout on construction, then gives it a fixed title.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class MoneyTransferSuccessPage : LanmerixContentPage
{
    /// <inheritdoc />
    public MoneyTransferSuccessPage()
    {
        InitializeComponent();

        // Assigned after InitializeComponent, so it replaces any Title the markup sets.
        Title = "Money Transfer";
    }
}
