/*
 * Constructs the PaymentCard form cell and calls InitializeComponent so the cell's declared
 * content is built when it is created.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;



namespace Lanmerix.Mobile.UI.Core.Controls
{
    public partial class PaymentCard : FormCell
    {
        public PaymentCard()
        {
            InitializeComponent();
        }
    }
}
