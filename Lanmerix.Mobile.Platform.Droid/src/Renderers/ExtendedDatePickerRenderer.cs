/*
 * Styles a date picker from an ExtendedDatePicker: transparent background, the element's TextColor
 * and FontSize, and an input type that keeps the field from being typed into. Styling and
 * read-only mode are applied on every element change; colour and size are reapplied when those
 * properties change. When Date changes and the element has a FormatConverter, the displayed text
 * is replaced with the converter's output.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using System.Globalization;
using Lanmerix.Mobile.UI.Core.Controls;

public class ExtendedDatePickerRenderer : DatePickerRenderer
{
    public ExtendedDatePickerRenderer(Context context) : base(context)
    { }

    protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
    {
        base.OnElementChanged(e);

        // Runs on every element change, including detach; both updates skip work when there is no
        // control or matching element.
        UpdateFont();
        UpdateReadOnly();
    }

    void UpdateFont()
    {
        var element = Element as ExtendedDatePicker;
        if (Control != null && element != null)
        {
            Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            Control.SetTextColor(element.TextColor.ToAndroid());
            // The float is set as the control's text size without a unit conversion here.
            Control.TextSize = (float)element.FontSize;
        }
    }

    void UpdateDateViaConverter()
    {
        var element = Element as ExtendedDatePicker;
        if (Control != null && element != null && element.FormatConverter != null)
        {
            // The converter gets the date, DateTime as target type, no parameter and the current
            // UI culture.
            var convertedDate = element.FormatConverter.Convert(element.Date, typeof(System.DateTime), null, CultureInfo.CurrentUICulture);

            // A result that is not a string sets the text to null.
            Control.Text = convertedDate as string;
        }
    }

    void UpdateReadOnly()
    {
        if (Control != null)
        {
            // A null input type keeps the field from accepting typed text.
            Control.InputType = Android.Text.InputTypes.Null;
        }
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);

        // Property names are matched as plain strings.
        if (e.PropertyName == "FontSize" ||
           e.PropertyName == "TextColor")
        {
            UpdateFont();
        }

        if (e.PropertyName == "Date")
        {
            UpdateDateViaConverter();
        }
    }
}
