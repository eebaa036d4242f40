/*
 * Derives from LanmerixContentPage and only loads its XAML-declared content when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class MoneyTransferValidationFailedPage : LanmerixContentPage
{
    public MoneyTransferValidationFailedPage()
    {
        // Builds the controls declared in the paired XAML markup.
        InitializeComponent();
    }
}
