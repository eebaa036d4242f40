/*
 * Code-behind for a XAML page built on LanmerixContentPage; its constructor only loads the page's
 * markup.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Statements
{
    public partial class StatementPreferencesPage : LanmerixContentPage
    {
        public StatementPreferencesPage()
        {
            // Builds the elements declared in XAML; any named element fields stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
