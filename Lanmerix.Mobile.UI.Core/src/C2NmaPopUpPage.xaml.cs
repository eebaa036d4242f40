/*
 * Page that blocks the back button while its bound view model reports it cannot close.
 */
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

    public partial class C2NmaPopUpPage : ContentPage
    {
        public C2NmaPopUpPage()
        {
            InitializeComponent();
            // Android shows the Play Store image; every other platform shows the App Store one.
            StoreBtn.Source = DeviceInfo.Platform == DevicePlatform.Android ? "nmagplaystore.png" : "nmaappstore.png";


        }

        protected override void OnAppearing()
        {
            // Read on each appearance; a BindingContext of another type leaves this null.
            ViewmodelIns = this.BindingContext as C2NmaPopUpViewModel;
        }

        public C2NmaPopUpViewModel? ViewmodelIns { get; set; }

        protected override bool OnBackButtonPressed()
        {
            if (!ViewmodelIns!.CanClose)
            {
                // Returning true disables the back button for the page
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
