using System.Windows.Input;
using Lanmerix.Mobile.Common;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page view-model to allow the user edit their cpa
    /// </summary>
    public class EditCpaViewModel : PageViewModelBase
    {
        /// <summary>
        /// Used only to open the dialler.
        /// </summary>
        private readonly IPlatformService platform;

        /// <summary>
        /// Creates an instance of <see cref="EditCpaViewModel"/>.
        /// </summary>
        public EditCpaViewModel(IMessengerHub messenger, IPlatformService platform) : base(messenger)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Command to call us
        /// </summary>
        public ICommand CallCommand => new DelegateCommand(_ => platform.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber));


        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPAEdit";
    }
}
