using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Devices;
using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Default router.
/// </summary>
[ExcludeFromCodeCoverage]
public class DefaultRouter : Router
{
    /// <summary>
    /// Create a new instance of <see cref="DefaultRouter"/>.
    /// </summary>
    /// <param name="config">The route config</param>
    /// <param name="rootPage">Entry page to the app</param>
    /// <param name="viewModelProvider">Function to provide instances of view models.</param>
    /// <param name="messengerHub">The instance of the messenger.</param>
    public DefaultRouter(
        RouteConfig config,
        NavigationPage rootPage,
        Func<Type, IPageViewModel> viewModelProvider,
        IMessengerHub messengerHub)
        : base(config, messengerHub)
    {
        this.viewModelProvider = viewModelProvider;

        // Set the root page directly.
        this.RootPage = rootPage;
    }

    /// <summary>
    /// The page currently visible.
    /// </summary>
    public override Page VisiblePage => this.FindCurrentModal() ?? this.FindCurrentPage();

    private readonly Func<Type, IPageViewModel> viewModelProvider;

    protected override async Task HandleBack(bool toRoot = false)
    {
        var modal = this.FindCurrentModal();
        var page = this.FindCurrentPage();

        if (modal != null)
        {
            // On Android the whole modal is dismissed even when it holds several pages, so going
            // back never steps through a modal's own stack there.
            if (modal.Navigation.NavigationStack.Count == 1 ||
                DeviceInfo.Current.Platform == DevicePlatform.Android)
            {
                // Only entry in stack, remove the modal.
                await this.DismissModal();
                if (toRoot)
                {
                    // After dismissing the modal, recursing with toRoot also pops the underlying
                    // page stack to its root; once the modal stack is empty the next call takes
                    // the page branch.
                    await this.HandleBack(true);
                }
            }
            else
            {
                await this.HandleNavigation(modal.Navigation, toRoot);
            }

            // A modal absorbs the back action, so the page beneath is only touched by the
            // recursive call when going back to the root.
            return;
        }

        if (page != null)
        {
            await this.HandleNavigation(page.Navigation, toRoot);
        }
    }

    private async Task HandleNavigation(INavigation navigation, bool toRoot)
    {
        if (toRoot)
        {
            await navigation.PopToRootAsync();
        }
        else
        {
            await navigation.PopAsync();
        }
    }

    #region Open handlers

    protected override async Task HandleRoute(ModalPageRoute route, OpenViewMessage message)
    {
        var modalPage = await this.CreatePageAsync(route.Mapping, message.ViewInitializer);
        // Init is started before the page is pushed and awaited afterwards, so view model loading
        // overlaps the transition.
        var initTask = this.InitPage(modalPage);

        // Routing by type name: any view type whose name contains "Popup" is shown through Mopups
        // instead of the modal stack, and its init is awaited only after the push.
        if (message.ViewType.Name.Contains("Popup"))
        {
            await MopupService.Instance.PushAsync(modalPage as Mopups.Pages.PopupPage);
            await initTask;
            return;
        }

        // Only the first modal is inspected; a modal that is a NavigationPage receives further
        // modal routes as pushed child pages, so only one modal layer is ever opened through this
        // path.
        var currentModal = this.RootPage.Navigation.ModalStack.FirstOrDefault();

        if (currentModal is NavigationPage modalNavigationPage)
        {
            // If only allowing a single modal, check it first.
            if (route.OnlyShowOnce)
            {
                if (modalNavigationPage.CurrentPage?.GetType() == modalPage.GetType())
                {
                    return;
                }
            }

            // Existing modal NavigationPage exists, open as child page.
            await this.OpenPage(modalNavigationPage, modalPage, message.HistoryAction ?? route.HistoryAction);
        }
        else
        {
            // No modal available, open modal directly.
            await this.OpenModal(modalPage);
        }

        await initTask;
    }

    protected override async Task HandleRoute(SinglePageRoute route, OpenViewMessage message)
    {
        message.PrintInDebugLog();
        // Opening a single page always closes an open modal first, so the new page lands in the
        // main stack rather than behind the modal.
        await this.DismissModal();

        if (!route.Mapping.IsEnabled())
        {
            if (route.Mapping.FallbackViewType != null)
            {
                // Fallback to an alternative view.
                message.ViewType = route.Mapping.FallbackViewType;
                // The fallback view gets an empty initializer because the original initializer was
                // written for the disabled view's model type.
                message.ViewInitializer = _ => { };
                // The fallback type is dispatched through its own route handler, so it may be a
                // modal, single or multi page route.
                await this.GetRouteHandler(route.Mapping.FallbackViewType)
                    .Invoke(route.Mapping.FallbackViewType, message);
            }

            return;
        }

        var page = await this.CreatePageAsync(route.Mapping, message.ViewInitializer);
        var initTask = this.InitPage(page);

        // BringToFront pushes onto the root stack; otherwise the page goes into the innermost
        // NavigationPage, e.g. the stack inside the current tab.
        var container = route.BringToFront ? this.RootPage : this.FindContextualNavigationPage();
        await this.OpenPage(container, page, message.HistoryAction ?? route.HistoryAction);

        // Perform any page init concurrently before the page actually appears.
        await initTask;
    }

