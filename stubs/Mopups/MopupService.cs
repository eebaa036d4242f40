// Stand-in for Mopups.Services.MopupService / IPopupNavigation (Mopups package): the stack of popups shown
// above the app's pages. The phone stand-in reads PopupStack to show the top popup first.
namespace Mopups.Services;

using Mopups.Pages;

public interface IPopupNavigation
{
    IReadOnlyList<PopupPage> PopupStack { get; }
    Task PushAsync(PopupPage page, bool animate = true);
    Task PopAsync(bool animate = true);
    Task PopAllAsync(bool animate = true);
}

public static class MopupService
{
    public static IPopupNavigation Instance { get; } = new PopupNavigation();

    internal static Task RemovePageAsync(PopupPage page) => ((PopupNavigation)Instance).RemovePageAsync(page);

    private sealed class PopupNavigation : IPopupNavigation
    {
        private readonly List<PopupPage> stack = new();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (stack) return stack.ToArray(); }
        }

        /// <summary>
        /// The animate argument is ignored and the returned task is already complete, so nothing
        /// waits for an animation; the Mopups library itself plays the page's animation when
        /// animate is true.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            ArgumentNullException.ThrowIfNull(page);
            lock (stack)
            {
                if (stack.Contains(page))
                    throw new InvalidOperationException("The page is already in the popup stack.");
                stack.Add(page);
            }
            // A popup sits above the app: it takes the app's resources and appears.
            page.Parent ??= Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (stack)
            {
                if (stack.Count == 0)
                    return Task.FromException(new InvalidOperationException("No popup in the popup stack."));
                page = stack[^1];
            }
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            foreach (var page in PopupStack.Reverse())
                await RemovePageAsync(page, animate);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            lock (stack)
            {
                if (!stack.Remove(page))
                    throw new InvalidOperationException("The page is not in the popup stack.");
            }
            page.SendDisappearing();
            if (page.Parent == Application.Current)
                page.Parent = null;
            return Task.CompletedTask;
        }
    }
}
