using CommunityToolkit.Maui.Converters;
using Lanmerix.Mobile.UI.Core.Controls; 

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public partial class PaymentCard : FormCell
    {
        /// <summary>
        /// Layouts are the XAML DataTemplates; none is added to Parent here.
        /// </summary>
        public PaymentCard()
        {
            // Must run first: it creates the templates, styles and bindings the card uses.
            InitializeComponent();
            // A tap on the card (FormCell runs Command) runs the CardCommand the pages bind.
            SetBinding(CommandProperty, new Binding(nameof(CardCommand), source: this));
        }
    }
}
