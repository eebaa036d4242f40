/*
 * Screen model for a picker test page that exposes a selected index, a selected value, a motion
 * flag and a fixed list of employment options, raising change notifications through SetProperty.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class LanmerixPickerTestPageViewModel : PageViewModelBase
{
    public LanmerixPickerTestPageViewModel(IMessengerHub messenger)
        : base(messenger)
    {
    }

    int selectedItemIndex;
    public int SelectedItemIndex
    {
        get => selectedItemIndex;
        set => SetProperty(ref selectedItemIndex, value);
    }
    
    string? selectedItemValue;
    public string? SelectedItemValue
    {
        get => selectedItemValue;
        set => SetProperty(ref selectedItemValue, value);
    }

    bool inMotion;
    public bool InMotion
    {
        get => inMotion;
        set => SetProperty(ref inMotion, value);
    }

    /// <summary>
    /// Each read builds a new list with the same six entries, so a binding receives a fresh
    /// instance each time it reads the property.
    /// </summary>
    public List<string> EmploymentPickerData => new()
    {
        "Full time employed",
        "Part time employed",
        "Self employed",
        "Unemployed",
        "Another option",
        "More options",
    };

}
