/*
 * Page whose constructor only builds its markup-defined content via InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.CreditLimit;

public partial class CliDecisionPage : LanmerixContentPage
{
    public CliDecisionPage()
    {
        InitializeComponent();
    }
}
