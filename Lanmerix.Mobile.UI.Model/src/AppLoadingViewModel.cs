using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

/// <summary>
/// The app while it loads. The route table names it; no page reads a value of it, so it holds none.
/// </summary>
public class AppLoadingViewModel : PageViewModelBase
{
    public AppLoadingViewModel(IMessengerHub messenger) : base(messenger)
    {
    }
}
