/*
 * Picker views expose the title of their selected item as a read-only string.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public interface IPickerView
{
    string SelectedItemTitle { get; }
}
