using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The tab host shown after login, its tabs along the bottom. The router leaves the appearing of the
/// tabs marked IsTabPage to their host: such a tab on show appears with the host and on each change of tab.
/// </summary>
public class BottomBarPage : TabbedPage
{
    private bool isShown;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        isShown = true;
        CurrentTabAppearing();
    }

    protected override void OnDisappearing()
    {
        isShown = false;
        base.OnDisappearing();
    }

    protected override void OnCurrentPageChanged()
    {
        base.OnCurrentPageChanged();
        if (isShown)
            CurrentTabAppearing();
    }

    private void CurrentTabAppearing() => (CurrentPage is LanmerixContentPageBase { IsTabPage: true } tab ? tab.BindingContext as IPageViewModel : null)?.OnAppearingAsync().LogIfFaulted();
}
