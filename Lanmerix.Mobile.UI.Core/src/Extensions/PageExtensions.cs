/*
 * Page helpers for matching a page to a view model type and for enumerating typed descendants of a
 * ContentPage through the ILayoutController overload in ViewExtensions.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class PageExtensions
    {
        public static bool IsForViewModelType(this Page page, Type viewType)
        {
            // Compares exact runtime types, so a subclass of viewType does not match.
            if (page.BindingContext?.GetType() == viewType)
            {
                return true;
            }
            else if (page is NavigationPage)
            {
                // For a NavigationPage, the binding context of the root page decides.
                return ((NavigationPage)page).Navigation.NavigationStack[0].BindingContext?.GetType() == viewType;
            }
            else
            {
                return false;
            }
        }

        public static IEnumerable<T> DescendantsOfType<T>(this Page page, Func<Element, bool> shouldReturnChildren = null) where T : VisualElement
        {
            // Other page types yield nothing. The content itself comes first, and its descendants
            // are searched only when it is an ILayoutController.
            if (page is ContentPage)
            {
                var contentPage = page as ContentPage;
                if (contentPage.Content is T)
                {
                    yield return contentPage.Content as T;
                }

                var controller = contentPage.Content as ILayoutController;
                if (controller != null)
                {
                    foreach (var entryChild in controller.DescendantsOfType<T>(shouldReturnChildren))
                        yield return entryChild;
                }
            }
        }
    }
}
