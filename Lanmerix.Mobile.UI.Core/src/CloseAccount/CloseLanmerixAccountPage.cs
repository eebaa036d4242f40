/*
 * Account-closing page whose constructor only initializes its components, with no other setup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.CloseAccount
{
    public partial class CloseLanmerixAccountPage : LanmerixContentPage
    {
        public CloseLanmerixAccountPage()
        {
            InitializeComponent();
        }
    }
}
