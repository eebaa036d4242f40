using System;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Represents the possible ways to configure a single page route e.g.
/// whether or not the navigation stack should be cleared or bought to
/// the back, or if a new page instance should be created.
/// </summary>
public interface ISinglePageRouteConfiguration
{
    /// <summary>
    /// Pops all pages before this one when navigation to that page.
    ///
    /// Suitable for when the new page becomes the new root of the tab.
    /// </summary>
    ISinglePageRouteConfiguration ClearHistory(bool value = true);

    /// <summary>
    /// Pops pages until the relevant page type is reached.
    /// </summary>
    ISinglePageRouteConfiguration ClearHistoryTo<T>() where T : ContentPage;

    /// <summary>
    /// Removes the page from the navigation stack if found.
    /// </summary>
    ISinglePageRouteConfiguration ClearPage<T>() where T : ContentPage;

    /// <summary>
    /// Brings the page to the front of the navigation stack
    /// if it is already open in the tab.
    /// </summary>
    ISinglePageRouteConfiguration BringToFront(bool value = true);

    /// <summary>
    /// Represents an at-least-once OR. Pops the current stack before navigating
    /// to <typeparamref name="T"/>.
    /// For example: if configuring the route for pages A, B and C, and page B is linked with
    /// .With&lt;PageB&gt;().Or&lt;PageC&gt;() the page will be cleared if the following conditions are met:
    /// <ul>
    ///     <li>Constraint: Navigating to this route will clear the page A from the stack if found, leaving A-B</li>
    ///     <li>Requirement: Navigating to B will not clear the stack, leaving A-B.</li>
    ///     <li>Requirement: Navigating to C will clear the currently loaded page which will be one of A or B, leaving A-C.</li>
    /// </ul>
    /// </summary>
    /// <typeparam name="T">The page that will clear the current page if the OR (||) is true</typeparam>
    ISinglePageRouteConfiguration Or<T>() where T : ContentPage;
    /// <summary>
    /// Dispose of this page if <paramref name="isEnabled"/> evaluates to false.
    /// Useful if a page in the stack should only be shown for A/B testing.
    /// </summary>
    /// <typeparam name="TModel">Route of the page to fallback to if <paramref name="isEnabled"/> returns false</typeparam>
    ISinglePageRouteConfiguration OptionalWithFallback<TModel>(Func<bool> isEnabled) where TModel : IPageViewModel;
}
