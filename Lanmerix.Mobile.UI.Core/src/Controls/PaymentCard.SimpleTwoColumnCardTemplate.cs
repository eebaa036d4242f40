/*
 * Builds the simple two-column payment card as a grid whose visibility and height follow the
 * card's own properties. The left column stacks the title above an optional extra description, and
 * the right column shows the primary description pushed to the end edge. Every binding uses the
 * card itself as its source, so the view updates as those properties change. Styles come from
 * application resources by key, so each named style must exist there or the lookup throws.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
	private View CreateSimpleTwoColumnCardView()
	{
		var grid = new Grid
		{
			ClassId = "SimpleTwoColumnCardGrid",
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.Fill,
			Padding = new Thickness(0.0)
		};
		grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSimpleTwoColumnCard", source: this));
		grid.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: this));
		// Star widths split the free width 7:3, so a 300-unit-wide card gives 210 to the text
		// stack and 90 to the primary description.
		grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7.0, GridUnitType.Star) });
		grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.0, GridUnitType.Star) });

		var rowDefinition = new RowDefinition();
		// The single row is bound to the same CustomHeight as the grid's HeightRequest, so the row
		// takes the card's full requested height.
		rowDefinition.SetBinding(RowDefinition.HeightProperty, new Binding("CustomHeight", source: this));
		grid.RowDefinitions.Add(rowDefinition);

		var stackLayout = new StackLayout
		{
			Margin = new Thickness(10.0, 0.0, 0.0, 0.0),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		// Only the column is set; the row stays at its default of 0, the grid's one row.
		Grid.SetColumn(stackLayout, 0);

		var titleLabel = new Label
		{
			Style = (Style)Application.Current.Resources["PaymentsCardSummaryBalanceInfo"],
			VerticalTextAlignment = TextAlignment.Center
		};
		titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
		titleLabel.VerticalOptions = LayoutOptions.Center;
		titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
		stackLayout.Children.Add(titleLabel);

		var additionalDescLabel = new Label
		{
			Style = (Style)Application.Current.Resources["PaymentsCardSummaryBalanceSemiBold"],
			Margin = new Thickness(0.0, 6.0, 0.0, 0.0),
			VerticalTextAlignment = TextAlignment.Center
		};
		// The extra description is hidden unless HasAdditionalDesc is true, so a card without one
		// shows only the title.
		additionalDescLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAdditionalDesc", source: this));
		additionalDescLabel.SetBinding(Label.TextProperty, new Binding("AdditionalDesc", source: this));
		additionalDescLabel.VerticalOptions = LayoutOptions.Center;
		additionalDescLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
		stackLayout.Children.Add(additionalDescLabel);

		grid.Children.Add(stackLayout);

		var primaryDescLabel = new Label
		{
			Margin = new Thickness(0.0, 0.0, 10.0, 0.0),
			Style = (Style)Application.Current.Resources["PaymentsCardSummaryBalanceSemiBold"],
			VerticalTextAlignment = TextAlignment.Center
		};
		primaryDescLabel.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: this));
		primaryDescLabel.VerticalOptions = LayoutOptions.Center;
		primaryDescLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
		// Its 10-unit right margin mirrors the stack's 10-unit left margin, so text sits inset
		// equally from both card edges.
		Grid.SetColumn(primaryDescLabel, 1);
		grid.Children.Add(primaryDescLabel);

		return grid;
	}
}
