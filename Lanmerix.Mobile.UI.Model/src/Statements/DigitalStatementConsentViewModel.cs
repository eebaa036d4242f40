/*
 * Drives a prompt that asks the user to switch to digital statements. InitAsync fetches the
 * wording dictionary from the API under a loading indicator, fills two description properties from
 * the "digital_statements_intro" entry, then records a tracking event and an activity for the page
 * being shown. The change command runs four tasks together: picking the next page from the
 * post-login message, posting the preference, and recording the click through tracking and the
 * activity API. GetDescriptionText reads the dictionary that InitAsync loads, so it only yields
 * wording after that load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Statements;

public class DigitalStatementConsentViewModel : PageViewModelBase
{
    private readonly IMessengerHub messenger;
    private readonly ILanmerixApi _api;
    private readonly IPostLoginMessageService postLoginMessageService;

    /// <summary>
    /// Maps a wording key to its paragraphs. It starts empty, so lookups made before InitAsync
    /// assigns it return empty strings instead of failing.
    /// </summary>
    protected IDictionary<string, string[]> StatementPreferencesConsentText = new Dictionary<string, string[]>();

    private string _descriptionText;
    private string _descriptionText1;
    private string _descriptionText2;

    public DigitalStatementConsentViewModel(IMessengerHub messenger, ILanmerixApi api, IPostLoginMessageService postLoginMessageService) : base(messenger)
    {
        this.messenger = messenger;
        this._api = api;
        this.postLoginMessageService = postLoginMessageService;
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();

        // The fetched dictionary replaces the empty one; the description lines are set after this
        // await so they read the loaded wording.
        await TryRequestWithLoadingProgress(_api, async () =>
            StatementPreferencesConsentText = await _api.GetStatementWording().TryGetResult());

        DescriptionText = GetDescriptionText("digital_statements_intro", 0);
        DescriptionText1 = GetDescriptionText("digital_statements_intro", 1);

        await messenger.BroadcastAsync(new TrackEventMessage("UIAction", "StatementPreferencesConsentPrompt"));
        await PostMiActivity("StatementPreferencesConsentPrompt", "Page", "Show");
    }

    public string DescriptionText
    {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    public string DescriptionText1
    {
        get => _descriptionText1;
        private set => SetProperty(ref _descriptionText1, value);
    }

    public string DescriptionText2
    {
        get => _descriptionText2;
        private set => SetProperty(ref _descriptionText2, value);
    }

    /// <summary>
    /// A new command is built each time the property is read. False is sent as
    /// ReceivePaperStatements, so choosing digital turns paper statements off.
    /// </summary>
    public ICommand ChangeToDigitalStatementCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        GetNextPage(),
        PostDigitalStatementPreferences(false),
        messenger.BroadcastAsync(new TrackEventMessage("UIAction", "StatementPreferencesConsentPrompt")),
        PostMiActivity("StatementPreferencesConsentPrompt", "DigitalStatement", "Click")
    ));


    public override string AutoTrackedScreenName => "StatementPreferencesConsentPrompt";

    protected Task PostMiActivity(string screen, string component, string action = "Click")
    {
        return _api.PostMiActivity(new Common.Domain.Activity()
        {
            Category = "Statements",
            Screen = screen,
            Component = component,
            Action = action
        });
    }

    protected async Task<IApiResult<bool>> PostDigitalStatementPreferences(bool digitalStatementConsent)
    {
        return await _api.PostStatementPreferences(new StatementPreferences()
        {
            ReceivePaperStatements = digitalStatementConsent
        });
    }

    /// <summary>
    /// Returns the entry at index for the key, or an empty string when the key is missing or the
    /// array is too short; for example, a one-element array asked for index 1 gives empty.
    /// </summary>
    protected string GetDescriptionText(string viewModelName, int index = 0)
    {
        if (!StatementPreferencesConsentText.ContainsKey(viewModelName))
            return string.Empty;

        if (StatementPreferencesConsentText[viewModelName].Length > index)
            return StatementPreferencesConsentText[viewModelName][index];

        return string.Empty;
    }

    /// <summary>
    /// With no post-login message it opens PreAccountLoadingViewModel; otherwise it opens
    /// PostLoginMessageInfoViewModel with the message as its Html.
    /// </summary>
    private async Task<Task> GetNextPage()
    {
        var postLoginMessage = await postLoginMessageService.GetPostLoginMessage();
        return string.IsNullOrEmpty(postLoginMessage)
            ? messenger.BroadcastAsync(OpenViewMessage.For<PreAccountLoadingViewModel>())
            : messenger.BroadcastAsync(OpenViewMessage.For<PostLoginMessageInfoViewModel>(vm => vm.Html = postLoginMessage));
    }
}
