/*
 * Builds, in code, a review screen whose tappable rows show employment, income, housing cost,
 * other outgoings and dependents from the binding context, each row firing its own edit command,
 * with a submit button held at the bottom; income and outgoings pass through a formatted amount
 * converter.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using static Microsoft.Maui.Controls.LayoutOptions;

namespace Lanmerix.Mobile.UI.Core.Affordability;

[XamlFilePath("Affordability/AffordabilitySummaryTotalPage.xaml")]
public class AffordabilityBreakdownSummaryTotalPage : LanmerixContentPage
{
    public AffordabilityBreakdownSummaryTotalPage()
    {
        // Builds the page's resources, bindings and content, so the page has no content until this
        // call runs.
        InitializeComponent();
    }

    /// <summary>
    /// Page resources are checked first, then application resources; a key found in neither can
    /// throw from the application dictionary indexer.
    /// </summary>
    private object FindResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Application.Current?.Resources[key];

    /// <summary>
    /// Resources must be assigned before any FindResource call, since every style and converter
    /// lookup below reads them.
    /// </summary>
    private void InitializeComponent()
    {
        this.Resources = new ResourceDictionary { new AffordabilityStyles() };
        Title = "Your finances";
        SetBinding(LanmerixContentPage.BackCommandProperty, new Binding("BackCommand"));
        AutomationId = "AffordabilityTotalsSummaryPage";

        // Set the contents of the page.
        this.InnerContent = new StackLayout
        {
            Style = (Style)FindResource("MainStackLayoutStyle"),
            Children =
            {
                new StackLayout
                {
                    Children =
                    {
                        new Label
                        {
                            Text = "Please review the information below. Tap on any section to edit it or submit to continue.",
                            Style = (Style)FindResource("DescriptionStyle"),
                            AutomationId = "DescriptionText"
                        },
                        new StackLayout
                        {
                            Style = (Style)FindResource("ActionCellsStackLayoutStyle"),
                            Children =
                            {
                                //EmploymentStatus
                                new VerticalActionCell
                                {
                                    Divider = DividerPosition.Top,
                                    Title = "Employment status:",
                                    AutomationId = "EmploymentStatusRow"
                                }
                                .Bind(FormCell.CommandProperty, "EmploymentStatusCommand")
                                .Bind(VerticalActionCell.ValueProperty, "EmploymentStatus"),
                                new VerticalActionCell
                                {
                                    Divider = DividerPosition.Top,
                                    Title = "Total monthly income:",
                                    AutomationId = "TotalMonthlyIncomeRow"
                                }
                                .Bind(FormCell.CommandProperty, "MonthlyIncomeCommand")
                                .Bind(
                                        VerticalActionCell.ValueProperty,
                                        "MonthlyIncome",
                                        converter: (IValueConverter)FindResource("FormattedAmountConverter")),
                                new VerticalActionCell
                                {
                                    Divider = DividerPosition.Top,
                                    Title = "Rent or mortgage:",
                                    AutomationId = "RentOrMortgageRow"
                                }
                                .Bind(FormCell.CommandProperty, "RentOrMortgageCommand")
                                .Bind(VerticalActionCell.ValueProperty, "MonthlyRentOrMortgageText"),
                                new VerticalActionCell
                                {
                                    Divider = DividerPosition.Top,
                                    Title = "Other monthly outgoings:",
                                    AutomationId = "OtherMonthlyOutgoingsRow"
                                }
                                .Bind(FormCell.CommandProperty, "MonthlyOutgoingsCommand")
                                .Bind(
                                        VerticalActionCell.ValueProperty,
                                        "MonthlyOutgoingTotal",
                                        converter: (IValueConverter)FindResource("FormattedAmountConverter")),
                                new VerticalActionCell
                                {
                                    Divider = DividerPosition.Both,
                                    Title = "No. of financial dependents:",
                                    AutomationId = "FinancialDependentsRow"
                                }
                                .Bind(FormCell.CommandProperty, "DependentsCommand")
                                .Bind(VerticalActionCell.ValueProperty, "Dependents")
                            }
                        }
                    }
                },
                // Create a StackLayout to hold the submit button, and position it at the end.
                new StackLayout
                {
                    VerticalOptions = EndAndExpand,
                    Margin = new OnSize<Thickness>
                    {
                        Large = new Thickness(0, 50, 0, 0),
                        Medium = new Thickness(0, 50, 0, 0),
                        Small = new Thickness(0, 20, 0, 0),
                        Tiny = new Thickness(0, 20, 0, 0)
                    },
                    Children =
                    {
                        new LanmerixButton
                        {
                            Text = "Submit",
                            Style = (Style)FindResource("BlueButtonStyle")
                        }
                        .Bind(ContentButton.CommandProperty, "SubmitCommand")
                    }
                }
            }
        };
    }
}
