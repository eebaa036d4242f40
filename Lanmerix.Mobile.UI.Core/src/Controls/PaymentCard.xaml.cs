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
            // The layouts built into Parent read the card's own values, under the names below.
            Parent.BindingContext = this;
        }

        // The layouts' names for what the pages set: the title, the description line and the icon.
        public string CardName => Title;
        public string CardText => PrimaryDesc;
        public string CardNumber => PrimaryDesc;
        public string CardTypeIcon => ActionIconSource;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Title))
                OnPropertyChanged(nameof(CardName));
            else if (propertyName == nameof(PrimaryDesc))
            {
                OnPropertyChanged(nameof(CardText));
                OnPropertyChanged(nameof(CardNumber));
            }
            else if (propertyName == nameof(ActionIconSource))
                OnPropertyChanged(nameof(CardTypeIcon));
        }
    }
}
