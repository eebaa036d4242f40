/*
 * Cell with a bindable title and a bindable IsToggled flag, where any click on the cell flips
 * IsToggled. IsToggled binds two-way by default, so the flip reaches a bound source without extra
 * wiring.
 */
using System;

using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class SwitchCell : FormCell
{
    /// <summary>
    /// Title defaults to an empty string.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SwitchCell), string.Empty, BindingMode.OneWay);
    public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(SwitchCell), false, BindingMode.TwoWay);

	public SwitchCell()
	{
		InitializeComponent();
        Clicked += SwitchCell_Clicked;
	}

    private void SwitchCell_Clicked(object sender, EventArgs e)
    {
        IsToggled = !IsToggled;
    }

    public string Title
    {
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }
    public bool IsToggled
    {
        get { return (bool)GetValue(IsToggledProperty); }
        set { SetValue(IsToggledProperty, value); }
    }
}
