using System.Windows.Input;
using Lanmerix.Mobile.Common;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page view-model to inform the user about the CPA
    /// </summary>
    public class CpaInfoViewModel : PageViewModelBase
    {
        /// <summary>
        /// Creates an instance of <see cref="CpaInfoViewModel"/>.
        /// </summary>
        public CpaInfoViewModel(IMessengerHub messenger) : base(messenger)
        {
        }

        /// <summary>
        /// Show more information
        /// </summary>
        public ICommand MoreInfoCommand => ShowPageCommand<CpaMoreInfoViewModel>();

        /// <summary>
        /// Show next page of setup
        /// </summary>
        public ICommand ContinueCommand => ShowPageCommand<CpaCheckCardViewModel>();

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPAInfo";
    }
}
