namespace Lanmerix.Mobile.UI.Core
{
    public partial class NmaThankyouPage : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// Sets no BindingContext; CloseCommand and BackCommand bind only once one is assigned.
        /// </summary>
        public NmaThankyouPage()
        {
            InitializeComponent();
        }
    }
}
