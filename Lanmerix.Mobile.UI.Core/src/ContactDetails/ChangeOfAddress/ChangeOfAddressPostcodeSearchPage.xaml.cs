/*
 * Forwards the postcode field's focus gained and lost events from this page to its view model.
 */
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

namespace Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;

public partial class ChangeOfAddressPostcodeSearchPage
{
    /// <summary>
    /// Null when the binding context is unset or of another type, so both focus handlers then do
    /// nothing.
    /// </summary>
    private ChangeOfAddressPostcodeSearchViewModel? ViewModel => BindingContext as ChangeOfAddressPostcodeSearchViewModel;
    
    public ChangeOfAddressPostcodeSearchPage()
    {
        InitializeComponent();
    }

    private void PostcodeGainedFocus(object? sender, EventArgs e)
    {
        ViewModel?.PostcodeGainedFocus();
    }

    private void PostcodeLostFocus(object? sender, EventArgs e)
    {
        ViewModel?.PostcodeLostFocus();
    }
}
