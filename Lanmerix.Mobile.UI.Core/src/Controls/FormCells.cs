/*
 * Plain data models for the rows of a form, each a FormCell subclass whose properties describe one
 * row or a group of rows. Container cells such as StackedFormCell, GroupCell, DynamicViewCell and
 * BreakDownGroupCell hold other cells, so a form can be a tree of cells. Section is itself a list
 * of cells with a header. FormCell carries the validation metadata declared by
 * IValidationFormCell, so every subclass has it. PaymentCard builds a MAUI Grid whose bindings
 * read from the card's own properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;
/// <summary>
/// Holds one BudgetType, passed in at construction; the setter is public, so the category can be
/// replaced afterwards.
/// </summary>
public class BudgetCategoryCell : FormCell
{
    public BudgetCategoryCell(BudgetType budgetCategory)
    {
        BudgetCategory = budgetCategory;
    }
    public BudgetType BudgetCategory { get; set; }
}

/// <summary>
/// A property bag with no initialisers: until a caller sets them, the ints are 0, the bools false
/// and the strings null.
/// </summary>
public class BudgetFormCell : FormCell
{
    public string BudgetCategoryName { get; set; }
    public string BreakdownDescription { get; set; }
    public string Amount { get; set; }
    public int CategoryId { get; set; }
    public int BreakdownId { get; set; }
    public bool EditEnabled { get; set; }
    public bool AddEnabled { get; set; }
    public int BreakDownTitleMargin { get; set; }
    public bool DeleteEnabled { get; set; }
    public string BudgetCategoryType { get; set; }
    public int BudgetCategoryApiId { get; set; }
    public string TailText { get; set; }
    public bool HasBorder { get; set; }
    public bool IsSingleText { get; set; }
    public bool IsCategorisedTransactionSection { get; set; }
    public bool IsTransactionSection { get; set; }
    public int SubBreakGroupId { get; set; }
    public string SubBreakGroupName { get; set; }
}

public class ControlToggleViewCell : FormCell
{
    public string Title { get; set; }
    /// <summary>
    /// Child cells for this toggle row; this stays null until assigned, so readers must handle a
    /// missing list.
    /// </summary>
    public IEnumerable<FormCell> FormCells { get; set; }
}

public class BreakDownGroupCell : FormCell
{
    public BreakdownType breakdownType { get; set; }
    public OutcomeGroupType OutcomeGroupType { get; set; }
    public string TotalAmount { get; set; }
    /// <summary>
    /// Typed as VFormAccordion rather than FormCell, so only accordion rows can be nested in this
    /// group, unlike the other containers here, which accept any FormCell.
    /// </summary>
    public IEnumerable<VFormAccordion> FormCells { get; set; }
    public bool IsExpenditure { get; set; }
    public bool IsAdd { get; set; }
    public bool IsLoadingView { get; set; }
    public int BreakGroupId { get; set; }
    public int AmountColumnSpan { get; set; }
    public string EmptyMessage { get; set; }
    public bool ShowEmptyMessage { get; set; }

    /// <summary>
    /// Both constructors start AmountColumnSpan at 1 instead of the int default of 0; the other
    /// fields keep their type defaults.
    /// </summary>
    public BreakDownGroupCell(BreakdownType BreakdownType, OutcomeGroupType OutcomeGroupType)
    {
        breakdownType = BreakdownType;
        // `this.` is required because the parameter has the same name as the property; without it
        // the parameter would be assigned to itself and the property would stay at its default.
        this.OutcomeGroupType = OutcomeGroupType;
        AmountColumnSpan = 1;
    }
    public BreakDownGroupCell(BreakdownType BreakdownType, VForm forms, OutcomeGroupType OutcomeGroupType)
    {
        breakdownType = BreakdownType;
        this.OutcomeGroupType = OutcomeGroupType;
        AmountColumnSpan = 1;
    }
}
public class ToggleViewCell : FormCell
{
    public ToggleViewCell(string Title)
    {
        // `this.` picks the property over the parameter of the same name; without it the Title
        // property would stay null.
        this.Title = Title;
    }

    public string Title { get; set; }
}
public class ToggleButtonViewCell : FormCell
{
    public ToggleButtonViewCell(string Title)
    {
        this.Title = Title;
    }

    public string Title { get; set; }
}
public class HeaderViewCell : FormCell
{
    public string Title { get; set; }
    public string TitleV2 { get; set; }
    public bool IsSubText { get; set; }
    /// <summary>
    /// The only field with a non-default initial value, so header spacing is on unless a caller
    /// turns it off.
    /// </summary>
    public bool IsSpacingRequired { get; set; } = true;

}
public class SettingViewCell : FormCell
{
    public string Title { get; set; }
    public string IconSource { get; set; }
}

public class SettingEditViewCell : FormCell
{
    public string Title { get; set; }
    public string IconSource { get; set; }
    public string PhoneNumber { get; set; }
}

/// <summary>
/// Each slot takes any FormCell, including containers, so a dynamic row can stack two whole
/// subtrees.
/// </summary>
public class DynamicViewCell : FormCell
{
    public FormCell TopCell { get; set; }
    public FormCell BottomCell { get; set; }
}

public class StackedFormCell : FormCell
{
    public IEnumerable<FormCell> Items { get; set; }
}

public class YourBreakdownListViewCell : FormCell
{
    public ViewType ItemType { get; set; }
    public IEnumerable<FormCell> Items { get; set; }
}
public class GroupHeaderFormCell : FormCell
{
    public BreakdownType BreakdownType { get; set; }
    public string Title { get; set; }
    public IEnumerable<FormCell> Items { get; set; }
}

/// <summary>
/// Inherits List&lt;FormCell&gt;, so a section is the list of its cells. Cells are added with Add
/// or a collection initializer, and Header sits alongside them.
/// </summary>
public class Section : List<FormCell>
{
    public string Header { get; set; }
}

/// <summary>
/// The base of every cell in this namespace. It implements the validation contract with
/// auto-properties, so a new cell has null ids, null lists and the default ValidationTimingType
/// until a caller fills them in.
/// </summary>
public class FormCell : IValidationFormCell
{
    /// <summary>
    /// Lists the control ids this cell validates, separate from the cell's own ControlId.
    /// </summary>
    public IList<string> ValidatesControlId { get; set; }
    public string ControlId { get; set; }
    public string LabelId { get; set; }
    public string ValidationId { get; set; }
    public Object ValidationDescription { get; set; }
    public ValidationTimingType ValidationTrigger { get; set; }
    public List<string> ValidationValues { get; set; }
    public string ValidationValue { get; set; }
}
/// <summary>
/// The members FormCell implements, so validation code can work with cells through this interface.
/// </summary>
public interface IValidationFormCell
{
    string LabelId { get; set; }
    string ControlId { get; set; }
    IList<string> ValidatesControlId { get; set; }
    string ValidationId { get; set; }
    Object ValidationDescription { get; set; }
    ValidationTimingType ValidationTrigger { get; set; }
    List<string> ValidationValues { get; set; }
    string ValidationValue { get; set; }
}

public class YourBreakdownListCell : FormCell
{
    public ViewType ItemType { get; set; }
    public BreakdownType BreakdownType { get; set; }
    public bool IsExpenditure { get; set; }
    public string ColumnText { get; set; }
    public string Amount { get; set; }
    public string Description { get; set; }
    public bool IsIncome { get; set; }
    public bool IsLoaded { get; set; }
    public bool Visibility { get; set; }
    /// <summary>
    /// Sets every field except Description and Visibility. IsLoaded is assigned false explicitly
    /// even though that is already the bool default.
    /// </summary>
    public YourBreakdownListCell(ViewType itemType, BreakdownType breakdownType, bool isExpenditure, string columnText, string amount, bool isIncome)
    {
        this.ItemType = itemType;
        this.BreakdownType = breakdownType;
        this.IsExpenditure = isExpenditure;
        this.ColumnText = columnText;
        this.Amount = amount;
        this.IsIncome = isIncome;
        this.IsLoaded = false;
    }
    /// <summary>
    /// Only the item type is set here; BreakdownType takes its enum default, the strings stay null
    /// and the bools stay false.
    /// </summary>
    public YourBreakdownListCell(ViewType itemType)
    {
        this.ItemType = itemType;
        this.IsLoaded = false;
    }

}

public class YourBreakdownListViewCells : FormCell
{
    public ViewType ItemType { get; set; }
    public BreakdownType BreakdownType { get; set; }
    public IEnumerable<FormCell> Items { get; set; }
}

public class ButtonCell : FormCell
{
    public string Text { get; set; }
    public string Model { get; set; }
    public string Row { get; set; }
}

public class FooterCell : FormCell
{
    public string Text { get; set; }
    public string Row { get; set; }
}

/// <summary>
/// Not a FormCell, so it carries no validation metadata. PaymentDate is nullable and kept separate
/// from the string NextPaymentDate, so a slider item can exist without a concrete date.
/// </summary>
public class PaymentSliderItem
{
    public PaymentDateType PaymentDateType { get; set; }
    public string PaymentDay { get; set; }
    public string NextPaymentDate { get; set; }
    public DateTime? PaymentDate { get; set; }

}
public class PurposeOtherCell : FormCell
{
    public string Outcome { get; set; }
    public decimal Amount { get; set; }
    public string Description { get; set; }
}
public class PurposeCell : FormCell
{
    public ViewType ItemType { get; set; }
    public string Outcome { get; set; }
    public decimal Amount { get; set; }

}
public class DateFormCell : FormCell
{

}
/// <summary>
/// A plain value holder outside the FormCell hierarchy; every part is a string, including Number
/// and Postcode.
/// </summary>
public class Address
{
    public string Number { get; set; }
    public string Street { get; set; }
    public string Area { get; set; }
    public string State { get; set; }
    public string Postcode { get; set; }
}
public class GroupCell : FormCell
{
    /// <summary>
    /// A List rather than an IEnumerable, so callers can add or remove child cells in place.
    /// </summary>
    public List<FormCell> Items { get; set; }
    public bool IsLoaded { get; set; }
}

public class DescriptionCell : FormCell
{
    public string Description { get; set; }
}

public class YourBreakdownCell : FormCell
{
    public ViewType ItemType { get; set; }
    public string BudgetType { get; set; }
    public int PieIndex { get; set; }
    public string Title { get; set; }
    public decimal TotalBudgetAmount { get; set; }
    public decimal Incholding { get; set; }
    public decimal SpentMonthly { get; set; }
    public decimal Amount { get; set; }
    public bool IsRequired { get; set; }
    public string MessageTxt { get; set; }
    public string OutcomeMessage { get; set; }
    public decimal ProgressValue { get; set; }
    public int ProgressColumnSpan { get; set; }
    public bool ShowIcons { get; set; }
    public string Color { get; set; }
    public BreakdownType BudgetCategory { get; set; }

    /// <summary>
    /// Only ItemType is set; the decimals start at 0, ProgressColumnSpan at 0 and ShowIcons at
    /// false.
    /// </summary>
    public YourBreakdownCell(ViewType itemType)
    {
        ItemType = itemType;
    }
}
public class YourBreakdownCellCell : FormCell
{
    public ViewType ItemType { get; set; }
    public string Title { get; set; }
    public string MessageTxt { get; set; }
    public string TotalBudget { get; set; }
    public decimal Amount { get; set; }
    public bool Edit { get; set; }
    public string TotalText { get; set; }
    public int BudgetCurrentBalanceStatus { get; set; }

    public YourBreakdownCellCell(ViewType itemType)
    {
        ItemType = itemType;
    }
}

/// <summary>
/// Differs from VFormAccordion in holding its amount as a string and its form as an FForm rather
/// than a VForm.
/// </summary>
public class FormAccordion : FormCell
{
    public string Amount { get; set; }
    public string Title { get; set; }
    public FForm Form { get; set; }
}

public class VFormAccordion : FormCell
{
    public decimal Amount { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public FormAccordionIndicator AccordionIndicator { get; set; }
    public VForm Form { get; set; }
    public bool IsForm { get; set; }
    public bool IsFormDynamic { get; set; }

    /// <summary>
    /// The form flag must be given at construction; the other members stay at their defaults.
    /// </summary>
    public VFormAccordion(bool IsForm)
    {
        this.IsForm = IsForm;
    }
}
public class OutcomeFormCell : FormCell
{
    public string AmountText { get; set; }
    public string Title { get; set; }
    public ViewType ItemType { get; set; }
    public string BudgetCategoryName { get; set; }
    public BreakdownType BreakdownType { get; set; }
    public bool BreakdownFixed { get; set; }
    /// <summary>
    /// The initialiser runs once for each new cell and reads the label lookup under this key, so a
    /// cell keeps the text it got at creation.
    /// </summary>
    public string DelButtonTxt { get; set; } = LPLabels.Instance.Content["Formcell.ButtonSectionDelete"];
    /// <summary>
    /// Starts true, unlike the other bools on this cell, so the border is shown unless a caller
    /// turns it off.
    /// </summary>
    public bool BoarderVisible { get; set; } = true;
    public string Amount { get; set; }
    public bool IsMore { get; set; }
    public bool IsAdd { get; set; }
    public string BoarderColor { get; set; }
    /// <summary>
    /// DefaultValue is System.ComponentModel metadata and assigns nothing; the property is 0
    /// because that is the decimal default.
    /// </summary>
    [DefaultValue(0)]
    public decimal BreakdownPercentage { get; set; }
    public string BreakGroupBoarderColor { get; set; }
    public decimal TotalAmount { get; set; }
    public OutcomeFormCell(ViewType itemType)
    {
        ItemType = itemType;
    }
}

public class LoadingFormCell : FormCell
{
    public LoadingFormCell(ViewType ItemType)
    {
        this.ItemType = ItemType;
    }
    public ViewType ItemType { get; set; }
}

// Shows the payment date that needs to be saved on all payments.
public class SavePaymentCell : FormCell
{
    public DateTime PaymentDate { get; set; }
}

public class DirectDebitFormCell : FormCell
{
    public string Title { get; set; }
    public string AmountLabel { get; set; }
    public string AmountText { get; set; }
    public string Description { get; set; }
    public bool IsDescriptionEditable { get; set; }
    public string TextPanelTitle { get; set; }
    public string TextPanelDescription { get; set; }
    public bool IsEditable { get; set; }
    public DateTime PaymentDate { get; set; }
    public bool RevealKeyboard { get; set; }
    public bool IsPaymentCardOnly { get; set; }
}

public class PaymentSchedule_HeaderFormCell : FormCell
{
    public string ExpenseName { get; set; }
    public string ExpenseAmount { get; set; }
    public bool IsSingleColBreakdown { get; set; }
}

public class PaymentSchedule_FreqFormCell : FormCell
{
    public string MainLabel { get; set; }
    public int FrequencySelected { get; set; }
    public string FrequencySubLabelTag { get; set; }
    public int BudgetFrequency { get; set; }
    public string AmountSubLabelTag { get; set; }
    public string AmountText { get; set; }
    public bool IsIncome { get; set; }
    public bool IsSingleColBreakdown { get; set; }
    public bool? IsError { get; set; } // null default no requisite check is done. True - show error messages
    public BreakdownInfoType BreakdownInfoType { get; set; }
}

public class PaymentSchedule_DivFormCell : FormCell
{
    public string MainLabel { get; set; }
    public bool IsSingleColBreakdown { get; set; }
    public decimal Amount { get; set; }
    public string BombAmount { get; set; }
    /// <summary>
    /// Keyed by an int and null until assigned, so readers must check before indexing.
    /// </summary>
    public Dictionary<int, HistoryItemModel> AmountHistory { get; set; }
    public bool Navigated { get; set; }
    public bool IsBreakDownNotNeededToFilter { get; set; } // If true: no need to filter based on step or breakdownId
}

public class Coordinate
{
    public double Lat { get; set; }
    public double Lon { get; set; }
}

public class AdditionalPaymentCell : FormCell
{
    public string FrequencyType { get; set; }
    public decimal Amount { get; set; }
    public decimal RegularAmount { get; set; }
    public int PaymentCount { get; set; }
    public string PaymentDate { get; set; }
    public int BreakdownId { get; set; }
}

public class ImageViewCell : FormCell
{
    public string Description { get; set; }
    public Uri ImageSource { get; set; }
    /// <summary>
    /// Only the dark-mode image is annotated as nullable; the other members give a separate width
    /// and height for each of three device classes.
    /// </summary>
    public Uri? ImageDarkSource { get; set; }
    public decimal ImageWidthWPhone { get; set; }
    public decimal ImageWidthPhone { get; set; }
    public decimal ImageWidthTablet { get; set; }
    public decimal ImageHeightWPhone { get; set; }
    public decimal ImageHeightPhone { get; set; }
    public decimal ImageHeightTablet { get; set; }
}

public class UploadedDocumentCell : FormCell
{
    public bool isWeGetCurrency { get; set; }
}

public class WeGetCurrencyCell : FormCell
{

}

// New design for the ToggleView. The other breakdownId (8) cannot be saved, hence the extra property EditBreakdownId to display text as other
public class PaymentScheduleToggleViewCell : FormCell
{
    public string Title { get; set; }
    public string Value { get; set; }
    public bool IsButtonCell { get; set; }
    public int BreakdownId { get; set; }
    public int EditBreakdownId { get; set; }
    /// <summary>
    /// The only string here annotated as nullable, so a toggle row may have no subtitle.
    /// </summary>
    public string? SubTitle { get; set; }
    public bool IsIncome { get; set; }
    public decimal Amount { get; set; }
    public int BudgetFrequency { get; set; }
    public bool OtherExpense { get; set; }
    public bool UnexpectedExpense { get; set; }
    public bool HasError { get; set; }
    public string SubLabelTag { get; set; } // it will be something like due date
    public decimal NumberValue { get; set; }
}

public class HolidaySavingsCell : FormCell
{
    public decimal Amount { get; set; }
    public int Frequency { get; set; }
}

public class ButtonTypeFormCell : FormCell
{
    public string MainText { get; set; }
    public string SubText { get; set; }
    public string Color { get; set; } // for add button press
    public string BackgroundColor { get; set; }
    public ButtonType ButtonType { get; set; }
}

public class ChartAggregationFormCell : FormCell
{
    /// <summary>
    /// As on OutcomeFormCell, the attribute is metadata only; the 0 comes from the decimal default.
    /// </summary>
    [DefaultValue(0)]
    public decimal BreakdownPercentage { get; set; }
    public decimal BombAmount { get; set; }
    public string BreakGroupBoarderColor { get; set; }
    public decimal TotalAmount { get; set; }
}

public class AppendFormCell : FormCell
{
    /// <summary>
    /// A Collection&lt;FormCell&gt; from System.Collections.ObjectModel, so cells can be added or
    /// removed through it.
    /// </summary>
    public Collection<FormCell> FormCells { get; set; }
}

public class ToggleFormCell : FormCell
{
    public string ToggleText { get; set; }
    public string ToggleButtonText { get; set; }
    public bool ShowYourBreakdownCell { get; set; }
    public bool HideLowerBoarderForYourBreakDownCell { get; set; }
    public bool ShowButtonCell { get; set; }
    public bool HideLowerBoarderForAddButton { get; set; }
}

public class EmptyCell : FormCell
{
    /// <summary>
    /// An integer height for a spacer row; it is 0 until set.
    /// </summary>
    public int Height { get; set; }
}

public class DashboardBeginnerCell : FormCell
{
    public string Title { get; set; }
    public string Description { get; set; }
    public string ButtonText { get; set; }
    public string NavigationId { get; set; }
    public int BreakdownId { get; set; }

}

public partial class PaymentCard : FormCell
{
    public bool IsHighlightCard { get; set; }
    public string Title { get; set; }
    public string AdditionalDesc { get; set; }
    public bool HasAdditionalDesc { get; set; }
    public string CardHighlightColor { get; set; }
    public double CustomHeight { get; set; }

    /// <summary>
    /// Builds a new, unattached Grid on each call. Every dynamic value is bound with this card as
    /// the source rather than the grid's BindingContext, so the grid shows this card wherever the
    /// caller places it.
    /// </summary>
    internal Grid CreateHighlightCardGrid()
    {
        // The null-conditional access makes textColor null when there is no current Application,
        // and both labels then get a null TextColor.
        var textColor = Application.Current?.Resources["GlobalColorTextBlack"];

        var highlightCardGrid = new Grid
        {
            ClassId = "HighlightCardGrid",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        // Three bindings read CustomHeight: the grid's height request, its one row and the bar's
        // height request, so the card and its bar follow the same value.
        highlightCardGrid.SetBinding(VisualElement.HeightRequestProperty, new Binding(nameof(CustomHeight), source: this));
        // The whole grid, bar and text alike, is hidden while IsHighlightCard is false.
        highlightCardGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(IsHighlightCard), source: this));
        // The star widths split the grid 2 to 98: on a 300-unit-wide grid the bar column gets 6
        // units and the text column 294.
        highlightCardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
        highlightCardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(98, GridUnitType.Star) });
        var cardRow = new RowDefinition();
        cardRow.SetBinding(RowDefinition.HeightProperty, new Binding(nameof(CustomHeight), source: this));
        highlightCardGrid.RowDefinitions.Add(cardRow);

        // CornerRadius takes top-left, top-right, bottom-left and bottom-right, so only the two
        // left corners of the bar are rounded by 10.
        var highlightBar = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            CornerRadius = new CornerRadius(10, 0, 10, 0),
            VerticalOptions = LayoutOptions.Fill
        };
        highlightBar.SetBinding(VisualElement.HeightRequestProperty, new Binding(nameof(CustomHeight), source: this));
        // The bar's colour comes from CardHighlightColor, so each card can carry its own accent.
        highlightBar.SetBinding(BoxView.ColorProperty, new Binding(nameof(CardHighlightColor), source: this));
        // The bar sits in row 0, column 0, and the text stack takes column 1, so the two never
        // overlap.
        Grid.SetColumn(highlightBar, 0);
        Grid.SetRow(highlightBar, 0);
        highlightCardGrid.Children.Add(highlightBar);

        // The stack has no padding and no spacing, so the label margins alone set the gaps between
        // the edges and the two lines.
        var textStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(0),
            Spacing = 0
        };
        Grid.SetRow(textStack, 0);
        Grid.SetColumn(textStack, 1);

        // The margin order is left, top, right, bottom: 13 from the bar, 6 above and 10 below the
        // title.
        var titleLabel = new Label
        {
            FontSize = 16,
            Margin = new Thickness(13, 6, 6, 10),
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Start
        };
        // The weight is set through the typography effect's attached property: Semibold for the
        // title, Regular for the description.
        titleLabel.SetValue(Effects.TypographyEffect.FontWeightProperty, Effects.FontWeight.Semibold);
        titleLabel.SetValue(Label.TextColorProperty, textColor);
        titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        textStack.Children.Add(titleLabel);

        // The top margin of -4 pulls the description up against the title's 10-unit bottom margin;
        // with a stack spacing of 0 that leaves a gap of 10 - 4 = 6.
        var descriptionLabel = new Label
        {
            FontSize = 16,
            Margin = new Thickness(13, -4, 6, 10),
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Start
        };
        descriptionLabel.SetValue(Effects.TypographyEffect.FontWeightProperty, Effects.FontWeight.Regular);
        // The description is shown only when HasAdditionalDesc is true; AdditionalDesc on its own
        // does not control visibility, so a set text with the flag false stays hidden.
        descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(HasAdditionalDesc), source: this));
        descriptionLabel.SetValue(Label.TextColorProperty, textColor);
        descriptionLabel.SetBinding(Label.TextProperty, new Binding(nameof(AdditionalDesc), source: this));
        textStack.Children.Add(descriptionLabel);

        // The text stack is added after the bar, and the grid is returned without a parent, so the
        // caller decides where it goes.
        highlightCardGrid.Children.Add(textStack);
        return highlightCardGrid;
    }
}

public class YourOutcomeHeaderCell : FormCell
{
    public string Title { get; set; }
    public bool RevealKeeboard { get; set; }
    /// <summary>
    /// The title must be given at construction; RevealKeeboard stays false until set.
    /// </summary>
    public YourOutcomeHeaderCell(string title)
    {
        Title = title;
    }
}

public class TextPanelFormCell : FormCell
{
    public string Title { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// An int height, unlike the double CustomHeight on PaymentCard.
    /// </summary>
    public int CustomHeight { get; set; }
    public string BackgroundColor { get; set; }
}

public class QuickBudgetCell : FormCell
{
    public decimal MonthsToPay { get; set; }
    public decimal OutcomeAmount { get; set; }
    public decimal SliderAdditionalAmount { get; set; }
    public decimal MinTransfer { get; set; }
    public int SelectedSliderIndex { get; set; }
    public bool ShowSlider { get; set; }

}

public class QuickBudgetPlannerCell : FormCell
{
    public string Qpglabel { get; set; }
}

public class QuickBudgetHeaderCell : FormCell
{
    public string Label { get; set; }

}

public class ProgressBarFormCell : FormCell
{
    /// <summary>
    /// An int progress value and column span, unlike the decimal ProgressValue on
    /// YourBreakdownCell.
    /// </summary>
    public int ProgressValue { get; set; }
    public int ProgressColumnSpan { get; set; }
}

/// <summary>
/// Adds no members, so an instance differs from a plain FormCell only by its type and carries just
/// the inherited validation properties.
/// </summary>
public class ValidationFormCell : FormCell
{

}
