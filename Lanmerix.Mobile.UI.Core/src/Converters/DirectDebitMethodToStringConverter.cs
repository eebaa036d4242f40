using System.Globalization;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Names the chosen Direct Debit amount: the minimum payment, the full balance, the fixed amount
/// in pounds or the fixed percentage.
/// </summary>
public class DirectDebitMethodToStringConverter : ValueConverter<DirectDebitWizardViewModel.PaymentTypeParamTuple, string>
{
    public override string Convert(DirectDebitWizardViewModel.PaymentTypeParamTuple value, Type targetType, object parameter, CultureInfo culture) => value?.PaymentType switch
    {
        DirectDebitMethod.MinimumAmount => Strings.DirectDebitPaymentTypeMinimumPaymentTitle,
        DirectDebitMethod.FullBalance => Strings.DirectDebitPaymentTypeFullBalanceTitle,
        DirectDebitMethod.FixedAmount => value.Parameter.FormatAmount(Currency.GBP),
        DirectDebitMethod.Percentage => $"{value.Parameter}%",
        _ => string.Empty
    };

    public override DirectDebitWizardViewModel.PaymentTypeParamTuple ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
