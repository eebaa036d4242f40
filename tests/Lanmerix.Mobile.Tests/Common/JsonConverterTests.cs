/*
 * Checks the app's Newtonsoft.Json customisations in three ways: it serialises known values and
 * matches the exact text, reads text back into values, and feeds null or malformed tokens that
 * must throw. Snake-case naming is tested through explicit settings, and the Unix-seconds
 * converter is passed in directly. PromiseToPay and Payment are serialised with no settings at
 * all, so those tests rely on the converters those types pick up by themselves.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Tests.Common;

public class JsonConverterTests
{
    class Body
    {
        public string AccountId { get; set; }
        public string Item2Name { get; set; }
        public string URLPath { get; set; }
    }

    [Fact]
    public void SnakeCaseContractResolver_splits_words_at_lower_to_upper_and_keeps_capital_runs()
    {
        var settings = new JsonSerializerSettings { ContractResolver = new SnakeCaseContractResolver() };
        var json = JsonConvert.SerializeObject(new Body { AccountId = "a", Item2Name = "b", URLPath = "c" }, settings);

        Assert.Equal("{\"account_id\":\"a\",\"item2_name\":\"b\",\"urlpath\":\"c\"}", json);
        var back = JsonConvert.DeserializeObject<Body>(json, settings);
        Assert.Equal(("a", "b", "c"), (back.AccountId, back.Item2Name, back.URLPath));
    }

    // PromiseToPay.PaymentDate: whole seconds ending in Z; the clock time is written as given, so the chosen day never shifts.
    [Theory]
    [InlineData(0)]
    [InlineData(-5)]
    public void ZuluDateConverter_writes_whole_seconds_with_Z(int offsetHours)
    {
        // With 750 ms and an offset of -5 hours the expected text is still 14:07:09Z. The
        // milliseconds are cut rather than rounded up to 10, and the offset is dropped rather than
        // converted, which would give 19:07.
        var date = new DateTimeOffset(2024, 3, 5, 14, 7, 9, 750, TimeSpan.FromHours(offsetHours));

        var json = JsonConvert.SerializeObject(new PromiseToPay { PaymentDate = date });

        Assert.Contains("\"PaymentDate\":\"2024-03-05T14:07:09Z\"", json);
    }

    [Fact]
    public void ZuluDateConverter_reads_Z_text_as_that_UTC_instant()
    {
        var read = JsonConvert.DeserializeObject<PromiseToPay>("{\"PaymentDate\":\"2024-03-05T14:07:09Z\"}");

        Assert.Equal(new DateTimeOffset(2024, 3, 5, 14, 7, 9, TimeSpan.Zero), read.PaymentDate);
        // The offset is checked on its own because DateTimeOffset equality compares instants, so
        // the assert above would also pass with some other offset.
        Assert.Equal(TimeSpan.Zero, read.PaymentDate.Offset);
    }

    [Theory]
    [InlineData("null")]
    [InlineData("\"05/03/2024 14:07\"")]
    [InlineData("\"tomorrow\"")]
    public void ZuluDateConverter_rejects_null_and_other_formats(string value)
    {
        Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<PromiseToPay>($"{{\"PaymentDate\":{value}}}"));
    }

    // Payment.ScheduledDate: date only, the offset's own calendar day, time of day dropped.
    [Theory]
    [InlineData(23, -10)]
    [InlineData(0, 14)]
    public void SimpleDateTimeConverter_writes_the_calendar_day_only(int hour, int offsetHours)
    {
        // 23:30 at -10 is 09:30 on the 6th in UTC, and 00:30 at +14 is 10:30 on the 4th, yet both
        // cases must write the 5th.
        var json = JsonConvert.SerializeObject(new Payment { ScheduledDate = new DateTimeOffset(2024, 3, 5, hour, 30, 0, TimeSpan.FromHours(offsetHours)) });

        Assert.Contains("\"ScheduledDate\":\"2024-03-05\"", json);
    }

    [Fact]
    public void SimpleDateTimeConverter_round_trips_the_day()
    {
        var json = JsonConvert.SerializeObject(new Payment { ScheduledDate = new DateTimeOffset(2024, 3, 5, 0, 0, 0, TimeSpan.Zero) });

        // Only the date part is compared, so the time and offset of the read value are left
        // unchecked.
        Assert.Equal(new DateTime(2024, 3, 5), JsonConvert.DeserializeObject<Payment>(json).ScheduledDate.Date);
    }

    [Theory]
    [InlineData("null")]
    [InlineData("\"not a date\"")]
    [InlineData("\"2024-13-45\"")]
    public void SimpleDateTimeConverter_rejects_null_and_text_that_is_no_date(string value)
    {
        Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<Payment>($"{{\"ScheduledDate\":{value}}}"));
    }

    [Theory]
    [InlineData(86401, 0, "86401")]
    [InlineData(86401, 999, "86401")]
    [InlineData(-1, 0, "-1")]
    public void JsonUnixDateTimeConverter_writes_whole_seconds_since_1970_and_reads_them_back(int seconds, int millis, string expected)
    {
        var converter = new JsonUnixDateTimeConverter();
        // 86401 s plus 999 ms must still write 86401, so partial seconds are truncated; -1 checks
        // a moment before 1970.
        var date = new DateTime(1970, 1, 1).AddSeconds(seconds).AddMilliseconds(millis);

        var json = JsonConvert.SerializeObject(date, converter);

        Assert.Equal(expected, json);
        Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(seconds), JsonConvert.DeserializeObject<DateTime>(json, converter));
    }

    [Theory]
    [InlineData("null")]
    [InlineData("\"86400\"")]
    [InlineData("86400.5")]
    public void JsonUnixDateTimeConverter_reads_only_integer_tokens(string json)
    {
        // Even a JSON null read into DateTime? must throw this exception, as must a quoted number
        // or a fraction.
        Assert.Throws<InvalidOperationException>(() => JsonConvert.DeserializeObject<DateTime?>(json, new JsonUnixDateTimeConverter()));
    }
}
