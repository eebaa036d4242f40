namespace Lanmerix.Mobile.UI.Core.Styles;

/// <summary>
/// The app-wide converters and styles that the pages name; App merges it into its resources after
/// AppColors.
/// </summary>
public partial class AppResources : ResourceDictionary
{
    public AppResources()
    {
        InitializeComponent();
    }
}
