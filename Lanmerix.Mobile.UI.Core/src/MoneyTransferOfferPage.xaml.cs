using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class MoneyTransferOfferPage : LanmerixContentPage
    {
        /// <summary>
        /// BindingContext is not set here; the button's CallLanmerixCommand needs one supplied.
        /// </summary>
        public MoneyTransferOfferPage()
        {
            InitializeComponent();
        }
    }
}
