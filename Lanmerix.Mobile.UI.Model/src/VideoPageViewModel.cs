/*
 * Screen model for a video page that adds nothing to the base page model beyond its messenger.
 */
namespace Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.Common;

public class VideoPageViewModel : PageViewModelBase
{
    public VideoPageViewModel(IMessengerHub messenger) : base(messenger)
    {
    }
}
