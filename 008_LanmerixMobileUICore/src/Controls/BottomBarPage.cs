namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The tab host shown after login, its tabs along the bottom.
/// </summary>
public class BottomBarPage : TabbedPage
{
}
