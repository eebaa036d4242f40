/*
 * Builds the data template for the direct debit page's payment carousel: each item shows a logo,
 * then labels bound to the item's Title and Description, stacked in a shadowed frame inside a
 * padded view. Label styles are looked up by key in the page's resources first, then the
 * application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;

using Lanmerix.Mobile.UI.Core.Controls;

public partial class BeginDirectDebitPage : LanmerixContentPage
{
	private DataTemplate CreatePaymentCarouselItemTemplate()
	{
		// The factory runs once for each view the template creates, so no view instance is shared
		// between carousel items.
		return new DataTemplate(() =>
		{
			var headerLabel = new Label { Style = FindStyle("PaymentCarouselHeader") };
			headerLabel.SetBinding(Label.TextProperty, "Title");

			var descriptionLabel = new Label { Style = FindStyle("PaymentCarouselDescription") };
			descriptionLabel.SetBinding(Label.TextProperty, "Description");

			var stack = new StackLayout();
			stack.Children.Add(new Image { Source = ImageSource.FromFile("directDebitLogoMattWhite.png") });
			stack.Children.Add(headerLabel);
			stack.Children.Add(descriptionLabel);

			var frame = new ExtendedFrame
			{
				HasShadow = true,
				Padding = new Thickness(14, 16),
				Margin = new Thickness(0, 0, 0, 30),
				Content = stack
			};

			return new ContentView
			{
				Padding = new Thickness(16, 2),
				Content = frame
			};
		});
	}

	private Style FindStyle(string key)
	{
		// A key found here stops the lookup, even if its value is not a Style, in which case the
		// result is null.
		if (Resources.TryGetValue(key, out var value))
			return value as Style;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value as Style;
		// Null means the label keeps its default style.
		return null;
	}
}
