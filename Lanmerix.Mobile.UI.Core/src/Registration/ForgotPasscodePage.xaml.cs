/*
 * Code-behind for a full-page dialog whose constructor only builds its markup-declared content.
 */
#pragma warning disable IDE0060

using System.Runtime.CompilerServices;
using Lanmerix.Mobile.UI.Core.Controls;

#pragma warning disable CS0414
#pragma warning disable IDE0051

namespace Lanmerix.Mobile.UI.Core.Registration
{
    public partial class ForgotPasscodePage : FullPageDialogPage
    {
        public ForgotPasscodePage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
