namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// A change to the page history made after a page opens; the top page always stays.
    /// </summary>
    public abstract class HistoryAction
    {
        /// <summary>
        /// Removes every page below the top.
        /// </summary>
        public static HistoryAction ClearAll => new ClearAllHistoryAction();

        /// <summary>
        /// Removes the n pages below the top.
        /// </summary>
        public static HistoryAction ClearNPages(int n) => new ClearNPagesHistoryAction(n);

        /// <summary>
        /// Removes the pages below the top down to the first page of the given type (more types
        /// can be added to ClearToTypes).
        /// </summary>
        public static ClearToPageHistoryAction ToPage(Type pageType) => new ClearToPageHistoryAction(pageType);

        /// <summary>
        /// Removes every page of the given type below the top.
        /// </summary>
        public static HistoryAction ClearPage(Type pageType) => new ClearPageHistoryAction(pageType);

        public class ClearAllHistoryAction : HistoryAction
        {
        }

        public class ClearNPagesHistoryAction : HistoryAction
        {
            public ClearNPagesHistoryAction(int numberOfPages)
            {
                NumberOfPages = numberOfPages;
            }

            public int NumberOfPages { get; }
        }

        public class ClearToPageHistoryAction : HistoryAction
        {
            public ClearToPageHistoryAction(Type pageType)
            {
                ClearToTypes.Add(pageType);
            }

            public List<Type> ClearToTypes { get; } = new List<Type>();
        }

        public class ClearPageHistoryAction : HistoryAction
        {
            public ClearPageHistoryAction(Type typeToClear)
            {
                TypeToClear = typeToClear;
            }

            public Type TypeToClear { get; }
        }
    }
}
