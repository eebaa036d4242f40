
namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentCard : FormCell
{
    #region Constructor

    public PaymentCard()
    {
        InitializeComponent();
    }

    #endregion

    #region Payment card bindable property

    /// <summary>
    /// Bindable property to hold the payment card
    /// </summary>
    public static readonly BindableProperty PaymentCardInfoProperty = BindableProperty.Create(nameof(PaymentCardInfo), typeof(Card), typeof(FormCell));

    /// <summary>
    /// Gets or sets the payment card
    /// </summary>
    public Card? PaymentCardInfo
    {
        get { return (Card)GetValue(PaymentCardInfoProperty); }
        set { SetValue(PaymentCardInfoProperty, value); }
    }

    /// <summary>
    /// Bindable property to hold the payment colour code
    /// </summary>
    public static readonly BindableProperty PaymentColorProperty = BindableProperty.Create(nameof(PaymentColor), typeof(string), typeof(FormCell), null, propertyChanged: (pb, o, n) =>
    {
        // Only a string value recolours the header. A null colour code fails the pattern and
        // leaves the previous background in place.
        if (pb is PaymentCard fc && n is string v)
        {
            fc.Header33View.BackgroundColor = Lanmerix.Mobile.UI.Common.Helpers.ConverterHelper.GetColorFromResources(v, fc.Header33View.BackgroundColor);
        }
    });

    /// <summary>
    /// Gets or sets payment colour code
    /// </summary>
    public string PaymentColor
    {
        get { return (string)GetValue(PaymentColorProperty); }
        set { SetValue(PaymentColorProperty, value); }
    }

    /// <summary>
    /// Bindable property to show  or hide the to the last 4 digit.
    /// </summary>
    public static readonly BindableProperty ShowToLast4Property =
        BindableProperty.Create(nameof(ShowToLast4), typeof(bool), typeof(PaymentCard), null, propertyChanged: (pb, o, n) =>
        {
            // Only a bool value reaches this check. The handler runs only when the value actually
            // changes.
            if (pb is PaymentCard fc && n is bool v)
            {
                fc.lastContent.IsVisible = v;
            }
        });

    /// <summary>
    /// Gets or sets value that indicate show or hide the to the last 4 digit.
    /// </summary>
    public bool ShowToLast4
    {
        get { return (bool)GetValue(ShowToLast4Property); }
        set { SetValue(ShowToLast4Property, value); }
    }

    #endregion

    #region Plain card template

    /// <summary>
    /// Creates the template that shows the plain card with its title and description.
    /// </summary>
    private DataTemplate CreatePlainCardTemplate()
    {
        // The factory runs each time the template is used, so every use gets its own labels and
        // bindings.
        return new DataTemplate(() =>
        {
            var titleLabel = new Label
            {
                Style = ThemeResourceHelper.GetResourceValue<Style>("PaymentsCardSummaryBalanceInfo"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // Bindings use this cell as their source, so they read the cell's Title, PrimaryDesc
            // and colour rather than the template item's BindingContext.
            titleLabel.SetBinding(Label.TextColorProperty, new Binding("PrimaryDescFontColor", source: this));
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            // Row indexes 0 and 1 match the two Auto rows defined on the grid below.
            Grid.SetRow(titleLabel, 0);

            var descLabel = new Label
            {
                Style = ThemeResourceHelper.GetResourceValue<Style>("PaymentsCardSummaryBalanceSemiBold"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            descLabel.SetBinding(Label.TextColorProperty, new Binding("PrimaryDescFontColor", source: this));
            descLabel.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: this));
            Grid.SetRow(descLabel, 1);

            var grid = new Grid
            {
                Padding = new Thickness(10),
                RowSpacing = 6,
                ColumnDefinitions = { new ColumnDefinition() },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            grid.Children.Add(titleLabel);
            grid.Children.Add(descLabel);

            var stack = new StackLayout
            {
                ClassId = "PlainCardStack",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };
            // The stack is shown only while IsPlainCard is true, so this layout appears just for
            // plain cards.
            stack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlainCard", source: this));
            stack.Children.Add(grid);

            return stack;
        });
    }

    #endregion

    #region Derived methods

    /// <summary>
    /// Apply theme to the derived labels.
    /// </summary>
    protected override void ApplyThemeToDerivedLabels()
    {
        // A missing theme resource falls back to an empty Label style instead of null.
        paymentType.Style = ThemeResourceHelper.GetResourceValue<Style>("PaymentsCardSummaryBalanceInfo") ?? new(typeof(Label));
        paymentType.TextColor = Resources.GetPrimaryDescFontColor();
        // Title and PrimaryDesc are assigned once here, not bound. Later changes show only after
        // the theme is applied again.
        headerText.Text = Title;
        headerText.Style = ThemeResourceHelper.GetResourceValue<Style>("PaymentsCardSummaryBalanceSemiBold") ?? new(typeof(Label));
        lastContent.TextColor = Resources.GetPrimaryDescFontColor();
        lastContent.Text = PrimaryDesc;
    }

    /// <summary>
    /// Apply theme to the derived Sub label
    /// </summary>
    protected override void ApplyThemeToDerivedSubLabels()
    {
    }

    /// <summary>
    /// Show the plain card or masked card
    /// </summary>
    /// <param name="payment">The payment card to show</param>
    public void MaskPaymentCard(Card payment)
    {
        // A null card is ignored, and the cell keeps whatever it showed before.
        if (payment != null)
        {
            PaymentCardInfo = payment;
            // Setting PaymentColor runs its change handler, which recolours Header33View straight
            // away.
            PaymentColor = payment.CardIcon;
            Title = payment.CardSchema;
            PrimaryDesc = payment.PanLast4DigitMasked.SafeString();
        }
    }

    #endregion
}
