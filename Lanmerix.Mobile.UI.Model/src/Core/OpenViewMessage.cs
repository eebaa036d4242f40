using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Asks the router to open the view of a view model type. For gives a message that is dropped
    /// while another request is pending; ForQueue one that waits its turn.
    /// </summary>
    public class OpenViewMessage
    {
        /// <summary>
        /// Names of the last two views opened (crash reports send them).
        /// </summary>
        public static string CurrentValue { get; private set; }

        public static string PreviousValue { get; private set; }

        public Type ViewType { get; set; }

        /// <summary>
        /// Applied to the new view model before its InitAsync; never null.
        /// </summary>
        public Action<IPageViewModel> ViewInitializer { get; set; } = _ => { };

        /// <summary>
        /// History change after opening; null leaves the route's own.
        /// </summary>
        public HistoryAction HistoryAction { get; set; }

        public bool CanQueue { get; private set; }

        public static OpenViewMessage For<T>(Action<T> initializer = null) where T : IPageViewModel
        {
            return new OpenViewMessage
            {
                ViewType = typeof(T),
                ViewInitializer = vm => initializer?.Invoke((T)vm)
            };
        }

        public static OpenViewMessage ForQueue<T>(Action<T> initializer = null) where T : IPageViewModel
        {
            var message = For(initializer);
            message.CanQueue = true;
            return message;
        }

        /// <summary>
        /// An app link names its view model with or without the ViewModel ending, e.g.
        /// vblapp://TakeFive opens TakeFiveViewModel. A link naming none gives null, which the
        /// router reports and ignores.
        /// </summary>
        public static OpenViewMessage ForAppLink(string url)
        {
            var name = url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3).Split('/', '?')[0];
            var viewType = typeof(OpenViewMessage).Assembly.GetTypes().FirstOrDefault(t =>
                !t.IsAbstract && typeof(IPageViewModel).IsAssignableFrom(t) &&
                (t.Name.Equals(name, StringComparison.OrdinalIgnoreCase) ||
                 t.Name.Equals(name + "ViewModel", StringComparison.OrdinalIgnoreCase)));

            return viewType == null ? null : new OpenViewMessage { ViewType = viewType };
        }

        /// <summary>
        /// Called by the router as it opens the view.
        /// </summary>
        public void PrintInDebugLog()
        {
            PreviousValue = CurrentValue;
            CurrentValue = ViewType?.Name;
            Logger.Debug($"Opening {CurrentValue} (previous {PreviousValue}), queued: {CanQueue}, history: {HistoryAction?.GetType().Name}");
        }
    }
}