    protected override async Task HandleRoute(MultiPageRoute route, Type invokedType, OpenViewMessage message)
    {
        message.PrintInDebugLog();
        await this.DismissModal();

        if (this.IsPageContainerFor(this.RootPage.CurrentPage, invokedType))
        {
            // Existing bottom tab page, just switch to the tab for the viewModel instead.
            var bottomBarPage = (MultiPage<Page>)this.RootPage.CurrentPage;
            // Selecting an existing tab reuses its view model, so message.ViewInitializer is not
            // applied in this branch.
            bottomBarPage.CurrentPage = bottomBarPage.Children.FirstOrDefault(x => x.IsForViewModelType(invokedType));

            // Also pop to root of that tab if that tab page is a navigation page.
            if (bottomBarPage.CurrentPage is NavigationPage navigableTab)
            {
                await navigableTab.PopToRootAsync();
            }
        }
        else
        {
            // No existing bottom page, create a new one.
            var initTasks = new List<Task>();
            var pages = new List<Page>();

            // Create the pages to put inside the container.
            foreach (var mapping in route.Mappings.Where(m => m.IsEnabled()))
            {
                // Only the tab for the invoked type receives the caller's initializer; the other
                // tabs get an empty one.
                var page = await this.CreatePageAsync(
                    mapping,
                    mapping.ViewType == invokedType ? message.ViewInitializer : _ => { });
                pages.Add(page);
                initTasks.Add(this.InitPage(page));
            }

            // Awaiting this here seems wrong but we need the await to perform init BEFORE adding the page to give it
            // time to react to view models that initialize its properties.
            await Task.WhenAll(initTasks);

            // Create the container and add the pages.
            var containerPage = new BottomBarPage();
            NavigationPage.SetHasNavigationBar(containerPage, false);
            foreach (var page in pages)
            {
                containerPage.Children.Add(page);
            }

            // Switch to the initial type tab page.
            containerPage.CurrentPage = containerPage.Children.FirstOrDefault(x => x.IsForViewModelType(invokedType));

            await this.OpenPage(this.RootPage, containerPage, message.HistoryAction ?? route.HistoryAction);
        }
    }

    #endregion

    protected override void HandleRemovePreviousPage()
    {
        var page = this.FindCurrentPage();

        if (page == null)
        {
            return;
        }

        // Fewer than three entries means the previous page is the root or nothing; the root is
        // never removed, e.g. with [A, B] nothing happens, with [A, B, C] B is removed.
        if (page.Navigation.NavigationStack.Count < 3)
        {
            return;
        }

        var previous = page.Navigation.NavigationStack[page.Navigation.NavigationStack.Count - 2];

        page.Navigation.RemovePage(previous);
    }

    private bool IsPageContainerFor(Page page, Type viewType)
    {
        return page is MultiPage<Page> container && container.Children.Any(x => x.IsForViewModelType(viewType));
    }
    
    /// <summary>
    /// The view model is created and initialized on the calling thread before the page exists; the
    /// page is built on the main thread and bound afterwards.
    /// </summary>
    private async Task<Page> CreatePageAsync(PageMapping mapping, Action<IPageViewModel> viewInitializer)
    {
        var viewModel = this.viewModelProvider(mapping.ViewType);
        viewInitializer(viewModel);

        // Creating the page on the main thread, where its bindings are applied too.
        var page = await MainThread.InvokeOnMainThreadAsync(() =>
        {
            var createdPage = mapping.PageFactory();

            // The handlers are attached once per page, so each Appearing or Disappearing forwards
            // to whatever BindingContext the page has at that moment, including one swapped in by
            // OpenPage.
            createdPage.Appearing += (sender, e) =>
            {
                var page = (Page)sender;
                switch (page)
                {
                    // This case must stay before ContentPage, assuming LanmerixContentPageBase
                    // derives from ContentPage, or tab pages would receive appearing calls twice.
                    case LanmerixContentPageBase:
                        if ((page as LanmerixContentPageBase)!.IsTabPage)
                        {
                            // Handled by the parent page for each tab page.
                            break;
                        }

                        ((IPageViewModel)page.BindingContext).OnAppearingAsync().LogIfFaulted();
                        break;
                    case ContentPage:
                        ((IPageViewModel)page.BindingContext).OnAppearingAsync().LogIfFaulted();
                        break;
                }
            };
            // Disappearing casts the BindingContext without a type check, so every page created
            // here must carry an IPageViewModel.
            createdPage.Disappearing += (sender, _) =>
            {
                var page = (Page)sender;
                ((IPageViewModel)page.BindingContext).OnDisappearingAsync().LogIfFaulted();
            };

            return createdPage;
        });

        page.BindingContext = viewModel;
        NavigationPage.SetHasNavigationBar(page, false);

        return page;
    }

