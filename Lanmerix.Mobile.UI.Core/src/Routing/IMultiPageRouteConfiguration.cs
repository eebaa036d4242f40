using System;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Represents the possible ways to configure a multi-page route e.g. what pages
/// should be associated with it, and whether or not the navigation stack should
/// be cleared to form the new root of the tab.
/// </summary>
public interface IMultiPageRouteConfiguration
{
    /// <summary>
    /// Associates the route with a specific page.
    /// </summary>
    IMultiPageRouteConfiguration With<TModel, TPage>()
        where TModel : IPageViewModel
        where TPage : Page, new();

    /// <summary>
    /// Associates the route with a specific page, and specifies via the supplied
    /// function if that page should actually be pushed onto the stack or not.
    /// </summary>
    IMultiPageRouteConfiguration WithOptional<TModel, TPage>(Func<bool> isEnabled)
        where TModel : IPageViewModel
        where TPage : Page, new();

    /// <summary>
    /// Pop of all of the previous pages when opening the route. Useful when the page
    /// is intended to be the new root of the tab.
    /// </summary>
    IMultiPageRouteConfiguration ClearHistory(bool value = true);
}
