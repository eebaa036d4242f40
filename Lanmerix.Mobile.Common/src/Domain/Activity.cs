namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// One management-information event: where in the app (category, screen, component) the
    /// user did what (action).
    /// </summary>
    public class Activity
    {
        public string Category { get; set; }

        public string Screen { get; set; }

        public string Component { get; set; }

        public string Action { get; set; }

        public string Description { get; set; }
    }
}
