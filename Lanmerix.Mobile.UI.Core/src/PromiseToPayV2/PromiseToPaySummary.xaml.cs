/*
 * A page whose constructor only calls InitializeComponent to build its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PromiseToPayV2;

public partial class PromiseToPaySummary : LanmerixContentPage
{
    public PromiseToPaySummary()
    {
        InitializeComponent();
    }
}
