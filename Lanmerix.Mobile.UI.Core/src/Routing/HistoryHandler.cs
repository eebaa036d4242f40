/*
 * Trims the navigation back stack according to a route's history action, and never removes the
 * topmost page. The last element of the stack is the top, so each removal walks from just below
 * the top toward the root. Each page that is dropped is passed to RemovePage on the navigation.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.UI.Model;

    public static class HistoryHandler
    {
        public static void Handle(HistoryAction action, INavigation navigation, IReadOnlyList<Page> stack)
        {
            // An action of none of the four kinds, including null, removes nothing.
            if (action is HistoryAction.ClearAllHistoryAction)
            {
                ClearAll(navigation, stack);
            }
            else if (action is HistoryAction.ClearNPagesHistoryAction cnph)
            {
                ClearNPages(navigation, stack, cnph.NumberOfPages);
            }
            else if (action is HistoryAction.ClearToPageHistoryAction ctph)
            {
                ClearToPage(navigation, stack, ctph.ClearToTypes.ToArray());
            }
            else if (action is HistoryAction.ClearPageHistoryAction cph)
            {
                ClearPage(navigation, stack, cph.TypeToClear);
            }
        }

        /// <summary>
        /// Removes up to n pages directly below the top. For the stack [Root, A, B, Top] and n = 2
        /// it removes B, then A; an n of zero or less removes nothing.
        /// </summary>
        private static void ClearNPages(INavigation navigation,
                                        IReadOnlyList<Page> stack,
                                        int n)
        {
            // Excluding the topmost page
            foreach (Page page in stack.Reverse().Skip(1))
            {
                if (n <= 0)
                {
                    break;
                }

                navigation.RemovePage(page);
                n--;
            }
        }

        /// <summary>
        /// Every page under the top is removed, the root page included.
        /// </summary>
        private static void ClearAll(INavigation navigation, IReadOnlyList<Page> stack)
        {
            // Excluding the topmost page
            foreach (Page page in stack.Reverse().Skip(1))
            {
                navigation.RemovePage(page);
            }
        }

        /// <summary>
        /// The first listed type found anywhere below the top page wins, even if a later listed type
        /// sits nearer the top.
        /// </summary>
        private static void ClearToPage(INavigation navigation,
                                        IReadOnlyList<Page> stack,
                                        Type[] pageTypes)
        {
            Type typeToFind = null;
            foreach (Type type in pageTypes)
            {
                if (stack.Reverse().Skip(1).Any(p => p.GetType() == type))
                {
                    typeToFind = type;
                    break;
                }
            }

            // If no listed type is below the top page, the history is left untouched rather than
            // cleared.
            if (typeToFind == null)
            {
                Logger.Warn("Could not clear navigation stack to specified pages.");

                return;
            }

            // Excluding the topmost page
            foreach (Page page in stack.Reverse().Skip(1).TakeWhile(p => p.GetType() != typeToFind))
            {
                navigation.RemovePage(page);
            }
        }

        private static void ClearPage(INavigation navigation, IReadOnlyList<Page> stack, Type pageType)
        {
            // This check covers the whole stack, top included, while removal skips the top. So a
            // match on the top page alone gives no warning and removes nothing.
            if (!stack.Any(p => p.GetType() == pageType))
            {
                Logger.Warn("Could not clear page from stack as it was not found.");

                return;
            }

            // Excluding the topmost page
            foreach (Page page in stack.Reverse().Skip(1))
            {
                // Every matching page below the top is removed, not just the nearest one.
                if (page.GetType() == pageType)
                {
                    navigation.RemovePage(page);
                }
            }
        }
    }
}
