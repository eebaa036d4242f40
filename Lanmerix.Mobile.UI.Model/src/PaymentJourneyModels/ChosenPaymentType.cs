/*
 * Lists the payment types a user can choose, with None first as the zero default.
 */
namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels
{
    public enum ChosenPaymentType
    {
        None,
        Incollection,
        CustomAmount,
        MinPayment,
        FullPayment,
        StatementBal,
        MinPaymentPlus
    }
}
