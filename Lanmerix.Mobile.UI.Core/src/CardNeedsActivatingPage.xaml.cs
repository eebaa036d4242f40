/*
 * Page whose constructor builds its declared user interface, with LanmerixContentPage behaviour
 * inherited.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class CardNeedsActivatingPage : LanmerixContentPage
{
    public CardNeedsActivatingPage()
    {
        // Must run before any code touches the page's declared controls.
        InitializeComponent();
    }
}
