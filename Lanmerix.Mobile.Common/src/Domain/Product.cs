/*
 * Describes a product and the data used to associate a credit card with it: card values with
 * holder details, the association's verification options, the verification result and the chosen
 * channel. Enums marked with StringEnumConverter are written by name rather than by number, and
 * date of birth goes through a converter that writes a bare date.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerix.Mobile.Common.Domain;
using System.CodeDom.Compiler;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class Product
{
    public string Id { get; set; }
    public string Brand { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public ProductType ProductType { get; set; }
}

/// <summary>
/// Fixes the ISO format to "yyyy-MM-dd", so a DateOfBirth with any time of day or offset is written
/// as year-month-day only.
/// </summary>
public class DateOfBirthDateTimeConverter : IsoDateTimeConverter
{
    public DateOfBirthDateTimeConverter() => base.DateTimeFormat = "yyyy-MM-dd";
}

public class ProductCreditCard
{
    
    public ProductCreditCardValues Card { get; set; }

    public ProductCreditCardDetails Details { get; set; }
}

public class ProductCreditCardValues
{
    public string Number { get; set; }
    
    public string Cvv { get; set; }
}

public class ProductCreditCardDetails
{
    [JsonConverter(typeof(DateOfBirthDateTimeConverter))]
    [JsonProperty("dob")]
    public DateTimeOffset DateOfBirth { get; set; }
    public string MobileNumber { get; set; }
}

[MagicBoxEmbeddedHalKeyName("credit_card", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class ProductCreditCardAssociations : List<ProductCreditCardAssociation>
{
}

public class ProductCreditCardAssociation
{
    /// <summary>
    /// Bound to the JSON key "Id" rather than to the property's own name.
    /// </summary>
    [JsonProperty("Id")]
    public string ProductId { get; set; }

    [JsonProperty("card_auto_activated")]
    public bool CardAutoActivated { get; set; }

    [JsonProperty("primary_otp_required")]
    public bool PrimaryOtpRequired { get; set; }

    [JsonProperty("verification_options")]
    public VerificationOption[] VerificationOptions { get; set; }

    [JsonProperty("verification_code_length")]
    public int VerificationCodeLength { get; set; }
}

public class VerificationOption
{
    [JsonConverter(typeof(StringEnumConverter))]
    public VerificationChannel Method { get; set; }

    public string Recipient { get; set; }

    public bool Preferred { get; set; }
}

public class ProductCreditCardVerificationResult
{
    /// <summary>
    /// JsonRequired makes deserialization throw when the status key is missing, so the result never
    /// quietly falls back to the enum's default value.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [JsonRequired]
    public VerificationStatus Status { get; set; }

    [JsonProperty("card_auto_activated")]
    public bool CardAutoActivated { get; set; }
}

public class VerificationChoice
{
    /// <summary>
    /// Has no converter attribute, unlike VerificationOption.Method, so its JSON form follows the
    /// serializer's settings.
    /// </summary>
    public VerificationChannel Method { get; set; }

    public string Recipient { get; set; }
}
