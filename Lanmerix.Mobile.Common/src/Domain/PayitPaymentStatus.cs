/*
 * Statuses of a Payit payment. None comes first, so it is the default value 0 for an unset field.
 */
namespace Lanmerix.Mobile.Common.Domain;

public enum PayitPaymentStatus
{
    None,
    PaymentApproved,
    PaymentRejected,
    PaymentNotProcessed,
    PaymentStatusUnknown,
    CustomerAbortedJourney,
    TechnicalError,
    PaymentAwaitingApproval,
    PaymentInProgress,
    OtherError,
    Approved,
    Rejected,
    RejectedPendingPayment,
    PaymentNotTaken,
    ApprovedPendingCompletion,
    DuplicatePayment
}
