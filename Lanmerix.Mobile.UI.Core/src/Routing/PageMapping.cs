/*
 * Pairs a view model type with a factory for its page, plus an enablement check and a fallback
 * view type.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System;
    using Microsoft.Maui.Controls;

    public sealed class PageMapping
    {
        public PageMapping(Type viewType = null, Func<Page> pageFactory = null)
        {
            ViewType = viewType;
            PageFactory = pageFactory;
        }

        public Type ViewType { get; set; }

        public Func<Page> PageFactory { get; set; }

        /// <summary>
        /// A mapping counts as enabled unless a different check is supplied.
        /// </summary>
        public Func<bool> IsEnabled { get; set; } = () => true;

        public Type FallbackViewType { get; set; }
    }
}
