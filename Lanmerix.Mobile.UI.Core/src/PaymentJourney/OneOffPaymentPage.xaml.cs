using global::Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney
{
    public partial class OneOffPaymentPage
    {
        private SelectPaymentCardViewModel ViewModel => BindingContext as SelectPaymentCardViewModel;

        public OneOffPaymentPage()
        {
            InitializeComponent();
        }
    }
}
