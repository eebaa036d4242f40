/*
 * Code-behind for a full-page dialog page whose constructor only loads the layout declared in its
 * paired XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

    namespace Lanmerix.Mobile.UI.Core.Cpa;

    public partial class CpaNoRegisteredCardPage : FullPageDialogPage
    {
        public CpaNoRegisteredCardPage()
        {
            InitializeComponent();
        }
    }
