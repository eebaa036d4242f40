/*
 * Wraps a root page in a NavigationPage and adds no behaviour.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public class SimpleNavigationPage : NavigationPage
{
    public SimpleNavigationPage(Page page) : base(page)
    { }
}
