/*
 * Page deriving from LanmerixContentPage whose constructor only loads its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa
{
    public partial class CpaCheckCardPage : LanmerixContentPage
    {
        public CpaCheckCardPage()
        {
            InitializeComponent();
        }
    }
}
