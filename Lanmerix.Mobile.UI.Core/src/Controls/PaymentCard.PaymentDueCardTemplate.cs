/*
 * Builds, in code, the visual tree for a payment-due card: a vertical stack holding a three-column
 * grid with a type icon, a title, an amount row, a due-date row and a forward arrow.
 * LoadDataTemplate first resolves the card object through FindCard, then binds each element's
 * visibility, text, image source and font size to properties of that object, so the card drives
 * what is shown. FindStyle resolves each named style by searching parentValues before the
 * application's resources, and throws when the key is absent from both.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlFilePath("Controls/PaymentCard.xaml")]
public partial class PaymentCard : FormCell
{
    private sealed partial class PaymentDueCardTemplate
    {
        internal object LoadDataTemplate()
        {
            // Resolved once and passed as the explicit source of every binding below, so all of
            // them read the same card object.
            object card = FindCard();

            var paymentDueCardStack = new StackLayout
            {
                ClassId = "PaymentDueCardStack",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 0d
            };
            // The whole stack is shown or hidden by the card's IsPaymentDueCard value.
            paymentDueCardStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPaymentDueCard", source: card));

            var grid = new Grid
            {
                Padding = new Thickness(10d),
                RowSpacing = 6d,
                ColumnSpacing = 10d
            };
            // The star widths 15/70/15 split the space left after padding and spacing in
            // proportion. For a 340-wide grid, 340 minus 20 padding minus 20 column spacing leaves
            // 300, giving columns of 45, 210 and 45.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70d, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
            // There are three auto-height rows: title, amount and due date. Both images span all
            // three rows.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var imageIcon = new Image();
            Grid.SetColumn(imageIcon, 0);
            Grid.SetRowSpan(imageIcon, 3);
            imageIcon.SetBinding(Image.SourceProperty, new Binding("ActionIconSource", source: card));
            imageIcon.Style = FindStyle("TypeIcon");
            imageIcon.AutomationId = "EditorAddIcon6";
            grid.Children.Add(imageIcon);

            var titleLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 0d, 5d),
                Style = FindStyle("PaymentsCardSummaryBalanceSemiBold"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: card));
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            grid.Children.Add(titleLabel);

            var amountStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 6d,
                Padding = new Thickness(0d)
            };
            Grid.SetRow(amountStack, 1);
            Grid.SetColumn(amountStack, 1);

            var amountCaption = new Label
            {
                Style = FindStyle("PaymentsCardSummaryBalanceInfo"),
                Text = "Amount : "
            };
            // Caption and value are both bound to PrimaryDescFontSize, so the two parts of the row
            // change size together.
            amountCaption.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: card));
            amountStack.Children.Add(amountCaption);

            var amountValue = new Label
            {
                Style = FindStyle("PaymentsCardSummaryBalanceSemiBold")
            };
            amountValue.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: card));
            amountValue.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: card));
            amountStack.Children.Add(amountValue);
            grid.Children.Add(amountStack);

            var dueDateStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 6d,
                Padding = new Thickness(0d)
            };
            Grid.SetRow(dueDateStack, 2);
            Grid.SetColumn(dueDateStack, 1);

            var dueDateCaption = new Label
            {
                Style = FindStyle("PaymentsCardSummaryBalanceInfo"),
                Text = "Due date : "
            };
            dueDateCaption.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: card));
            dueDateStack.Children.Add(dueDateCaption);

            var dueDateValue = new Label
            {
                Style = FindStyle("PaymentsCardSummaryBalanceSemiBold")
            };
            // The due date text comes from SecondaryDesc, but its size still follows
            // PrimaryDescFontSize, so both detail rows keep one font size.
            dueDateValue.SetBinding(Label.TextProperty, new Binding("SecondaryDesc", source: card));
            dueDateValue.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: card));
            dueDateStack.Children.Add(dueDateValue);
            grid.Children.Add(dueDateStack);

            // The forward arrow is a fixed file image, not bound to the card, so it looks the same
            // on every card.
            var imageIconForward = new Image
            {
                Source = ImageSource.FromFile("forwardIconGrey.png"),
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Style = FindStyle("ForwardIcon"),
                AutomationId = "EditorAddIcon7"
            };
            Grid.SetColumn(imageIconForward, 2);
            Grid.SetRowSpan(imageIconForward, 3);
            grid.Children.Add(imageIconForward);

            paymentDueCardStack.Children.Add(grid);
            return paymentDueCardStack;
        }

        private object FindCard()
        {
            // The three scopes are tried in this fixed order, and the first non-null match wins.
            return ((INameScope)_scope14).FindByName("paymentCard")
                ?? ((INameScope)_scope3).FindByName("paymentCard")
                ?? ((INameScope)_scope0).FindByName("paymentCard");
        }

        private Style FindStyle(string key)
        {
            // The first parent whose resources hold the key ends the search. If that value is not
            // a Style, the `as` cast returns null instead of moving on to later parents or the
            // application.
            foreach (var parent in parentValues)
            {
                if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                    return value as Style;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue as Style;

            // Because LoadDataTemplate calls this for every styled element, one missing key aborts
            // building the whole card.
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
