/*
 * Handles an incoming third-party authorisation link and asks the customer to approve or deny the
 * requested open banking consent. InitAsync first rejects any link whose response_mode is not
 * fragment, then sends the link to the authorize endpoint. A non-200 or error reply switches the
 * page to a dialog. Otherwise the reply fills the consent text and a ConsentInfo that the approve
 * and deny commands later use. Those commands post the consent and resolve the redirect; on a 302
 * they open the third party's address outside the app and return to the accounts page. Each
 * failure path, and each end of a consent post, resets the universal link service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.OpenBanking;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.OpenBanking;

[UniversalLink("/connect/authorize")]
public class OpenBankingConsentViewModel : PageViewModelBase
{
    private readonly ILanmerixOpenBankingApi api;
    private readonly ILanmerixApi lanmerixApi;
    private readonly UniversalLinkService universalLinkService;
    /// <summary>
    /// Set only when the authorize reply is a 200 without error; the approve and deny commands pass
    /// it unchanged to PostConsentAsync.
    /// </summary>
    private ConsentInfo consentInfo;

    public string GroupedConsentText { get; set; }
    public string Heading { get; set; }
    public string SubHeading { get; set; }
    public string FooterText { get; set; }

    /// <summary>
    /// Stays null when the reply has no name/value items, and HasLabelValueItems treats null as
    /// empty.
    /// </summary>
    private ObservableCollection<LabelValueItem> labelValueItems;
    public ObservableCollection<LabelValueItem> LabelValueItems
    {
        get => labelValueItems;
        set => SetProperty(ref labelValueItems, value);
    }

    /// <summary>
    /// These flags are computed, so InitAsync must raise their change notifications explicitly
    /// after setting the underlying text.
    /// </summary>
    public bool HasSubHeading => !string.IsNullOrEmpty(SubHeading);
    public bool HasFooterText => !string.IsNullOrEmpty(FooterText);
    public bool HasGroupedConsentText => !string.IsNullOrEmpty(GroupedConsentText);
    public bool HasLabelValueItems => LabelValueItems is { Count: > 0 };

    public string DialogImage { get; set; }

    public string DialogPrimaryMessage { get; set; }

    public string DialogSecondaryMessage { get; set; }

    /// <summary>
    /// ShowErrorCodeDialog replaces this command so that Done also opens the client's address, and
    /// it announces the swap through a property change.
    /// </summary>
    public ICommand DialogDoneCommand { get; set; }

    /// <summary>
    /// A plain property with no notification; each dialog method raises OnPropertyChanged for it,
    /// and for ShowConsents, which derives from it, after assigning.
    /// </summary>
    public bool ShowDialog { get; set; }

    public bool ShowTransactionMessage { get; set; }

    public bool ShowConsents => !ShowDialog;

    public ICommand PrivacyPolicyCommand => new DelegateCommand(_ =>
    {
        Messenger.Broadcast(OpenViewMessage.For<PrivacyViewModel>(x =>
        {
            x.Section = "shared_with";
        }));
    });

    /// <summary>
    /// A new command is built on each read, and consentInfo is read when the command runs, not when
    /// it is bound. The consent post and the analytics post run concurrently.
    /// </summary>
    public ICommand ApproveCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostConsentAsync(consentInfo, true),
        PostMIActivityAsync("ApproveCTA", "Click")
    ));

    public ICommand DenyCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostConsentAsync(consentInfo, false), 
        PostMIActivityAsync("DenyCTA", "Click")
    ));

    public IPlatformService Platform { get; }

    public OpenBankingConsentViewModel(IMessengerHub messenger, ILanmerixOpenBankingApi api, IPlatformService platform, UniversalLinkService universalLinkService, ILanmerixApi lanmerixApi) : base(messenger)
    {
        this.api = api;
        Platform = platform;
        this.lanmerixApi = lanmerixApi;
        this.universalLinkService = universalLinkService;
        DialogDoneCommand = new DelegateCommand(_ =>
        {
            if (Feature.UpdatedDashboard.IsEnabled())
            {
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            }
            else
            {
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
            }
        });
    }

    public override string AutoTrackedScreenName => "OpenBankingConsent";

    /// <summary>
    /// Unlike the dialog's Done command, this always opens the current accounts page without
    /// checking the UpdatedDashboard flag.
    /// </summary>
    public ICommand CloseCommand => new DelegateCommand(_ =>
    {
        Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
    });

    /// <summary>
    /// Reads response_mode from the query of the incoming link and defaults to fragment when it is
    /// absent. Example: ?response_mode=query returns "query", which InitAsync rejects.
    /// </summary>
    public string GetRequestedResponseMode()
    {
        return (HttpUtility.ParseQueryString(universalLinkService.UniversalUri.Query).Get("response_mode") ??
                "fragment");
    }

    private void ShowFailedDialog()
    {
        DialogImage = "paymentdeclinedCross.png";
        DialogPrimaryMessage = "Third Party Consent Unsuccessful";
        DialogSecondaryMessage = "We were unable to process your request, please try again.";
        ShowDialog = true;
        this.OnPropertyChanged(nameof(DialogImage), nameof(DialogPrimaryMessage), nameof(DialogSecondaryMessage), nameof(ShowDialog), nameof(ShowConsents));
    }

    private void ShowUnsupportedRequestModeDialog()
    {
        DialogImage = "paymentdeclinedCross.png";
        DialogPrimaryMessage = "Third Party Consent Unsupported";
        DialogSecondaryMessage = "We are unable to support the third party's requested consent mode in the mobile app.";
        ShowDialog = true;
        this.OnPropertyChanged(nameof(DialogImage), nameof(DialogPrimaryMessage), nameof(DialogSecondaryMessage), nameof(ShowDialog), nameof(ShowConsents));
    }

    private void ShowErrorCodeDialog(string clientUrl, string errorCode)
    {
        DialogImage = "paymentdeclinedCross.png";
        DialogPrimaryMessage = "Third Party Consent Unsuccessful";
        DialogSecondaryMessage = "An error occured (" + errorCode + ")";
        ShowDialog = true;

        // Replaces the constructor's Done command. This one first opens the client's address, then
        // goes to the accounts page as the default does.
        DialogDoneCommand = new DelegateCommand(_ =>
        {
            // Only spaces are encoded before the address is parsed; any other character that Uri
            // cannot parse makes this constructor throw.
            Platform.OpenUri(new Uri(clientUrl.Replace(" ", "%20")));

            if (Feature.UpdatedDashboard.IsEnabled())
            {
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            }
            else
            {
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
            }
        });
        // DialogDoneCommand is included so the binding picks up the replacement command.
        this.OnPropertyChanged(nameof(DialogImage), nameof(DialogPrimaryMessage), nameof(DialogSecondaryMessage), nameof(ShowDialog), nameof(ShowConsents), nameof(DialogDoneCommand));
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();

        // The comparison ignores case, so "FRAGMENT" passes. The check runs before any network
        // call.
        if (!"fragment".Equals(GetRequestedResponseMode(), StringComparison.OrdinalIgnoreCase))
        {
            ShowUnsupportedRequestModeDialog();
            universalLinkService.Reset();
            return;
        }

        await TryRequestWithLoadingProgress(api, async () =>
        {
            var response = await api.GetOpenBankingAuthorize(universalLinkService.UniversalUri).TryGetResult();

            // The null-conditional makes a missing response fail here, just like any non-200
            // status.
            if (response?.StatusCode != 200)
            {
                ShowFailedDialog();
                universalLinkService.Reset();
                return;
            }

            // An error reply has already passed the 200 check; its client address and code feed
            // the error dialog.
            if (response.IsError)
            {
                ShowErrorCodeDialog(response.ClientUrl, response.ErrorCode);
                universalLinkService.Reset();
                return;
            }

            consentInfo = new ConsentInfo
            {
                ReturnUrl = response.ReturnUrl,
                ResourceScopes = response.ResourceScopes.ToList(),
                IdentityScopes = response.IdentityScopes.ToList()
            };

            Heading = response.OpenBanking.Heading;
            SubHeading = response.OpenBanking.SubHeading;
            FooterText = response.OpenBanking.FooterText;
            GroupedConsentText = GetGroupedPermissionsText(response.OpenBanking.GroupedConsentsIntro, response.OpenBanking.GroupedConsents);
            ShowTransactionMessage = response.OpenBanking.ShowTransactionMessage;

            // Without name/value items, LabelValueItems keeps its previous value, which is null on
            // first load.
            if (response.OpenBanking.NameValueItems != null)
            {
                LabelValueItems = new ObservableCollection<LabelValueItem>(
                    response.OpenBanking.NameValueItems.Select(
                        i => new LabelValueItem {Label = i.Name, Value = i.Value}));
            }

            // The Has* flags and ShowConsents are computed, so they are notified here with the
            // texts. LabelValueItems notifies itself through SetProperty.
            this.OnPropertyChanged(nameof(Heading), nameof(SubHeading), nameof(GroupedConsentText), nameof(FooterText),
                nameof(ShowTransactionMessage), nameof(ShowConsents), nameof(HasGroupedConsentText), 
                nameof(HasFooterText), nameof(HasSubHeading), nameof(HasLabelValueItems));
        });
    }

    /// <summary>
    /// Builds the intro followed by one bulleted line per item. Example: intro "We will access:"
    /// with items A and B gives "We will access: \n   •   A\n   •   B". Without an intro, the first
    /// bullet starts the text with no leading newline, and a null or empty intro with null items
    /// gives an empty string.
    /// </summary>
    public string GetGroupedPermissionsText(string intro, IEnumerable<string> items)
    {
        var builder = new StringBuilder();
        var addNewLine = false;

        if (!string.IsNullOrEmpty(intro))
        {
            builder.Append(intro);
            builder.Append(" ");
            addNewLine = true;
        }

        if (items != null)
        {
            foreach (var item in items)
            {
                if (addNewLine)
                {
                    builder.Append("\n");
                }

                builder.Append("   •   ");
                builder.Append(item);
                addNewLine = true;
            }
        }

        return builder.ToString();
    }

    public Task PostConsentAsync(ConsentInfo info, bool accepted)
    {
        return TryRequestWithLoadingProgress(api, async () =>
        {
            // Approval and denial both send every identity scope name followed by every resource
            // scope name; only Button differs, and consent is never remembered.
            var consentRequest = new ConsentRequest
            {
                Button = accepted ? "yes" : "no",
                ScopesConsented = info.IdentityScopes.Select(a => a.Name).Concat(info.ResourceScopes.Select(a => a.Name)),
                RememberConsent = false,
                ReturnUrl = info.ReturnUrl
            };

            // Post the consent request

            var consentResponse = await api.PostOpenBankingConsent(consentRequest).TryGetResult();

            // Process the RedirectUrl to get the RedirectUri
            // If this response is a redirect then:
            // (1) The consent was successfully registered by the banking server and can continue the banking journey (App flip)

            var redirectResponse = consentResponse == null ? null : (await api.ProcessFragmentConsentResponse(consentResponse.RedirectUrl).TryGetResult());
            // Only a 302 counts as success. A null consent response skips the redirect call and,
            // like any other status, falls through to the failure dialog.
            if (redirectResponse?.StatusCode == 302)
            {
                // The third party's address is opened outside the app with spaces encoded, and the
                // link is reset before the accounts page is shown.
                Platform.OpenUri(new Uri(redirectResponse.RedirectUrl.Replace(" ", "%20")));
                universalLinkService.Reset();

                if (Feature.UpdatedDashboard.IsEnabled())
                {
                    await ShowPage<AccountsViewModel>();
                }
                else
                {
                    await ShowPage<AccountsViewModelOld>();
                }
                return;
            }

            ShowFailedDialog();
            universalLinkService.Reset();
        });
    }

    /// <summary>
    /// The screen comes from AutoTrackedScreenName, so renaming the tracked screen also renames it
    /// in these activity records.
    /// </summary>
    private async Task PostMIActivityAsync(string component, string action)
    {
        await lanmerixApi.PostMiActivity(
        new Activity()
        {
            Category = "ThirdPartyConsent",
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action,
        });
    }

    /// <summary>
    /// Holds what posting consent needs from the authorize reply: the return address and the
    /// requested identity and resource scopes.
    /// </summary>
    public class ConsentInfo
    {
        public string ReturnUrl { get; set; }
        public List<Scope> ResourceScopes { get; set; }
        public List<Scope> IdentityScopes { get; set; }
    }
}
