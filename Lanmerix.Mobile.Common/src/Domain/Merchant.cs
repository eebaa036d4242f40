/*
 * Pairs a merchant description with a logo string.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public class Merchant
    {
        public string Description { get; set; }
        public string Logo { get; set; }
    }
}
