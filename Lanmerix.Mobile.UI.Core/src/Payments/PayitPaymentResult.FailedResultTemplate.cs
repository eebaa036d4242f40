/*
 * Builds in code the view shown when a payment fails. It is a two-row grid whose stretching top
 * row holds a bold headline and advice text, and whose bottom row holds a close button bound to
 * the page's DoneCommand.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitPaymentResult : LanmerixContentPage
{
	private static object LoadFailedResultTemplate()
	{
		// The star row takes all leftover height, so the auto-sized button row sits at the bottom.
		var grid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition(GridLength.Star),
				new RowDefinition(GridLength.Auto)
			},
			VerticalOptions = LayoutOptions.FillAndExpand
		};

		var messageLayout = new StackLayout();
		Grid.SetRow(messageLayout, 0);

		var primaryLabel = new Label();
		primaryLabel.SetDynamicResource(VisualElement.StyleProperty, "PrimaryLabel");
		primaryLabel.FormattedText = new FormattedString
		{
			Spans =
			{
				new Span { Text = "Something went wrong.", FontAttributes = FontAttributes.Bold }
			}
		};
		messageLayout.Children.Add(primaryLabel);

		var secondaryLabel = new Label();
		secondaryLabel.SetDynamicResource(VisualElement.StyleProperty, "SecondaryLabel");
		// The two spans render as one sentence, and the first ends with a space so the words do
		// not run together.
		secondaryLabel.FormattedText = new FormattedString
		{
			Spans =
			{
				new Span { Text = "Please check with your bank before " },
				new Span { Text = "attempting to make another payment." }
			}
		};
		messageLayout.Children.Add(secondaryLabel);

		grid.Children.Add(messageLayout);

		var buttonLayout = new StackLayout();
		Grid.SetRow(buttonLayout, 1);

		var closeButton = new LanmerixButton();
		// The button text is looked up through TranslateExtension with the key CloseButton rather
		// than set as literal text.
		closeButton.SetValue(LanmerixButton.TextProperty,
			new TranslateExtension { Text = "CloseButton" }.ProvideValue(null));
		closeButton.SetDynamicResource(VisualElement.StyleProperty, "ButtoncloseStyle");
		// The path is resolved against the button's inherited BindingContext, so whatever object
		// the page binds must expose DoneCommand.
		closeButton.SetBinding(ContentButton.CommandProperty, "DoneCommand");
		closeButton.AutomationId = "CompleteButton";
		buttonLayout.Children.Add(closeButton);

		grid.Children.Add(buttonLayout);

		return grid;
	}
}
