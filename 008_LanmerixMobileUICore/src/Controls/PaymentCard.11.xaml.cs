using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;


using Lanmerix.Mobile.UI.Common.Common.Entities;
using Lanmerix.Mobile.UI.Common.Common.Helper;

using Lanmerix.Mobile.UI.App.Common.Entities;
using Lanmerix.Common.Model.SWOT;
namespace Lanmerix.Mobile.UI.Core.Controls
{
    public partial class PaymentCard : FormCell
    {
        public PaymentCard()
        {
            // Builds the XAML layout; its bindings read this card's properties through the
            // "paymentCard" reference name.
            InitializeComponent();
        }
    }
}
