/*
 * Defines a page whose constructor only builds its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Feedback
{
    public partial class FeedbackPage : LanmerixContentPage
    {
        public FeedbackPage()
        {
            // Runs first so named XAML elements exist before any code uses them.
            InitializeComponent ();
        }
    }
}
