namespace Lanmerix.Mobile.UI.Core
{
    public partial class PTPHelpPage : Controls.LanmerixContentPage
    {
        /// <summary>
        /// Sets no BindingContext, so the XAML's BackCommand and CallLanmerixCommand bindings stay
        /// inactive until one is assigned.
        /// </summary>
        public PTPHelpPage()
        {
            InitializeComponent();
        }
    }
}
