using System.Globalization;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Names the loss in the middle of a sentence: "lost", "stolen" or "not received".
/// </summary>
public class LostAndStolenLossTypeConverter : ValueConverter<LostAndStolenLossType, string>
{
    public override string Convert(LostAndStolenLossType value, Type targetType, object parameter, CultureInfo culture) => value switch
    {
        LostAndStolenLossType.Lost => "lost",
        LostAndStolenLossType.Stolen => "stolen",
        LostAndStolenLossType.NotReceived => "not received",
        _ => string.Empty
    };

    public override LostAndStolenLossType ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
