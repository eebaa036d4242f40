using System.Diagnostics.CodeAnalysis;
using Lanmerix.Mobile.UI.Core.Behaviors;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Represents an entry field for inputting currency values.
/// </summary>
public partial class LanmerixCurrencyEntry : LanmerixEntry
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LanmerixCurrencyEntry"/> class.
    /// </summary>
    public LanmerixCurrencyEntry()
    {
        // Loads the XAML: numeric keyboard, pound label and decimal limit; currencyLabel stays
        // null before this.
        InitializeComponent();
    }
}
