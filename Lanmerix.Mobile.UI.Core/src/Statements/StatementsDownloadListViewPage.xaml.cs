using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Statements;

public partial class StatementsDownloadListViewPage : LanmerixContentPage
{
    /// <summary>
    /// Code-behind whose constructor only runs InitializeComponent to load the XAML.
    /// </summary>
    public StatementsDownloadListViewPage()
    {
        InitializeComponent();
    }
}
