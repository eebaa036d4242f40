/*
 * Page code-behind whose only behaviour is building its XAML-defined layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectPaymentCardPage : LanmerixContentPage
{

    public SelectPaymentCardPage()
    {
        // Builds the XAML elements; named controls stay null until this runs.
        InitializeComponent();
    }
}
