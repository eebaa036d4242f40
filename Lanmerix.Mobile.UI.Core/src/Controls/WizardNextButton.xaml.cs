/*
 * Shows one of two labels on the button: IsInSleeve picks SleeveText or Text, and a change to any
 * of the three properties calls UpdateText to write the chosen label into the base button's text.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class WizardNextButton : LanmerixButton
{
    public WizardNextButton()
    {
        InitializeComponent();
        // Property-changed callbacks do not run for default values, so this call is what first
        // displays the default label.
        UpdateText();
    }

    #region BindableProperties

    /// <summary>
    /// Separate from LanmerixButton.TextProperty: it only stores the normal label, while the base
    /// property holds what is displayed.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(WizardNextButton),
            Strings.Next, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((WizardNextButton)bindable).UpdateText();
            });

    public static readonly BindableProperty SleeveTextProperty =
        BindableProperty.Create(nameof(SleeveText), typeof(string), typeof(WizardNextButton),
            Strings.DoneButton, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((WizardNextButton)bindable).UpdateText();
            });

    public static readonly BindableProperty IsInSleeveProperty =
        BindableProperty.Create(nameof(IsInSleeve), typeof(bool), typeof(WizardNextButton),
            false, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((WizardNextButton)bindable).UpdateText();
            });

    #endregion

    #region Properties

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string SleeveText
    {
        get => (string)GetValue(SleeveTextProperty);
        set => SetValue(SleeveTextProperty, value);
    }

    public bool IsInSleeve
    {
        get => (bool)GetValue(IsInSleeveProperty);
        set => SetValue(IsInSleeveProperty, value);
    }

    private void UpdateText()
    {
        // With IsInSleeve true and SleeveText at its default, Strings.DoneButton shows, and
        // setting Text changes nothing visible until IsInSleeve turns false.
        SetValue(LanmerixButton.TextProperty, IsInSleeve ? SleeveText : Text);
    }

    #endregion
}
