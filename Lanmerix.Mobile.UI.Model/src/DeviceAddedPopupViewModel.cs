/*
 * Shows a fixed device-added message in a popup and reports two "Registration" activity events to
 * the API: a screen "Show" when the page initialises and a "Close" click when CloseCommand runs.
 * Both events take their screen name from AutoTrackedScreenName.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class DeviceAddedPopupViewModel : PageViewModelBase
    {
        /// <summary>
        /// A public field rather than a property, assigned only in the constructor.
        /// </summary>
        public ICommand CloseCommand;
        protected ILanmerixApi Api { get; set; }

        public override string AutoTrackedScreenName
        {
            get { return "DeviceAddedPopup"; }
        }

        private string splashTitleText;
        public string SplashTitleText
        {
            get { return splashTitleText; }
            set { SetProperty(ref splashTitleText, value); }
        }

        public DeviceAddedPopupViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            Api = api;
            var introSplashTitleText = Strings.DeviceAddedPopupText;
            // The title is set once here and nothing else in this class changes it.
            SplashTitleText = introSplashTitleText;

            // DelegateCommand runs this async lambda without awaiting it, so the command returns
            // before the post completes.
            CloseCommand = new DelegateCommand(async _ =>
            {
                // Screen comes from the overridable AutoTrackedScreenName, so a subclass override
                // changes the reported screen.
                await Api.PostMiActivity(new Activity()
                {
                    Category = "Registration",
                    Screen = AutoTrackedScreenName,
                    Component = "Close",
                    Action = "Click"
                });
            });
        }

        /// <summary>
        /// The Show activity is posted before base initialisation runs.
        /// </summary>
        public override async Task InitAsync()
        {
            // If this post throws, base.InitAsync is never reached.
            await Api.PostMiActivity(new Activity 
            { 
                Category = "Registration", 
                Screen = AutoTrackedScreenName, 
                Component = "Screen", 
                Action = "Show" 
            });

            await base.InitAsync();
        }
    }
}
