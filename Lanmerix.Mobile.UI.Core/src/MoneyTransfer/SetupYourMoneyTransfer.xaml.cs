/*
 * Page code-behind whose constructor builds its UI from the companion XAML markup.
 */
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class SetupYourMoneyTransfer : LanmerixContentPage
{
    public SetupYourMoneyTransfer()
    {
        // Creates the XAML-declared controls, so any code using them must come after this call.
        InitializeComponent();
    }
}
