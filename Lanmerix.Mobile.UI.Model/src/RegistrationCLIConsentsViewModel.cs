/*
 * Drives a registration screen where the user picks either an opt-in or an opt-out, saves that
 * choice and moves to the next page. InitAsync decides up front, from a feature flag and an API
 * call, whether the statement-preferences prompt comes next, and fetches a post-login message only
 * when it does not. Both results are kept in private properties that SaveOptionAndMoveOn later
 * reads to pick the destination, so InitAsync must run before Next is used. The two selection
 * setters clear each other, so at most one is true after a setter runs, and Next is enabled once
 * either is set.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.Statements;

namespace Lanmerix.Mobile.UI.Model
{
  public class RegistrationCLIConsentsViewModel : PageViewModelBase
  {
    private readonly ILanmerixApi api;
    private readonly IPostLoginMessageService postLoginMessageService;
    /// <summary>
    /// Backing flags for the two choices. Each setter writes the other field directly rather than
    /// through its property, so the cleared side sends no click event, and UpdateProperties then
    /// notifies every dependent binding.
    /// </summary>
    private bool optInSelected;
    private bool optOutSelected;

    public RegistrationCLIConsentsViewModel(IMessengerHub messenger, ILanmerixApi api, IPostLoginMessageService postLoginMessageService)
      : base(messenger)
    {
      this.api = api;
      this.postLoginMessageService = postLoginMessageService;
    }

    public override async Task OnAppearingAsync()
    {
      await base.OnAppearingAsync();
      await this.PostMIActivityAsync(api, this.AutoTrackedScreenName, "Screen", "Show", "", "Registration");
    }

    public override async Task InitAsync()
    {
      await base.InitAsync();
      try
      {
        // calculate whether the statement preferences page should be shown or not.
        this.ShowStatementsPreferencesPrompt = Feature.StatementPreferencesPrompt.IsEnabled() && (await this.api.GetStatementPreferencesPrompt().TryGetResult()).ShouldPromptForStatementPreferences;
        // The post-login message is only needed on the route that skips the statement prompt, so
        // it is fetched only then.
        if (!this.ShowStatementsPreferencesPrompt)
        {
          this.PostLoginMessage = await this.postLoginMessageService.GetPostLoginMessage();
        }
      }
      catch (Exception exception)
      {
        // A failure in the prompt request or the message fetch lands here. The prompt is switched
        // off so navigation falls back to the accounts or message page, and the exception text is
        // sent as a tracking event.
        this.ShowStatementsPreferencesPrompt = false;
        this.Messenger.Broadcast(new TrackEventMessage("UIAction", "ShowStatementsPreferencesPrompt", $"Error: '{exception.Message}'"));
      }
    }

    public Task SaveOptionAndMoveOn()
    {
      // OptOut is the only value taken from the user, and both exclusion flags are always sent as
      // false. Opting in is expressed as OptOut false.
      var preferences = new CliPreferences()
      {
        OptOut = this.OptOutSelected,
        PermanentExclusion = false,
        TemporaryExclusion = false
      };

      // POST it to the API: async call, no need to wait.
      LanmerixApiSingleProduct.GetSingleProductId(this.api)
        .ContinueWith(productId => this.api.PostCliPreferences(productId.Result, preferences));

      // Not awaited. The label records the opt-in flag, so choosing opt-out is logged as "OptIn
      // Consent False ".
      this.PostMIActivityAsync(
        this.api,
        this.AutoTrackedScreenName,
        "OptIn",
        "Selection",
        $"OptIn Consent {this.optInSelected} ",
        "Registration");

      // Routing order: an auto-activated card goes straight to the activated-card page. Otherwise
      // the statement prompt wins, then an empty or null post-login message leads to the new or
      // old accounts page according to the navigator flag, and any other message opens the message
      // page with that HTML.
      if (this.HasAutoActivated)
      {
        this.Messenger.BroadcastAsync(OpenViewMessage.For<CardActivatedViewModel>());
      }
      else
      {
        // open new page
        this.Messenger.Broadcast(this.ShowStatementsPreferencesPrompt ?
          OpenViewMessage.For<DigitalStatementConsentViewModel>() :
          string.IsNullOrEmpty(this.PostLoginMessage) ?
            Feature.UseNewNavigator.IsEnabled() ? OpenViewMessage.For<AccountsViewModel>() : OpenViewMessage.For<AccountsViewModelOld>() :
            OpenViewMessage.For<PostLoginMessageInfoViewModel>(vm => vm.Html = this.PostLoginMessage));
      }

      // The returned task is already complete, so NextCommand finishes at once while the API post,
      // the analytics call and the navigation run on their own.
      return Task.FromResult(true);
    }

    /// <summary>
    /// Needed because the setters change the partner field without raising its change event;
    /// NextButtonEnabled depends on both flags.
    /// </summary>
    public void UpdateProperties()
    {
      this.OnPropertyChanged(nameof(this.OptOutSelected));
      this.OnPropertyChanged(nameof(this.OptInSelected));
      this.OnPropertyChanged(nameof(this.NextButtonEnabled));
    }

    #region " ICommands "

    /// <summary>
    /// A new command instance is built each time the property is read. Closing sends no preference
    /// to the API.
    /// </summary>
    public ICommand CloseCommand => new AsyncCommand(async (_) =>
    {
      // Go back to accounts page (requires login)
      // Use the new or old version of the accounts view.
      if (Feature.UseNewNavigator.IsEnabled())
      {
        await this.Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
      }
      else
      {
        await this.Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
      }
    });

    public ICommand NextCommand => new AsyncCommand((_) => this.SaveOptionAndMoveOn());

    #endregion " ICommands "

    /// <summary>
    /// Set by whoever opens this page; when true, SaveOptionAndMoveOn bypasses the statement and
    /// post-login routing.
    /// </summary>
    public bool HasAutoActivated { get; set; }

    public bool OptInSelected
    {
      get => this.optInSelected;
      set
      {

        this.optInSelected = value;
        // Only a true value clears the other choice and logs a click. Assigning false just clears
        // this flag, which can leave both false and disable Next.
        if (value)
        {
          this.optOutSelected = false;
          this.PostMIActivityAsync(this.api, this.AutoTrackedScreenName, "Selection", "Click", $"Cli Opt In", "Registration");
        }
        this.UpdateProperties();
      }
    }

    public bool OptOutSelected
    {
      get => this.optOutSelected;
      set
      {

        this.optOutSelected = value;
        if (value)
        {
          this.optInSelected = false;
          this.PostMIActivityAsync(this.api, this.AutoTrackedScreenName, "Selection", "Click", $"Cli Opt Out", "Registration");
        }

        this.UpdateProperties();
      }
    }

    public bool NextButtonEnabled => this.OptInSelected
      || this.OptOutSelected;

    /// <summary>
    /// Defaults to false, so if InitAsync has not run, the statement prompt is treated as off and a
    /// null PostLoginMessage routes to the accounts page.
    /// </summary>
    private bool ShowStatementsPreferencesPrompt { get; set; }

    private string PostLoginMessage { get; set; }

    public override string AutoTrackedScreenName => "RegistrationCLIConsents";
  }
}
