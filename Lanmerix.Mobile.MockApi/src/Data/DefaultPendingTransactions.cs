/*
 * Builds a list of three transactions: two of 500 and one of -999. All are dated to the local
 * current day when the list is built.
 */
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultPendingTransactions : List<Transaction>
{
    public DefaultPendingTransactions()
        : base()
    {
        // Each entry reads DateTime.Today separately, so a list built across midnight could hold
        // two different dates.
        Add(new Transaction
        {
            Id = "pendingtrans1",
            Amount = 500,
            EffectiveDate = DateTime.Today,
            Description = "Pending transaction 1"
        });

        Add(new Transaction
        {
            Id = "pendingtrans1",
            Amount = 500,
            EffectiveDate = DateTime.Today,
            Description = "Pending transaction 2"
        });

        Add(new Transaction
        {
            Id = "pendingtrans3",
            Amount = -999,
            EffectiveDate = DateTime.Today,
            Description = "FASTER PAYMENT"
        });
    }
}
