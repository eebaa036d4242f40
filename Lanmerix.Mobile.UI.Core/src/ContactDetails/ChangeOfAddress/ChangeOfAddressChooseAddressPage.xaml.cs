/*
 * Code-behind for a page whose only logic is loading its XAML-defined layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class ChangeOfAddressChooseAddressPage : LanmerixContentPage
{
    /// <summary>
    /// InitializeComponent is generated from the XAML partial; named elements exist only after it
    /// runs.
    /// </summary>
    public ChangeOfAddressChooseAddressPage() => InitializeComponent();
}
