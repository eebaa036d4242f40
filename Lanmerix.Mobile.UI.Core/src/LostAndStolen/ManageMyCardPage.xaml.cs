namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

using Controls;
using Model.LostAndStolen;

/// <summary>
/// A content page which allows the user to manage their card either by freezing or viewing the card.
/// </summary>
public partial class ManageMyCardPage : LanmerixContentPage
{
    /// <summary>
    /// Initialises a new instance of the <see cref="ManageMyCardPage"/> class.
    /// </summary>
    public ManageMyCardPage()
    {
        // Builds the XAML layout; bindings stay empty until a ManageMyCardViewModel becomes the
        // BindingContext.
        this.InitializeComponent();
    }
}
