/*
 * Popup page whose handlers dismiss every popup on the Mopups stack with animation, without
 * awaiting, logging any fault; OnClose also runs the view model's close command.
 */
using System;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;
using Mopups.Pages;
using Mopups.Services;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class SnoopSplashScreenPopup : PopupPage
    {
        /// <summary>
        /// Casts BindingContext, so it must hold this view model type before OnClose runs.
        /// </summary>
        private SnoopSplashScreenPopupViewModel ViewModel
        {
            get
            {
                return (SnoopSplashScreenPopupViewModel)BindingContext;
            }
        }

        public SnoopSplashScreenPopup()
        {
            InitializeComponent();
        }

        void OnPopUpExit(object sender, EventArgs e)
        {
            MopupService.Instance.PopAllAsync(true).LogIfFaulted(nameof(OnPopUpExit));
        }

        void OnClose(object sender, EventArgs e)
        {
            MopupService.Instance.PopAllAsync(true).LogIfFaulted(nameof(OnClose));
            // Runs as soon as the pop starts, not after it finishes.
            ViewModel.CloseCommand.Execute(null);
        }
    }
}
