/*
 * Sets promise-to-pay options that allow up to 14 days and have a three-entry payment method list.
 */
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultPromiseToPayOptions : PromiseToPayOptions
{
    public DefaultPromiseToPayOptions()
        : base()
    {
        CanOfferPdp = true;
        MaxDays = 14;
        PaymentMethods = new List<PtpPaymentMethod> {PtpPaymentMethod.BankTransfer, PtpPaymentMethod.BankTransfer, PtpPaymentMethod.BankTransfer};
    }
}
