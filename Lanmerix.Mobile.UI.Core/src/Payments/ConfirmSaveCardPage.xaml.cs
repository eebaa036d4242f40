/*
 * Full-page dialog page whose content is defined in its XAML markup.
 */
namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class ConfirmSaveCardPage : global::Lanmerix.Mobile.UI.Core.Controls.FullPageDialogPage
    {
        public ConfirmSaveCardPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
