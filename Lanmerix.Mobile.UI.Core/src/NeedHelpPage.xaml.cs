/*
 * Page code-behind whose constructor only builds the UI declared in markup.
 */
namespace Lanmerix.Mobile.UI.Core;

public partial class NeedHelpPage
{
    public NeedHelpPage()
    {
        // Creates the controls declared in the page's XAML.
        InitializeComponent();
    }
}
