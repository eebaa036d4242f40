/*
 * Holds the integer id of a money transfer.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public class MoneyTransferResult
    {
        public int Id { get; set; }
    }
}
