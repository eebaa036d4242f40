namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Go back one page, or to the root with ToRoot; OneOffRootPop asks for the root this once
    /// (leaving a wizard).
    /// </summary>
    public class PopViewMessage
    {
        public bool ToRoot { get; set; }

        public bool OneOffRootPop { get; set; }
    }

    /// <summary>
    /// Removes the page under the visible one.
    /// </summary>
    public class RemovePreviousPageMessage
    {
    }

    /// <summary>
    /// Applies a history change to the current page stack without opening a page.
    /// </summary>
    public class HistoryActionMessage
    {
        public HistoryActionMessage(HistoryAction historyAction)
        {
            HistoryAction = historyAction;
        }

        public HistoryAction HistoryAction { get; }
    }

    /// <summary>
    /// Sent when the user accepts the terms of the given version.
    /// </summary>
    public class AcceptTermsMessage
    {
        public string TermsVersion { get; set; }
    }
}
