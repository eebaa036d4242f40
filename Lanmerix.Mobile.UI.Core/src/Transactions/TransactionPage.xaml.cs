/*
 * A transactions page whose layout is built entirely from its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Transactions;
public partial class TransactionPage : LanmerixContentPage
{
    public TransactionPage()
    {
        InitializeComponent();
    }
}
