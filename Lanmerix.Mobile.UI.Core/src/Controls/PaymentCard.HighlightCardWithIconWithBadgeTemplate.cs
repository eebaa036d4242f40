/*
 * Builds the grid for one card layout, with a type icon, a title over a description, and a forward
 * arrow. LoadDataTemplate first resolves the element named "paymentCard" through FindReference. It
 * then binds the grid's height and visibility, and both label texts, to that element. Styles come
 * from FindResource, which searches parentValues before the application's resources and throws
 * when a key is absent.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : global::Lanmerix.Mobile.UI.Core.Controls.FormCell
{
	private sealed partial class HighlightCardWithIconWithBadgeTemplate
	{
		internal object LoadDataTemplate()
		{
			var paymentCard = new Grid();
			NameScope.SetNameScope(paymentCard, new NameScope());

			// Every binding below uses this element as its source. If none of the three scopes
			// holds the name, it is null.
			var card = FindReference("paymentCard");

			paymentCard.ClassId = "HighlightCardWithIconWithBadgeGrid";
			paymentCard.HorizontalOptions = LayoutOptions.FillAndExpand;
			paymentCard.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: card));
			// This layout shows only while the card's flag is true.
			paymentCard.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHighlightCardWithIconWithBadge", source: card));
			paymentCard.VerticalOptions = LayoutOptions.Center;
			paymentCard.Padding = new Thickness(10d);
			paymentCard.RowSpacing = 6d;
			// The three proportional widths are 15, 70 and 15 parts of the card's width; the icon,
			// text and arrow columns grow with the card.
			paymentCard.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
			// For a 400-wide card, the 10 padding on each side leaves 380, which splits as 57, 266
			// and 57.
			paymentCard.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70d, GridUnitType.Star) });
			paymentCard.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
			// Each Auto row takes the height of its label. Both icons span the two rows plus the 6
			// of row spacing.
			paymentCard.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			paymentCard.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var typeIcon = new Image();
			Grid.SetColumn(typeIcon, 0);
			Grid.SetRowSpan(typeIcon, 2);
			typeIcon.Source = ImageSource.FromFile("BankGrey.png");
			typeIcon.Margin = new Thickness(12d);
			// A missing style key throws here and stops the whole template from building.
			typeIcon.SetValue(VisualElement.StyleProperty, FindResource("TypeIcon"));
			typeIcon.AutomationId = "EditorAddIcon11";
			paymentCard.Children.Add(typeIcon);

			var titleLabel = new Label();
			titleLabel.SetValue(VisualElement.StyleProperty, FindResource("PaymentsCardSummaryBalanceSemiBold"));
			titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: card));
			titleLabel.VerticalOptions = LayoutOptions.Center;
			titleLabel.HorizontalOptions = LayoutOptions.Start;
			Grid.SetRow(titleLabel, 0);
			Grid.SetColumn(titleLabel, 1);
			paymentCard.Children.Add(titleLabel);

			var descriptionLabel = new Label();
			descriptionLabel.Margin = new Thickness(0d, 0d, 0d, 0d);
			descriptionLabel.SetValue(VisualElement.StyleProperty, FindResource("PaymentsCardSummaryBalanceInfo"));
			descriptionLabel.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: card));
			descriptionLabel.VerticalOptions = LayoutOptions.Center;
			descriptionLabel.HorizontalOptions = LayoutOptions.Start;
			Grid.SetRow(descriptionLabel, 1);
			Grid.SetColumn(descriptionLabel, 1);
			paymentCard.Children.Add(descriptionLabel);

			var forwardIcon = new Image();
			Grid.SetColumn(forwardIcon, 2);
			Grid.SetRowSpan(forwardIcon, 2);
			forwardIcon.Source = ImageSource.FromFile("forwardIconGrey.png");
			forwardIcon.Margin = new Thickness(0d, 0d, 0d, 0d);
			forwardIcon.SetValue(VisualElement.StyleProperty, FindResource("ForwardIcon"));
			forwardIcon.AutomationId = "EditorAddIcon12";
			paymentCard.Children.Add(forwardIcon);

			return paymentCard;
		}

		private object FindReference(string name)
		{
			// Scopes are tried in this order, and the first non-null match wins.
			return ((INameScope)_scope26).FindByName(name)
				?? ((INameScope)_scope3).FindByName(name)
				?? ((INameScope)_scope0).FindByName(name);
		}

		private object FindResource(string key)
		{
			// Entries are checked in stored order, so a key on an earlier entry hides the same key
			// further along.
			foreach (var parent in parentValues)
			{
				if (parent is VisualElement element && element.Resources.TryGetValue(key, out var elementValue))
					return elementValue;
				if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
					return dictionaryValue;
			}

			// Application resources are the last fallback and are skipped when Application.Current
			// is null.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
				return appValue;

			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
