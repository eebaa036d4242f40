/*
 * Code-behind page whose constructor only builds the interface its XAML declares.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class TransactionDetailPage : LanmerixContentPage
{
    public TransactionDetailPage()
    {
        InitializeComponent();
    }
}
