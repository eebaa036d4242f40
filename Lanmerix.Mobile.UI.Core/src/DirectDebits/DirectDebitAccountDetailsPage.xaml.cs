/*
 * Page code-behind whose constructor only builds the layout declared in its paired XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.DirectDebits
{
    public partial class DirectDebitAccountDetailsPage : LanmerixContentPage
    {
        public DirectDebitAccountDetailsPage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
