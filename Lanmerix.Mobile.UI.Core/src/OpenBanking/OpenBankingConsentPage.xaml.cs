using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.OpenBanking;

public partial class OpenBankingConsentPage : LanmerixContentPage
{
    /// <summary>
    /// Code-behind that only runs InitializeComponent to build the page from XAML.
    /// </summary>
    public OpenBankingConsentPage()
    {
        InitializeComponent();
    }
}
