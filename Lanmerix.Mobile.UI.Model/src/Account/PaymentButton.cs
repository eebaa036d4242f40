/*
 * Lists payment button presentations; LowPriority comes first and so is the default value.
 */
namespace Lanmerix.Mobile.UI.Model.Account
{
    public enum PaymentButton
    {
        LowPriority,
        Normal,
        Split,
        None
    }
}
