/*
 * A MAUI Grid that shows an integer percentage in a span defined in its XAML; setting Percentage,
 * directly or through a one-way binding, runs the change callback that writes the displayed text.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Account;

[XamlCompilation (XamlCompilationOptions.Compile)]
public partial class AccountSummary90PercentCircle : Grid
{
	public static readonly BindableProperty PercentageProperty = BindableProperty.Create(nameof(Percentage), typeof(int), typeof(AccountSummary90PercentCircle), propertyChanged: PercentagePropertyChanged, defaultValue: 0, defaultBindingMode: BindingMode.OneWay);
	
	public AccountSummary90PercentCircle()
	{
		InitializeComponent();
	}
	
	public int Percentage
	{
		get => (int)GetValue(PercentageProperty);
		set => SetValue(PercentageProperty, value);
	}

	public static void PercentagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (bindable is AccountSummary90PercentCircle circle)
		{
			// Values above 99 display as "99" (150 shows "99"), while negatives pass through (-5
			// shows "-5"); a non-int value shows "0".
			if (newValue is int)
				circle.percentageSpan.Text = (int)newValue > 99 ? "99" : newValue.ToString();
			else
				circle.percentageSpan.Text = "0";
		}
	}
}
