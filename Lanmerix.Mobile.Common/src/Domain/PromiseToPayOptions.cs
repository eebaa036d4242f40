/*
 * The allowed methods and maximum days for a promise to pay, and a flag read from
 * "can_offer_post_dated_payment".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;

public class PromiseToPayOptions
{
    public List<PtpPaymentMethod> PaymentMethods { get; set; }
    public int MaxDays { get; set; }
    
    [JsonProperty(PropertyName = "can_offer_post_dated_payment")]
    public bool CanOfferPdp { get; set; }
}
