using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

/// <summary>
/// Page to show if the Money Transfer request has failed.
/// </summary>
public partial class MoneyTransferRequestFailedMessagePage : LanmerixContentPage
{
    /// <summary>
    /// Main constructor.
    /// </summary>
    public MoneyTransferRequestFailedMessagePage()
    {
        // Builds the XAML tree; its button commands bind only once a BindingContext is set.
        InitializeComponent();
    }
}
