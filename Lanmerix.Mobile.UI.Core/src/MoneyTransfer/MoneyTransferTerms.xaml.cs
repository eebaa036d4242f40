/*
 * Code-behind for a MAUI page whose layout comes from its paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class MoneyTransferTerms : LanmerixContentPage
{
    public MoneyTransferTerms()
    {
        // Builds the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
    }
}
