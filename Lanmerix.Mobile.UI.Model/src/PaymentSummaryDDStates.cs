/*
 * Builds the direct debit message and text colour for a payment summary, with one static factory
 * for each account situation. The constructor is private, so instances come only from these
 * factories and are immutable once built. Factories that take a persistent debt flag append a
 * repayment plan sentence when it is set, then two line breaks and a pointer to the More menu.
 * Amounts are formatted through FormatAmount, and all messages are black except the manual payment
 * one.
 */
using System;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentSummaryDDStates
{
    public string DirectDebitText { get; }
    public Color TextColour { get; }


    private PaymentSummaryDDStates(string text, Color color)
    {
        DirectDebitText = text;
        TextColour = color;

    }

    /// <summary>
    /// Every message that shows an amount goes through here, so changing the "N2" format string
    /// changes all of them at once.
    /// </summary>
    static string FormatAmount(int amount) => CurrencyFormatter.FormatAmount(amount, "N2");

    #region CardBalanceAvailability

    /// <summary>
    /// The ternary's true branch holds the whole repayment plan sentence plus the More menu text,
    /// so a false flag yields only the first sentence; for example, 5000 with "12th" and false
    /// gives just "Thanks for your recent payment. Your Direct Debit of £… will still take on the
    /// 12th."
    /// </summary>
    public static PaymentSummaryDDStates DDWillTakePaymentAlreadyMade(int directDebitAmount, string directDebitDate, bool persistantdebt) =>
       new PaymentSummaryDDStates(
           $"Thanks for your recent payment. Your Direct Debit of £{FormatAmount(directDebitAmount)} will still take on the {directDebitDate}."
               + (persistantdebt ? " Part of this will go towards your Persistent Debt Repayment Plan."
               + Environment.NewLine +
               Environment.NewLine + "You can view this in the More menu." : ""), Colors.Black);

    public static PaymentSummaryDDStates DDWillTake(int directDebitAmount, string directDebitDate, bool persistantdebt) =>
        new PaymentSummaryDDStates(
        $"Your Direct Debit of £{FormatAmount(directDebitAmount)} will take on the {directDebitDate}." + (persistantdebt ? " Part of this will go towards your Persistent Debt Repayment Plan."
        + Environment.NewLine +
        Environment.NewLine + "You can view this in the More menu." : ""), Colors.Black);

    /// <summary>
    /// Unlike the other states, the colour here comes from a hex string rather than Colors.Black,
    /// so this message stands out.
    /// </summary>
    public static PaymentSummaryDDStates DDWillNotTakeManualPaymentNeeded(int directDebitAmount, string directDebitDate) =>
        new PaymentSummaryDDStates(
            $"Your Direct Debit will not take this month. You'll need to make a manual payment.",
            Color.FromArgb("d0021b"));

    /// <summary>
    /// Without persistent debt the result is only the thanks sentence, with no amount or date.
    /// </summary>
    public static PaymentSummaryDDStates DDPDZeroBalanceRepayment(int directDebitAmount, string directDebitDate, bool persistantdebt)
    {
        string text = "Thanks for your recent payment.";
        if (persistantdebt==true)
        {
            text += $" Your Direct Debit of £{FormatAmount(directDebitAmount)} will still take on the {directDebitDate}. All of this will go towards your Persistent Debt Repayment Plan." + Environment.NewLine + Environment.NewLine
            + "You can view this in the More menu.";             
        }
        return new PaymentSummaryDDStates(text, Colors.Black);
    }
    /// <summary>
    /// Has no flag, so the repayment plan sentence and More menu text are always present.
    /// </summary>
    public static PaymentSummaryDDStates DDPDZeroBalanceNoRepayment(int directDebitAmount, string directDebitDate) =>
          new PaymentSummaryDDStates(
          $"Your Direct Debit of £{FormatAmount(directDebitAmount)} will take on the {directDebitDate}. All of this will go towards your Persistent Debt Repayment Plan." + Environment.NewLine +
          Environment.NewLine + "You can view this in the More menu.", Colors.Black);

    public static PaymentSummaryDDStates NotyetDDcardbalance(bool persistantdebt) =>
        new PaymentSummaryDDStates(
            $"Your Direct Debit will not take this month.\u00A0You’ll need to make a manual payment."
            + (persistantdebt ? "\u00A0Part of this will go towards your Persistent Debt Repayment Plan."
            + Environment.NewLine +
            Environment.NewLine + "You can view this in the More menu." : ""), Colors.Black);

    /// <summary>
    /// Same as NotyetDDcardbalance but says "All of this" and joins sentences with ordinary spaces.
    /// </summary>
    public static PaymentSummaryDDStates NotyetDDPD(bool persistantdebt) =>
        new PaymentSummaryDDStates(
            "Your Direct Debit will not take this month. You'll need to make a manual payment." + (persistantdebt ? " All of this will go towards your Persistent Debt Repayment Plan."
            + Environment.NewLine +
            Environment.NewLine + "You can view this in the More menu." : ""), Colors.Black);

    /// <summary>
    /// Produces the same text as NotyetDDcardbalance(true), without taking a flag.
    /// </summary>
    public static PaymentSummaryDDStates NotyetDDPDCardBalance() =>
        new PaymentSummaryDDStates(
            $"Your Direct Debit will not take this month." + "\u00A0"
            + "You’ll need to make a manual payment." + "\u00A0" + $"Part of this will go towards your Persistent Debt Repayment Plan."
            + Environment.NewLine + Environment.NewLine + "You can view this in the More menu.", Colors.Black);

    public static PaymentSummaryDDStates NoDDPDCardBalance() =>
        new PaymentSummaryDDStates(
            $"Part of this will go towards your Persistent Debt Repayment Plan." + Environment.NewLine +
                Environment.NewLine + "You can view this in the More menu.", Colors.Black);

    /// <summary>
    /// The separately concatenated " " gives an ordinary space between "Debt" and "Repayment".
    /// </summary>
    public static PaymentSummaryDDStates NoDDcardbalance() =>
        new PaymentSummaryDDStates(
            $"All of this will go towards your Persistent Debt" + " " + $"Repayment Plan." + Environment.NewLine +
                Environment.NewLine + "You can view this in the More menu.", Colors.Black);

    #endregion
}
