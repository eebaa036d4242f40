/*
 * Maps the "pares" and "md" fields of a verify payload, and turns registered cards, read as an
 * embedded list, into masked PaymentCard values for display.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Network;

public class PaymentTDSVerify
{
    [JsonProperty("pares")]
    public string PaRes { get; set; }

    [JsonProperty("md")]
    public string Md { get; set; }
}

[MagicBoxEmbeddedHalKeyName("registered_payment_card", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class RegisteredPaymentCards : System.Collections.Generic.List<RegisteredPaymentCard>
{
}

public class RegisteredPaymentCard
{
    public string CardDigits { get; set; }
    public string ExpiryMonth { get; set; }
    public string ExpiryYear { get; set; }

    /// <summary>
    /// Prefixes the stored digits with a fixed mask, so CardDigits "1234" becomes "**** **** ****
    /// 1234"; a missing expiry becomes ExpiryDate(0, 0).
    /// </summary>
    public PaymentCard ToPaymentCard()
    {
        var expiry = GetExpiryDate();

        return new PaymentCard
        {
            Number = "**** **** **** " + CardDigits,
            Expiry = expiry ?? new ExpiryDate(0, 0)
        };
    }

    /// <summary>
    /// Logs a warning and returns null when either part is blank; otherwise int.Parse runs on both,
    /// so non-numeric text throws FormatException rather than giving null.
    /// </summary>
    public ExpiryDate? GetExpiryDate()
    {
        if (string.IsNullOrWhiteSpace(ExpiryMonth))
        {
            Logger.Warn("RegisteredPaymentCard: ExpiryMonth is null or whitespace");
            return null;
        }

        if (string.IsNullOrWhiteSpace(ExpiryYear))
        {
            Logger.Warn("RegisteredPaymentCard: ExpiryYear is null or whitespace");
            return null;
        }

        return new ExpiryDate(int.Parse(ExpiryMonth), int.Parse(ExpiryYear));
    }

}
