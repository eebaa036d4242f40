using System.Windows.Input;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The card scanner: while visible, the platform renderer runs the camera scan (guide colour and
/// instructions from here) and hands the card read, or null when the scan gave none, to
/// CardReadingComplete, which runs Command with it.
/// </summary>
public class CardReaderView : View
{
    public static readonly BindableProperty GuideColorProperty =
        BindableProperty.Create(nameof(GuideColor), typeof(Color), typeof(CardReaderView), Colors.White);

    public static readonly BindableProperty InstructionsProperty =
        BindableProperty.Create(nameof(Instructions), typeof(string), typeof(CardReaderView));

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CardReaderView));

    public Color GuideColor
    {
        get => (Color)GetValue(GuideColorProperty);
        set => SetValue(GuideColorProperty, value);
    }

    public string Instructions
    {
        get => (string)GetValue(InstructionsProperty);
        set => SetValue(InstructionsProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public void CardReadingComplete(PaymentCardBuilder card) => Command?.Execute(card);
}
