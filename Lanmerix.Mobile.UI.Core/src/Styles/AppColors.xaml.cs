namespace Lanmerix.Mobile.UI.Core.Styles;

/// <summary>
/// The app-wide colours and sizes. App adds them to its resources before AppResources, whose
/// styles name them (and LanmerixButton reads PositiveGreen from the app's resources as soon as the
/// type is first used).
/// </summary>
public partial class AppColors : ResourceDictionary
{
    public AppColors()
    {
        InitializeComponent();
    }
}
