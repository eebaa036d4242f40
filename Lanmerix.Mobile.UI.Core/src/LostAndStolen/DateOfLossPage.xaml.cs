/*
 * Code-behind for a date-of-loss page that copies an entry's focus state into the bound view
 * model's IsFocused flag.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class DateOfLossPage : LanmerixContentPage
{
    /// <summary>
    /// Null whenever BindingContext is unset or another type, so the focus handler checks it first.
    /// </summary>
    private DateOfLossViewModel ViewModel => BindingContext as DateOfLossViewModel;

    public DateOfLossPage()
    {
        InitializeComponent();
    }

    private void EntryFocusChanged(object sender, FocusEventArgs e)
    {
        if (ViewModel != null)
            ViewModel.IsFocused = e.IsFocused;
    }
}
