using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

/// <summary>
/// Represents the page in the change of address journey that asks whether the card sent to the address was received.
/// </summary>
public partial class ChangeOfAddressCardSentToPage : LanmerixContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ChangeOfAddressCardSentToPage"/> class.
    /// </summary>
    public ChangeOfAddressCardSentToPage()
    {
        // Builds the layout from the XAML; its inner bindings are compiled against
        // ChangeOfAddressCardSentToViewModel.
        InitializeComponent();
    }
}
