/*
 * Bindable row for the address picker: holds one address's display text, its lookup reference and
 * whether it is ticked, and raises change notifications through SetProperty on each set.
 */
namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class AddressListItem : ViewModelBase
{
    private string? _address;
    private string? _reference;
    private bool _isChecked;

    public string? Address
    {
        get => _address;

        set => SetProperty(ref _address, value);
    }

    public string? Reference
    {
        get => _reference;

        set => SetProperty(ref _reference, value);
    }

    public bool IsChecked
    {
        get => _isChecked;
        set => SetProperty(ref _isChecked, value);
    }
}
