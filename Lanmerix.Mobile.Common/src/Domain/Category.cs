namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Spending category of a transaction.
    /// </summary>
    public class Category
    {
        public string Logo { get; set; }
    }
}
