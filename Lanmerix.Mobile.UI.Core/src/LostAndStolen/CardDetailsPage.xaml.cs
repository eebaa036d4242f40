using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class CardDetailsPage : LanmerixContentPage
{
    /// <summary>
    /// The constructor builds the page from XAML and does nothing more.
    /// </summary>
    public CardDetailsPage()
    {
        InitializeComponent();
    }
}
