/*
 * Queues requests to open views and dispatches each one to the handler of the route configured for
 * its view model type; the page work itself is left to subclasses. The constructor turns every
 * mapping in a RouteConfig into an entry of a type-to-handler table. Goto filters and enqueues a
 * message, then drains the queue on the main thread. Draining, going back and removing the
 * previous page all take the same async lock, so these operations run one at a time.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.Controls;
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.UI.Model;

    public abstract class Router
    {
        private readonly ConcurrentQueue<OpenViewMessage> _viewQueue = new();
        private readonly IMessengerHub _messenger;
        private readonly AsyncLock locker = new();
        /// <summary>
        /// Keys are view model types. Dictionary.Add throws if any two mappings, in any route kind,
        /// share a view type.
        /// </summary>
        private Dictionary<Type, RouteHandler> handlers = new Dictionary<Type, RouteHandler>();

        protected Router(RouteConfig config, IMessengerHub messenger)
        {
            _messenger = messenger;

            foreach (ModalPageRoute mpr in config.ModalPageRoutes)
            {
                handlers.Add(
                    mpr.Mapping.ViewType,
                    (vt, msg) => HandleRoute(mpr, msg));
            }

            foreach (SinglePageRoute spd in config.SinglePageRoutes)
            {
                handlers.Add(
                    spd.Mapping.ViewType,
                    (vt, msg) => HandleRoute(spd, msg));
            }

            foreach (MultiPageRoute mpd in config.MultiPageRoutes)
            {
                foreach (PageMapping routes in mpd.Mappings)
                {
                    // Every mapping of a multi-page route points to the same route. The invoked
                    // type is passed on so the handler knows which mapping was requested.
                    handlers.Add(
                        routes.ViewType,
                        (vt, msg) => HandleRoute(mpd, vt, msg));
                }
            }
        }

        public NavigationPage RootPage { get; protected set; }

        public abstract Page VisiblePage { get; }

        public Task Goto(OpenViewMessage message)
        {
            if (message is null)
            {
                // The broadcast is not awaited. The event carries only its name because the
                // message is null.
                _messenger.BroadcastAsync(
                    FirebaseAnalyticsRouterFailureMessage.Create(null, RootPage));

                return Task.CompletedTask;
            }

            // Messages stay queued while they are handled. So a message that may not queue is
            // dropped whenever another one is pending or in progress, and the same goes for a
            // second request for a view type already there.
            if (!message.CanQueue &&
                _viewQueue.Any())
            {
                return Task.FromResult(0);
            }

            if (_viewQueue.Any(x => x.ViewType == message.ViewType))
            {
                return Task.FromResult(0);
            }

            _viewQueue.Enqueue(message);

            // A drain already running under the lock picks up this message in its loop. This call
            // then waits for the lock and processes whatever remains.
            return MainThread.InvokeOnMainThreadAsync(ProcessQueue);
        }

        protected abstract Task HandleBack(bool toRoot = false);

        protected RouteHandler GetRouteHandler(Type viewType)
        {
            if (!handlers.ContainsKey(viewType))
            {
                throw new InvalidOperationException($"No route configured for {viewType.Name}");
            }

            return handlers[viewType];
        }

        private async Task ProcessQueue()
        {
            using (await locker.LockAsync())
            {
                while (_viewQueue.Any())
                {
                    // Peek keeps the message at the head while it is handled, which is what the
                    // checks in Goto see. A failed peek leaves message null, reports an event
                    // without properties and stops draining.
                    if (!_viewQueue.TryPeek(out OpenViewMessage message))
                    {
                        await _messenger.BroadcastAsync(
                            FirebaseAnalyticsRouterFailureMessage.Create(message, RootPage));
                        return;
                    }

                    Type viewType = message?.ViewType;

                    // The message is dequeued here, so it does not stay at the head of the queue.
                    if (viewType is null)
                    {
                        await _messenger.BroadcastAsync(
                            FirebaseAnalyticsRouterFailureMessage.Create(message, RootPage));
                        _viewQueue.TryDequeue(out OpenViewMessage _);
                        continue;
                    }

                    try
                    {
                        // An unmapped view type makes GetRouteHandler throw, which takes the same
                        // log, dequeue and rethrow path as a handler failure.
                        RouteHandler handler = GetRouteHandler(viewType);
                        await handler(viewType, message);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Logger.Crit($"Failed to handle {nameof(OpenViewMessage)} for {viewType}");
                        Logger.Exception(ex);

                        // The rethrow ends the drain. Later messages stay queued until the next
                        // Goto starts another drain.
                        throw;
                    }
                    finally
                    {
                        // Runs on success, on continue and on exception, so the handled message
                        // leaves the queue in each case.
                        _viewQueue.TryDequeue(out OpenViewMessage _);
                    }
                }
            }
        }

        protected abstract Task HandleRoute(ModalPageRoute route, OpenViewMessage message);

        protected abstract Task HandleRoute(SinglePageRoute route, OpenViewMessage message);

        protected abstract Task HandleRoute(MultiPageRoute route, Type invokedType, OpenViewMessage message);

        public async Task PopAsync(bool toRoot = false)
        {
            using (await locker.LockAsync())
            {
                await HandleBack(toRoot);
            }
        }

        public async Task RemovePreviousPageAsync()
        {
            using (await locker.LockAsync())
            {
                HandleRemovePreviousPage();
            }
        }

        protected abstract void HandleRemovePreviousPage();

        protected delegate Task RouteHandler(Type viewType, OpenViewMessage message);
    }
}
