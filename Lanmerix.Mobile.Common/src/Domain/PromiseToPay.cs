/*
 * A promise to pay: amount, date, method and post-dated flag. The date goes through
 * ZuluDateConverter and the method is written by enum name.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class PromiseToPay
{
    public int PaymentAmount { get; set; }
    [JsonConverter(typeof(ZuluDateConverter))]
    public DateTimeOffset PaymentDate { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public PtpPaymentMethod PaymentMethod { get; set; }
    public bool PostDatedPayment { get; set; }
}
