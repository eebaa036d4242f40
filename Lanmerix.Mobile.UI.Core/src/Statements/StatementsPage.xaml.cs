/*
 * Builds the page from its XAML and adds no other logic.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Statements;

public partial class StatementsPage : LanmerixContentPage
{
    public StatementsPage()
    {
        InitializeComponent();
    }
}
