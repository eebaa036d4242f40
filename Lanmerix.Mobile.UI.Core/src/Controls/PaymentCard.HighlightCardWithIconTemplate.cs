/*
 * Builds the view tree for one payment-card layout: a grid with a coloured stripe on the left, a
 * title and description in the middle, a tooltip icon on the right and a clip badge overlaid at
 * the bottom right. Every binding uses the object named "paymentCard" as its source, found by
 * searching the new name scope and then several outer scopes. Styles come from FindStaticResource,
 * which searches parentValues and then the application resources. If either lookup fails, a
 * KeyNotFoundException is thrown and no grid is returned.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerix.Mobile.UI.Core.Effects;
using Task = System.Threading.Tasks.Task;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentCard : FormCell
    {
        private sealed partial class HighlightCardWithIconTemplate
        {
            /// <summary>
            /// Each call creates a new, unshared set of controls and returns the root grid as an
            /// object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // The grid gets its own name scope so that TooltipIcon is registered locally;
                // FindPaymentCard also searches this scope first.
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);

                // Resolved once and reused as the source of every binding below; it throws before
                // any layout is built if no scope knows the name.
                object paymentCard = FindPaymentCard(nameScope);

                grid.RowSpacing = 6d;
                grid.ClassId = "HighlightCardWithIconGrid";
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                // The stripe below binds to the same CustomHeight, so the card and its stripe keep
                // the same height.
                grid.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: paymentCard));
                grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHighlightCardWithIcon", source: paymentCard));
                grid.Padding = new Thickness(0d);
                grid.VerticalOptions = LayoutOptions.Center;
                // Star widths 2, 78 and 15 split the width in proportion to a total of 95; on a
                // 380-wide grid the columns get 8, 312 and 60.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(78d, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
                // Two auto-height rows: row 0 holds the title and row 1 holds the description.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // CornerRadius(10, 0, 10, 0) rounds only the top-left and bottom-left corners,
                // which gives the stripe a rounded left edge.
                var highlightBox = new BoxView
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    CornerRadius = new CornerRadius(10d, 0d, 10d, 0d),
                    VerticalOptions = LayoutOptions.Fill
                };
                highlightBox.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: paymentCard));
                highlightBox.SetBinding(BoxView.ColorProperty, new Binding("CardHighlightColor", source: paymentCard));
                Grid.SetColumn(highlightBox, 0);
                // Spanning both rows lets the stripe cover the whole left edge of the card.
                Grid.SetRowSpan(highlightBox, 2);
                grid.Children.Add(highlightBox);

                var titleLabel = new Label
                {
                    Margin = new Thickness(11d, 10d, 0d, 0d)
                };
                // FindStaticResource throws if the key is missing, so every style key used here
                // must be defined in a parent or in the application resources.
                titleLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("PaymentsCardSummaryBalanceInfo"));
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: paymentCard));
                titleLabel.VerticalOptions = LayoutOptions.Center;
                titleLabel.VerticalTextAlignment = TextAlignment.End;
                titleLabel.HorizontalOptions = LayoutOptions.Start;
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 1);
                grid.Children.Add(titleLabel);

                var primaryDescLabel = new Label
                {
                    Margin = new Thickness(11d, 0d, 0d, 15d)
                };
                primaryDescLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("PaymentsCardSummaryBalanceSemiBold"));
                // A bound font size is a local value, so it takes precedence over any font size
                // set by the style.
                primaryDescLabel.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: paymentCard));
                primaryDescLabel.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: paymentCard));
                primaryDescLabel.VerticalOptions = LayoutOptions.Center;
                primaryDescLabel.VerticalTextAlignment = TextAlignment.Start;
                primaryDescLabel.HorizontalOptions = LayoutOptions.Start;
                Grid.SetRow(primaryDescLabel, 1);
                Grid.SetColumn(primaryDescLabel, 1);
                grid.Children.Add(primaryDescLabel);

                var tooltipIcon = new Image();
                ((INameScope)nameScope).RegisterName("TooltipIcon", tooltipIcon);
                // StyleId is only filled in when nothing has set it yet.
                if (tooltipIcon.StyleId == null)
                {
                    tooltipIcon.StyleId = "TooltipIcon";
                }
                Grid.SetColumn(tooltipIcon, 2);
                // Spanning both rows in the last column centres the icon against the title and
                // description together.
                Grid.SetRowSpan(tooltipIcon, 2);
                tooltipIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowTooltip", source: paymentCard));
                tooltipIcon.Source = ImageSource.FromFile("TooltipQuestionMark.png");
                tooltipIcon.Margin = new Thickness(0d, 0d, 10d, 0d);
                tooltipIcon.SetValue(VisualElement.StyleProperty, FindStaticResource("ToolTipIconStyle"));
                tooltipIcon.AutomationId = "EditorAddIcon10";
                grid.Children.Add(tooltipIcon);

                // The clip badge shares cells with the labels and the icon; End alignment and the
                // right and bottom margins pin it to the bottom-right corner.
                var clipLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0d, 0d, 10d, 10d)
                };
                clipLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowClip", source: paymentCard));
                clipLayout.VerticalOptions = LayoutOptions.End;
                clipLayout.HorizontalOptions = LayoutOptions.End;
                Grid.SetColumn(clipLayout, 1);
                Grid.SetColumnSpan(clipLayout, 2);
                // Spanning columns 1–2 and both rows lets the badge move right into the icon
                // column.
                Grid.SetRowSpan(clipLayout, 2);

                var clipMarker = new Ellipse();
                clipMarker.SetBinding(Shape.FillProperty, new Binding("ClipColor", source: paymentCard));
                clipMarker.WidthRequest = 15d;
                clipMarker.HeightRequest = 15d;
                clipMarker.HorizontalOptions = LayoutOptions.Center;
                clipMarker.VerticalOptions = LayoutOptions.Center;
                clipLayout.Children.Add(clipMarker);

                var clipLabel = new Label
                {
                    Margin = new Thickness(3d, 0d, 0d, 0d)
                };
                clipLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("PaymentsCardSummaryBalanceSemiBold"));
                // A fixed size of 12 is set after the style, and this local value takes precedence
                // over the style's font size.
                clipLabel.FontSize = 12d;
                clipLabel.SetBinding(Label.TextProperty, new Binding("ClipText", source: paymentCard));
                clipLabel.VerticalOptions = LayoutOptions.End;
                clipLabel.VerticalTextAlignment = TextAlignment.Start;
                clipLabel.HorizontalOptions = LayoutOptions.Start;
                Grid.SetRow(clipLabel, 1);
                Grid.SetColumn(clipLabel, 1);
                clipLayout.Children.Add(clipLabel);

                // Added after the other children, so where cells overlap it is drawn on top of the
                // labels and the icon.
                grid.Children.Add(clipLayout);
                return grid;
            }

            /// <summary>
            /// Scopes are checked in the order local, _scope18, _scope3, _scope0. Null scopes are
            /// skipped, and the first non-null match is returned.
            /// </summary>
            private object FindPaymentCard(INameScope localScope)
            {
                foreach (INameScope scope in new INameScope[] { localScope, _scope18, _scope3, _scope0 })
                {
                    object found = scope?.FindByName("paymentCard");
                    if (found != null)
                    {
                        return found;
                    }
                }

                throw new KeyNotFoundException("Can not find the object referenced by `paymentCard`");
            }

            /// <summary>
            /// Searches parentValues in order and returns the first match; for each parent, a
            /// VisualElement's own Resources are checked before treating the parent as a
            /// ResourceDictionary. The application resources are used only when no parent has the
            /// key.
            /// </summary>
            private object FindStaticResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        // A VisualElement with null Resources is skipped and not treated as an
                        // error.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object elementValue))
                        {
                            return elementValue;
                        }

                        if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
                        {
                            return dictionaryValue;
                        }
                    }
                }

                // With no current application or no matching key, the lookup falls through to the
                // exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
