/*
 * Collects route definitions through fluent calls and hands them out as a RouteConfig. Each Map
 * call creates a route and appends it to the matching list. It then returns a small wrapper that
 * edits that same route object, so chained options change the route already stored in the list.
 * Build gives the current lists to the new config and then starts fresh lists, so routes mapped
 * afterwards go only into the next config.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Maui.Controls;
    using Model;

    public class RouteConfigBuilder
    {
        private List<ModalPageRoute> modalPageRoutes;
        private List<SinglePageRoute> singlePageRoutes;
        private List<MultiPageRoute> multiPageRoutes;

        /// <summary>
        /// Calling Build here only creates the first set of empty lists, and the config it returns
        /// is discarded.
        /// </summary>
        public RouteConfigBuilder() => Build();

        public RouteConfig Build()
        {
            try
            {
                // The finally block runs after the config has captured the current lists. The
                // returned config therefore keeps them while the builder moves on to new ones.
                return new RouteConfig(modalPageRoutes, singlePageRoutes, multiPageRoutes);
            }
            finally
            {
                // Reset the builder so it can be used again
                modalPageRoutes = new List<ModalPageRoute>();
                singlePageRoutes = new List<SinglePageRoute>();
                multiPageRoutes = new List<MultiPageRoute>();
            }
        }

        public IModalRouteConfiguration MapModal<TModel, TPage>()
            where TModel : IPageViewModel
            where TPage : Page, new()
        {
            // The factory creates a new TPage instance every time it is called.
            return MapModal<TModel>(() => new TPage());
        }

        public IModalRouteConfiguration MapModal<TModel>(Func<Page> pageFactory)
            where TModel : IPageViewModel
        {
            // Repeated view model types are not checked here; the Router constructor adds each
            // ViewType with Dictionary.Add, which throws on a repeat.
            ModalPageRoute spd = new()
            {
                Mapping = new PageMapping(typeof(TModel), pageFactory),
            };

            modalPageRoutes.Add(spd);

            return new ModalRouteConfigurationImpl(spd);
        }

        public ISinglePageRouteConfiguration MapSinglePage<TModel, TPage>()
           where TModel : IPageViewModel
           where TPage : Page, new()
        {
            return MapSinglePage<TModel>(() => new TPage());
        }

        public ISinglePageRouteConfiguration MapSinglePage<TModel>(Func<Page> pageFactory)
            where TModel : IPageViewModel
        {
            SinglePageRoute spd = new()
            {
                Mapping = new PageMapping(typeof(TModel), pageFactory),
            };

            singlePageRoutes.Add(spd);

            return new SinglePageRouteConfigurationImpl(spd);
        }

        public IMultiPageRouteConfiguration MapMultiPage()
        {
            MultiPageRoute mpd = new();

            multiPageRoutes.Add(mpd);

            return new MultiPageRouteConfigurationImpl(mpd);
        }

        private class ModalRouteConfigurationImpl : IModalRouteConfiguration
        {
            private ModalPageRoute route;

            public ModalRouteConfigurationImpl(ModalPageRoute route)
            {
                this.route = route;
            }

            public IModalRouteConfiguration OnlyShowOnce()
            {
                route.OnlyShowOnce = true;

                return this;
            }
        }

        private class SinglePageRouteConfigurationImpl : ISinglePageRouteConfiguration
        {
            private SinglePageRoute route;

            public SinglePageRouteConfigurationImpl(SinglePageRoute route)
            {
                this.route = route;
            }

            public ISinglePageRouteConfiguration BringToFront(bool value = true)
            {
                route.BringToFront = value;

                return this;
            }

            public ISinglePageRouteConfiguration ClearHistory(bool value = true)
            {
                route.HistoryAction = HistoryAction.ClearAll;

                return this;
            }

            /// <summary>
            /// This replaces any earlier history action on the route. Or&lt;T&gt; can then append
            /// more page types to it.
            /// </summary>
            public ISinglePageRouteConfiguration ClearHistoryTo<T>()
                where T : ContentPage
            {
                route.HistoryAction = HistoryAction.ToPage(typeof(T));

                return this;
            }

            public ISinglePageRouteConfiguration ClearPage<T>()
                where T : ContentPage
            {
                route.HistoryAction = HistoryAction.ClearPage(typeof(T));

                return this;
            }

            /// <summary>
            /// Appends another page type to the list set by ClearHistoryTo. Order matters, because
            /// HistoryHandler keeps the first listed type found below the top page. If the route's
            /// current action is not a clear-to-page action, this throws InvalidOperationException.
            /// </summary>
            public ISinglePageRouteConfiguration Or<T>()
                where T : ContentPage
            {
                if (route.HistoryAction is not HistoryAction.ClearToPageHistoryAction h)
                {
                    throw new InvalidOperationException(
                        $"Router method '{nameof(Or)}' can only be used " +
                        $"on an existing {nameof(ClearHistoryTo)} route action.");
                }

                h.ClearToTypes.Add(typeof(T));

                return this;
            }

            /// <summary>
            /// Stores the check and the fallback view model type on the route's single mapping.
            /// This replaces the default check, which always returns true.
            /// </summary>
            public ISinglePageRouteConfiguration OptionalWithFallback<TModel>(Func<bool> isEnabled)
                where TModel : IPageViewModel
            {
                route.Mapping.IsEnabled = isEnabled;
                route.Mapping.FallbackViewType = typeof(TModel);

                return this;
            }
        }

        /// <summary>
        /// Each mapping added here is registered by the Router under its own view model type, and
        /// all of them point at this one route.
        /// </summary>
        private class MultiPageRouteConfigurationImpl : IMultiPageRouteConfiguration
        {
            private readonly MultiPageRoute route;

            public MultiPageRouteConfigurationImpl(MultiPageRoute route)
            {
                this.route = route;
            }

            public IMultiPageRouteConfiguration ClearHistory(bool value = true)
            {
                route.HistoryAction = HistoryAction.ClearAll;

                return this;
            }

            public IMultiPageRouteConfiguration With<TModel, TPage>()
                where TModel : IPageViewModel
                where TPage : Page, new()
            {
                route.Mappings.Add(new PageMapping(typeof(TModel), () => new TPage()));

                return this;
            }

            /// <summary>
            /// Works like With, but the mapping carries the given enablement check instead of the
            /// default, which always returns true.
            /// </summary>
            public IMultiPageRouteConfiguration WithOptional<TModel, TPage>(Func<bool> isEnabled)
                where TModel : IPageViewModel
                where TPage : Page, new()
            {
                route.Mappings.Add(new PageMapping(typeof(TModel), () => new TPage())
                {
                    IsEnabled = isEnabled,
                });

                return this;
            }
        }
    }
}
