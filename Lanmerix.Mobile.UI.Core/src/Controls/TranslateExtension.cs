/*
 * Two XAML markup extensions that look up the Text key in the Lanmerix.Mobile.Common.Strings
 * resources for Locale.CurrentCulture. When no entry exists, each logs a critical message and
 * falls back to the key itself. The plain extension returns that string. The formatted one turns
 * it into a FormattedString through FormatAttributedString, using the target Label's font size and
 * family, and rebuilds it whenever either property later changes on that Label.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;
using Lanmerix.Mobile.Common;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Label = Microsoft.Maui.Controls.Label;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Controls;

[ContentProperty(nameof(Text))]
public class TranslateExtension : IMarkupExtension
{
    private const string resourceId = "Lanmerix.Mobile.Common.Strings";
    private ResourceManager resourceManager;    

    public string Text { get; set; }

    public object ProvideValue(IServiceProvider serviceProvider)
    {
        // Created lazily on the first call and reused by later calls on the same instance.
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(resourceId, typeof(Strings).GetTypeInfo().Assembly);
        }

        CultureInfo ci = Lanmerix.Mobile.Common.Locale.CurrentCulture;

        // Text has to be set, because ResourceManager.GetString throws on a null name.
        string translation = resourceManager.GetString(Text, ci);

        if (translation == null)
        {
            Logger.Crit($"LOCALE: String missing for key '{Text}'");

            translation = Text;
        }

        return translation;
    }
}

[ContentProperty(nameof(Text))]
public class TranslateFormattedExtension : IMarkupExtension
{
    private const string resourceId = "Lanmerix.Mobile.Common.Strings";
    private ResourceManager resourceManager;    
    
    private Label label;
    private string unformattedString;

    public string Text { get; set; }

    public FormatBlockCollection CustomBlocks { get; set; }

    public object ProvideValue(IServiceProvider serviceProvider)
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(resourceId, typeof(Strings).GetTypeInfo().Assembly);
        }

        CultureInfo ci = Lanmerix.Mobile.Common.Locale.CurrentCulture;

        string translation = resourceManager.GetString(Text, ci);

        if (translation == null)
        {
            Logger.Crit($"LOCALE: String missing for key '{Text}'");

            translation = Text;
        }

        unformattedString = translation;
        // Null when the target isn't a Label or no service provider is given; the string is then
        // built with font size -1 and a null font family.
        label = GetLabel(serviceProvider);

        if (label != null)
        {
            // The value returned below is computed only once, so this subscription keeps the
            // label's FormattedText in step with later font changes.
            label.PropertyChanged += LabelPropertyChanged;            
        }

        return BuildAttributedString();
    }

    private void LabelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Label.FontSize) || e.PropertyName == nameof(Label.FontFamily))
        {
            UpdateFormattedText();
        }
    }

    private void UpdateFormattedText()
    {
        if (label != null)
        {
            label.FormattedText = BuildAttributedString();
        }
    }

    private FormattedString BuildAttributedString()
    {
        // Font values are read from the label at call time, so each rebuild picks up the current
        // FontSize and FontFamily.
        return unformattedString.FormatAttributedString(GetFontSize(label), GetFontFamily(label), CustomBlocks);
    }

    private Label GetLabel(IServiceProvider serviceProvider)
    {
        return (serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetObject as Label;
    }

    private static double GetFontSize(Label label)
    {
        if (label == null) return -1;
        return label.FontSize;
    }

    private static string GetFontFamily(Label label)
    {
        if (label == null) return null;
        return label.FontFamily;
    }
}
