/*
 * Constructs a page whose controls are created from its companion XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class MoneyTransferIntroductionPage : LanmerixContentPage
{
    public MoneyTransferIntroductionPage()
    {
        InitializeComponent();
    }
}
