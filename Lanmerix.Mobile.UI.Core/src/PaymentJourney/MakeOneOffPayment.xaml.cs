/*
 * Page code-behind extending LanmerixContentPage; its constructor only loads the UI declared in
 * XAML.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

public partial class MakeOneOffPayment : LanmerixContentPage
{
    public MakeOneOffPayment()
    {
        // Builds the controls declared in the paired XAML markup for this page.
        InitializeComponent();
    }
}
