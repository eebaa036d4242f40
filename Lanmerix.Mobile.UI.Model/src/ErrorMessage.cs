/*
 * Holds a category, title and message fixed at construction, with no setters.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public class ErrorMessage
    {
        public ErrorMessage(string category, string title, string message)
        {
            this.Category = category;
            this.Title = title;
            this.Message = message;
        }

        public string Category { get; }

        public string Message { get; }

        public string Title { get; }
    }
}
