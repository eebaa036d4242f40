/*
 * Gives the sentence shown under the chosen payment's amount. It works one way only: text is never
 * turned back into a choice.
 */
using System.Globalization;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Describes the chosen payment under its amount; other amounts have no description.
/// </summary>
public class PaymentChoiceToLongDescriptionConverter : ValueConverter<PaymentChoice, string>
{
    /// <summary>
    /// Each listed choice has its own fixed sentence. Any value with no case here gives an empty
    /// string, so the label is left blank.
    /// </summary>
    public override string Convert(PaymentChoice value, Type targetType, object parameter, CultureInfo culture) => value switch
    {
        PaymentChoice.MinimumPayment => "This is the minimum payment due on your account.",
        PaymentChoice.RecommendedPayment => "This is the payment we recommend to reduce your balance.",
        PaymentChoice.StatementBalance => "This is the balance on your last statement.",
        PaymentChoice.CurrentBalance => "This is your balance today, including transactions since your last statement.",
        PaymentChoice.FullAmountDue => "This is the full amount due on your account.",
        PaymentChoice.MissedPayment => "This is the payment you missed.",
        PaymentChoice.OverLimitAmount => "This is the amount you are over your credit limit.",
        _ => string.Empty
    };

    /// <summary>
    /// A two-way binding that writes text back through this converter would throw here.
    /// </summary>
    public override PaymentChoice ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
