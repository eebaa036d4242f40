/*
 * Maps UI elements to analytics tracking ids. A payment button kind, a payment-choice widget and a
 * money-transfer intro state each resolve to a fixed string, and anything unmatched yields null.
 */
using Lanmerix.Mobile.UI.Model.MoneyTransfer;

namespace Lanmerix.Mobile.UI.Model
{
    public static class TaggingHelper
    {
        /// <summary>
        /// Extension method on the button enum; any value other than LowPriority, Normal and Split
        /// gives null.
        /// </summary>
        public static string? GetTrackingId(this Account.PaymentButton button)
        {
            if (button == Account.PaymentButton.LowPriority)
                return "MakeAdditionalPaymentButton";

            if (button == Account.PaymentButton.Normal)
                return "MakePaymentButton";

            if (button == Account.PaymentButton.Split)
                return "PayNow";

            return null;
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of a listed widget type does not match and
        /// falls through to null. A null widget throws at GetType.
        /// </summary>
        public static string? GetTrackingId(PaymentChoiceWidget widget)
        {
            if (widget.GetType() == typeof(MinimumPaymentPaymentChoiceWidget))
                return "Minimum";

            if (widget.GetType() == typeof(StatementBalancePaymentChoiceWidget))
                return "Statement";

            if (widget.GetType() == typeof(OtherAmountPaymentChoiceWidget))
                return "OtherAmount";

            if (widget.GetType() == typeof(RecommendedAmountPaymentChoiceWidget))
                return "Recommended";

            if (widget.GetType() == typeof(OverLimitPaymentChoiceWidget))
                return "Overlimit";

            if (widget.GetType() == typeof(MissedPaymentPaymentChoiceWidget))
                return "Missed";

            if (widget.GetType() == typeof(FullAmountDuePaymentChoiceWidget))
                return "Balance";

            if (widget.GetType() == typeof(CurrentBalancePaymentChoiceWidget))
                return "Current";

            return null;
        }

        /// <summary>
        /// InsufficientHeadroomState and OverlimitState share the "Proceed" id; every other state
        /// returns null.
        /// </summary>
        public static string? GetTrackingId(MoneyTransferIntroState state)
        {
            // Uses an exact runtime type comparison, so a subclass of ArrearsState does not get
            // MakePayment.
            if (state.GetType() == typeof(ArrearsState))
                return "MakePayment";

            if (state.GetType() == typeof(InsufficientHeadroomState) || state.GetType() ==typeof(OverlimitState))
                return "Proceed";

            return null;
        }
    }
}
