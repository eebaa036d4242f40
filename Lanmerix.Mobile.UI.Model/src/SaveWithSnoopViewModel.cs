/*
 * Backs a page whose command records a click activity and then opens one of three configured
 * links, chosen by SnoopCalledFrom. Every activity goes through PostMiActivity, which wraps the
 * API call in TryRequest and fixes the screen name, defaulting the action to "Click" and the
 * category to "Snoop". An unmatched SnoopCalledFrom value still records the click but opens
 * nothing.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
  public class SaveWithSnoopViewModel : PageViewModelBase
  {
    /// <summary>
    /// Set by whoever opens the page; only this value decides which link the command opens.
    /// </summary>
    public SnoopCalledFrom SnoopCalledFrom { get; set; }
    private readonly ILanmerixApi api;
    private readonly IPlatformService platformService;

    public SaveWithSnoopViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger)
    {
      this.api = api;
      this.platformService = platformService;
    }

    public override async Task OnAppearingAsync()
    {
      await base.OnAppearingAsync();
      await this.PostMiActivity("ViewSaveWithSnoopPage", "Show");
    }

    /// <summary>
    /// The activity post is awaited before the link is opened, and the locking command is rebuilt
    /// on each read of the property.
    /// </summary>
    public ICommand TrySnoopCommand => new LockingAsyncCommand(async (x) =>
    {
      await this.PostMiActivity("CtaSaveWithSnoopPage");
      switch (this.SnoopCalledFrom)
      {
        case SnoopCalledFrom.MoreMenu:
          await this.platformService.OpenUri(new Uri(BuildData.Instance.Constants.SnoopLinkMenuItem));
          break;
        case SnoopCalledFrom.Transaction:
          await this.platformService.OpenUri(new Uri(BuildData.Instance.Constants.SnoopLinkTransaction));
          break;
        case SnoopCalledFrom.PopUp:
          await this.platformService.OpenUri(new Uri(BuildData.Instance.Constants.SnoopLinkInApp));
          break;
      }
    });

    private async Task PostMiActivity(string component, string action = "Click", string category = "Snoop")
    {
      await this.TryRequest(this.api, async () => await this.api.PostMiActivity(new Activity()
      {
        Category = category,
        Screen = "SaveWithSnoopPage",
        Component = component,
        Action = action
      }));
    }

    public override string AutoTrackedScreenName => "SaveWithSnoop";
  }
}
