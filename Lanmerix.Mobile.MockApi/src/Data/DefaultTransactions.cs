/*
 * Defines transaction fixtures as List<Transaction> subclasses whose constructors add fixed
 * entries, so an account picks a history by instantiating one, as MockAccount2 does with
 * LessThanFourTransactions. The lists differ in size and mix: sixteen entries, two, none and four.
 * Each PostedDate is computed from DateTime.Today when the list is constructed, so entries keep
 * their age relative to the current day.
 */
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    /// <summary>
    /// Sixteen entries added newest first: two pending and ten posted entries dated today, then one
    /// each a month, two months, six months and a year back.
    /// </summary>
    public class DefaultTransactions : List<Transaction>
    {
        public DefaultTransactions()
        {
            // The two pending entries set neither Type nor Direction, so both keep their default
            // values. They also share the Id pendingtrans1, and List.Add keeps both.
            Add(new Transaction
            {
                Id = "pendingtrans1",
                Amount = 500,
                PostedDate = DateTime.Today,
                Description = "Pending transaction 1"
            });
            Add(new Transaction
            {
                Id = "pendingtrans1",
                Amount = 500,
                PostedDate = DateTime.Today,
                Description = "Pending transaction 2"
            });

            // Where Type is set in this list, PostedDebit is always paired with Debit and
            // PostedCredit with Credit.
            Add(new Transaction
            {
                Id = "trans1",
                Amount = 500,
                PostedDate = DateTime.Today,
                Description = "Transaction 1",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            // Amount 100000 is the largest in this list, paired with a description long enough to
            // wrap.
            Add(new Transaction
            {
                Id = "trans2",
                Amount = 100000,
                PostedDate = DateTime.Today,
                Description = "Transaction 2 with a long title, in fact a really long title that will wrap on to more than one line",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            // A credit among debits, typed PostedCredit with Credit direction.
            Add(new Transaction
            {
                Id = "trans4",
                Amount = 500,
                PostedDate = DateTime.Today,
                Description = "Payment received. Thanks!",
                Type = TransactionType.PostedCredit,
                Direction = PaymentDirection.Credit
            });
            // Amount 1 is the smallest value here, shared with the trans17 and trans18 entries.
            Add(new Transaction
            {
                Id = "trans5",
                Amount = 1,
                PostedDate = DateTime.Today,
                Description = "Recent transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            // Sets Direction to Credit but leaves Type at its default.
            Add(new Transaction
            {
                Id = "trans16",
                Amount = 20088,
                PostedDate = DateTime.Today,
                Description = "Refund on recent charge",
                Direction = PaymentDirection.Credit
            });
            Add(new Transaction
            {
                Id = "trans17",
                Amount = 1,
                PostedDate = DateTime.Today,
                Description = "Cheap transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans18",
                Amount = 1,
                PostedDate = DateTime.Today,
                Description = "Cheap transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            // Repeats the Id trans16 of the earlier credit, but as a PostedDebit. The next two
            // entries repeat trans17 and trans18, so Ids are not unique in this list.
            Add(new Transaction
            {
                Id = "trans16",
                Amount = 20088,
                PostedDate = DateTime.Today,
                Description = "Refund on recent charge",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans17",
                Amount = 1,
                PostedDate = DateTime.Today,
                Description = "Cheap transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans18",
                Amount = 1,
                PostedDate = DateTime.Today,
                Description = "Cheap transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            // From here dates step back one month, two months, six months and one year, giving
            // entries in older date ranges.
            Add(new Transaction
            {
                Id = "trans6",
                Amount = 500,
                PostedDate = DateTime.Today.AddMonths(-1),
                Description = "Older transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans7",
                Amount = 500,
                PostedDate = DateTime.Today.AddMonths(-2),
                Description = "Even older transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans8",
                Amount = 100,
                PostedDate = DateTime.Today.AddMonths(-6),
                Description = "Ancient transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
            Add(new Transaction
            {
                Id = "trans9",
                Amount = 100,
                PostedDate = DateTime.Today.AddYears(-1),
                Description = "Prehistoric transaction",
                Type = TransactionType.PostedDebit,
                Direction = PaymentDirection.Debit
            });
        }
    }
    /// <summary>
    /// Two credits dated today, each with Direction set and Type left at its default.
    /// </summary>
    public class LessThanFourTransactions : List<Transaction>
    {
        public LessThanFourTransactions()
        {
            Add(new Transaction
            {
                Id = "trans16",
                Amount = 20088,
                PostedDate = DateTime.Today,
                Description = "Refund on recent charge",
                Direction = PaymentDirection.Credit
            });
            Add(new Transaction
            {
                Id = "trans17",
                Amount = 4000,
                PostedDate = DateTime.Today,
                Description = "Miscellaneous Adjustment Reversal",
                Direction = PaymentDirection.Credit
            });
        }
    }
    /// <summary>
    /// No entries, giving an empty history.
    /// </summary>
    public class NoTransactions : List<Transaction>
    {
    }

    /// <summary>
    /// Four entries dated today with no Type set: three debits followed by one credit.
    /// </summary>
    public class FourTransactions : List<Transaction>
    {
        public FourTransactions()
        {
            Add(new Transaction
            {
                Id = "trans1",
                Amount = 20088,
                PostedDate = DateTime.Today,
                Description = "Monitor shop.. 20 inch momnitor",
                Direction = PaymentDirection.Debit,
            });
            // Amount 4000000 is the largest across these fixtures.
            Add(new Transaction
            {
                Id = "trans2",
                Amount = 4000000,
                PostedDate = DateTime.Today,
                Description = "Car shuttle",
                Direction = PaymentDirection.Debit,
            });
            Add(new Transaction
            {
                Id = "trans3",
                Amount = 90090,
                PostedDate = DateTime.Today,
                Description = "Riverside Team purchases",
                Direction = PaymentDirection.Debit,
            });
            Add(new Transaction
            {
                Id = "trans4",
                Amount = 330000,
                PostedDate = DateTime.Today,
                Description = "Jamie Sample and the breakout Lanmerix band",
                Direction = PaymentDirection.Credit,
            });
        }
    }
}
