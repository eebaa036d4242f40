/*
 * Carries an integer amount, an account number and a sort code; unlike DirectDebit, the sort code
 * is stored exactly as given.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class MoneyTransfer
    {
        public int Amount { get; set; }

        public string AccountNumber { get; set; }

        public string SortCode { get; set; }
    }
}
