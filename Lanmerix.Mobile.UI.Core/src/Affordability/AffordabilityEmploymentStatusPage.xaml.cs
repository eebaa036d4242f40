namespace Lanmerix.Mobile.UI.Core.Affordability;

using Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Affordability Employment Status Page.
/// </summary>
public partial class AffordabilityEmploymentStatusPage : LanmerixContentPage
{
    /// <summary>
    /// Initialises a new instance of the <see cref="AffordabilityEmploymentStatusPage"/> class.
    /// </summary>
    public AffordabilityEmploymentStatusPage()
    {
        // Builds the XAML-declared controls and bindings; they resolve only after a BindingContext
        // is assigned.
        InitializeComponent();
    }
}
