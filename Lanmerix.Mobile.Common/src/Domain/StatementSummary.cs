/*
 * Totals for one statement: balance, minimum due, amount carried forward, debits, credits and
 * estimated interest. All four dates, next due date, statement date and the reporting period
 * bounds, are read with IsoDateTimeConverter.
 */
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class StatementSummary
{
    public string Id { get; set; }
    public int Balance { get; set; }
    public int MinimumPaymentDue { get; set; }
    public int BalanceCarriedForward { get; set; }
    public int DebitsToAccount { get; set; }
    public int CreditsToAccount { get; set; }
    public int EstimatedInterest { get; set; }
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTimeOffset NextPaymentDueDate { get; set; }
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTimeOffset Date { get; set; }
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTimeOffset ReportingPeriodStart { get; set; }
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTimeOffset ReportingPeriodEnd { get; set; }
}
