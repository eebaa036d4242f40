/*
 * A LanmerixEntry is built with one behavior attached. The tests then set its Text, or drive its
 * focus, and check what the field ends up holding. Filtering behaviors rewrite text as soon as it
 * is set. The percentage behavior clamps its value only when focus leaves the inner Entry. The
 * code behaviors set the field's MaximumLength and Formatter instead of changing Text. Everything
 * runs on the app's UI thread.
 */
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Tests.UICore;

/// <summary>What the entry behaviors let a person type into a field.</summary>
[Collection("App")]
public class EntryBehaviorTests(AppHost host)
{
    static LanmerixEntry Field(Behavior behavior) => new() { Behaviors = { behavior } };

    /// <summary>
    /// Per the rows, postcodes are upper-cased with spaces and dashes removed. Decimal entries keep
    /// two places and keep a leading pound sign. Phone entries keep a space, drop a dash and stop
    /// at eleven digits, so "077009001234567" becomes "07700900123".
    /// </summary>
    [Theory]
    [InlineData(typeof(PostcodeEntryBehavior), "ab1 2-cd", "AB12CD")]
    [InlineData(typeof(DigitsOnlyEntryBehavior), "12a3.4 5", "12345")]
    [InlineData(typeof(DecimalPlaceEntryBehavior), "12.345", "12.34")]
    [InlineData(typeof(DecimalPlaceEntryBehavior), "£1.5", "£1.5")]
    [InlineData(typeof(PhoneNumberEntryBehaviour), "07700 900-123", "07700 900123")]
    [InlineData(typeof(PhoneNumberEntryBehaviour), "077009001234567", "07700900123")]
    public void Typing_keeps_only_what_the_field_allows(Type behavior, string typed, string shown) => host.Ui.Invoke(() =>
    {
        // Activator.CreateInstance needs a parameterless constructor on each behavior type.
        var field = Field((Behavior)Activator.CreateInstance(behavior));

        field.Text = typed;

        Assert.Equal(shown, field.Text);
    });

    /// <summary>
    /// Empty text and 3 are raised to 5, and 150 is lowered to 99.
    /// </summary>
    [Theory]
    [InlineData("", "5")]
    [InlineData("3", "5")]
    [InlineData("42", "42")]
    [InlineData("150", "99")]
    public void A_percentage_is_between_5_and_99_once_the_field_is_left(string typed, string shown) => host.Ui.Invoke(() =>
    {
        var field = Field(new PercentageEntryBehavior());
        // The focus change is applied to the Entry inside the LanmerixEntry, because that is the
        // control whose unfocus the test relies on.
        var entry = field.GetVisualTreeDescendants().OfType<Entry>().Single();
        field.Text = typed;

        ((IView)entry).IsFocused = true;
        ((IView)entry).IsFocused = false;

        Assert.Equal(shown, field.Text);
    });

    /// <summary>
    /// The lengths count the separators, so a six-digit sort code needs 8 characters for "12-34-56"
    /// and four expiry digits need 5 for "12/27".
    /// </summary>
    [Theory]
    [InlineData(typeof(SortCodeEntryBehavior), 8, "123456", "12-34-56")]
    [InlineData(typeof(ExpiryDateEntryBehavior), 5, "1227", "12/27")]
    public void Codes_are_formatted_as_typed_up_to_their_length(Type behavior, int length, string typed, string shown) => host.Ui.Invoke(() =>
    {
        var field = Field((Behavior)Activator.CreateInstance(behavior));

        Assert.Equal(length, field.MaximumLength);
        Assert.Equal(shown, field.Formatter.Convert(typed, typeof(string), null, null));
    });
}
