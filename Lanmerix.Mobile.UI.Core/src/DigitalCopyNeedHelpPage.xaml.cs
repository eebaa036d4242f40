/*
 * Code-behind for a page whose constructor only builds its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class DigitalCopyNeedHelpPage : LanmerixContentPage
    {

        public DigitalCopyNeedHelpPage()
        {
            // Named controls exist only after this call returns.
            InitializeComponent();
        }
    }
}
