/*
 * Holds three statements dated one, two and three months before the local current day, each with
 * its own new DefaultTransactions list. MockStatement copies its balance and date into both the
 * statement and its summary, sets the currency to GBP, and copies any supplied transactions into a
 * new TransactionList.
 */
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public static class DefaultStatements
{
    /// <summary>
    /// As a static field, this array is built once when the type is initialized. Its dates do not
    /// advance in a long-running process, and every caller shares the same statement objects.
    /// </summary>
    public static MockStatement[] Statements = new []
            { new MockStatement(
                  id: "0",
                  balance: 1000000,
                  date: DateTime.Today.AddMonths(-3),
                  transactions: new DefaultTransactions()
                ),
                new MockStatement(
                    id: "1",
                    balance: 888888,
                    date: DateTime.Today.AddMonths(-2),
                    transactions: new DefaultTransactions()
                 ),
                new MockStatement(
                    id: "2",
                    balance: 500,
                    date: DateTime.Today.AddMonths(-1),
                    transactions: new DefaultTransactions()
                )
            };
}

public class MockStatement : Statement
{
    public MockStatement(string id, int balance, DateTime date, IEnumerable<Transaction> transactions)
    {
        Id = id;
        Balance = balance;
        Date = date;
        Currency = Currency.GBP;
        
        StatementSummary = new StatementSummary
        {
            Balance = balance,
            BalanceCarriedForward = balance,
            Date = date
        };
        
        // A null transactions argument leaves an empty list rather than a null property.
        Transactions = new TransactionList();
        if (transactions != null)
            Transactions.AddRange(transactions);
    }
    
    public StatementSummary StatementSummary { get; set; }

    public TransactionList Transactions { get; set; }
}