    private NavigationPage CreateNavigateWrapperForTabPages(Page page)
    {
        var wrapperPage = new NavigationPage(page);
        wrapperPage.SetBinding(Page.TitleProperty, new Binding(Page.TitleProperty.PropertyName, source: page));
        wrapperPage.SetBinding(NavigationPage.IconImageSourceProperty,
            new Binding(NavigationPage.IconImageSourceProperty.PropertyName, source: page));
        NavigationPage.SetHasNavigationBar(wrapperPage, false);

        return wrapperPage;
    }

    private NavigationPage CreateWrapperNavigationPage(Page page)
    {
        var wrapperPage = new SimpleNavigationPage(page);
        wrapperPage.SetBinding(Page.TitleProperty, new Binding(Page.TitleProperty.PropertyName, source: page));
        wrapperPage.SetBinding(NavigationPage.IconImageSourceProperty,
            new Binding(NavigationPage.IconImageSourceProperty.PropertyName, source: page));
        NavigationPage.SetHasNavigationBar(wrapperPage, false);

        return wrapperPage;
    }

    private async Task<bool> DismissModal()
    {
        // Dismiss modal if already present.
        if (this.RootPage.Navigation.ModalStack.Any())
        {
            await this.RootPage.Navigation.PopModalAsync();
            return true;
        }

        return false;
    }

    private Page FindCurrentPage()
    {
        var current = this.RootPage as Page;
        while (current is IPageContainer<Page> container)
        {
            current = container.CurrentPage;
        }

        return current;
    }

    private Page FindCurrentModal()
    {
        return this.RootPage
            .Navigation
            .ModalStack
            .FirstOrDefault() is NavigationPage
        {
            // Only a modal wrapped in a NavigationPage is recognised; any other modal page yields
            // null and is treated as absent.
            CurrentPage: var modal
        }
            ? modal
            : null;
    }

    private NavigationPage FindContextualNavigationPage()
    {
        var containerPage = this.RootPage;
        var current = this.RootPage as Page;

        while (current is IPageContainer<Page> container)
        {
            current = container.CurrentPage;
            // Walks down nested containers keeping the deepest NavigationPage seen, falling back
            // to the root when none is nested.
            containerPage = container as NavigationPage ?? containerPage;
        }

        return containerPage;
    }

    private async Task OpenModal(Page page)
    {
        var navPage = this.CreateWrapperNavigationPage(page);
        var currentPage = this.VisiblePage;

        var didTransition = await this.TransitionOut(currentPage, page);
        // When the outgoing page ran its own transition, the platform animation is turned off to
        // avoid animating twice.
        await this.RootPage.Navigation.PushModalAsync(navPage, !didTransition);

        if (didTransition)
        {
            // Reset runs after the push so the outgoing page is restored while hidden, ready if
            // the user navigates back to it.
            this.TransitionReset(currentPage);
        }
    }

    private async Task OpenPage(NavigationPage containerPage, Page nextPage, HistoryAction historyAction)
    {
        nextPage.SetValue(NavigationPage.HasBackButtonProperty, false);
        var currentPage = this.VisiblePage;
        // Opening a page of the same type as the visible one pushes nothing; the visible page only
        // takes the new view model, and the history action is not applied.
        if (currentPage?.GetType() != nextPage?.GetType())
        {
            var didTransition = await this.TransitionOut(currentPage, nextPage);

            await containerPage.PushAsync(nextPage, !didTransition);

            if (didTransition)
            {
                this.TransitionReset(currentPage);
            }

            var stack = containerPage.Navigation.NavigationStack;
            // History rules are applied to the container's stack after the push, so they see the
            // new page on top.
            HistoryHandler.Handle(historyAction, this.RootPage.Navigation, stack);
        }
        else
        {
            currentPage.BindingContext = nextPage.BindingContext;
        }
    }

    private Task InitPage(Page page)
    {
        // Pages without an IPageViewModel get an already finished task, so callers can always
        // await the result.
        return page.BindingContext is IPageViewModel viewModel ? viewModel.InitAsync() : Task.FromResult(0);
    }

    private Task<bool> TransitionOut(Page currentPage, Page nextPage)
    {
        return currentPage is ITransitionOut transitionOut
            ? transitionOut.TransitionOut(nextPage)
            : Task.FromResult(false);
    }

    private void TransitionReset(Page page)
    {
        (page as ITransitionOut)?.Reset();
    }
}
