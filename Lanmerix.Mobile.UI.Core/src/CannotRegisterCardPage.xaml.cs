/*
 * Full-page dialog page; all its content and layout are declared in XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class CannotRegisterCardPage : FullPageDialogPage
    {
        public CannotRegisterCardPage()
        {
            InitializeComponent();
        }
    }
}
