/*
 * Backs the post-login message screen. SanitizeHtml cleans the displayed HTML in place: it parses
 * Html, strips dangerous elements and attributes recursively, and writes the tree back out as
 * text. Close records an analytics click and opens the pre-account loading view, and DialNumber
 * passes a number to the platform service.
 */
using HtmlAgilityPack;
using System.Xml;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class PostLoginMessageInfoViewModel : PageViewModelBase
    {
        readonly ILanmerixApi api;
        readonly IPlatformService platformService;
        public string Title { get; } = Strings.PostLoginMessageTitle;
        public PostLoginMessageInfoViewModel(IMessengerHub messenger,
            ILanmerixApi api,
            IPlatformService platformService) : base(messenger)
        {
            this.api = api;
            this.platformService = platformService;
        }

        public string Html { get; set; }

        public ICommand CloseCommand => new LockingAsyncCommand(_ => Task.WhenAll(PostMIActivityAsync("CloseButton"),
            Messenger.BroadcastAsync(OpenViewMessage.For<PreAccountLoadingViewModel>(null))));

        /// <summary>
        /// Html must be set before this runs, and it is replaced with the cleaned markup.
        /// </summary>
        public void SanitizeHtml()
        {
            var htmlDoc = new HtmlAgilityPack.HtmlDocument
            {
                OptionFixNestedTags = true,
                OptionCheckSyntax = true,
                OptionAutoCloseOnEnd = true
            };
            htmlDoc.LoadHtml(Html);

            // Parse errors are only logged; cleaning goes on with whatever tree the parser built.
            if (htmlDoc.ParseErrors?.Count() > 0)
            {
                Logger.Crit($"Found {htmlDoc.ParseErrors.Count()} errors while parsing the HTML");
            }

            SanitizeHtmlNode(htmlDoc.DocumentNode);

            Html = ConvertDocumentNodeToText(htmlDoc);
        }
        private static string ConvertDocumentNodeToText(HtmlDocument htmlDoc)
        {
            string htmlString = null;
            using (var htmlStringWriter = new StringWriter())
            {
                var xmlWriter = new XmlTextWriter(htmlStringWriter);
                htmlDoc.DocumentNode.WriteTo(xmlWriter);
                htmlString = htmlStringWriter.ToString();
                if (!string.IsNullOrEmpty(htmlString))
                {
                    // Everything up to and including the first "?>" is dropped, so a leading
                    // processing instruction such as an XML declaration does not end up in Html.
                    var index = htmlString.IndexOf(@"?>");
                    htmlString = htmlString[(index + 2)..];
                }

                xmlWriter.Close();
            }

            return htmlString;
        }

        private void SanitizeHtmlNode(HtmlNode node)
        {
            // Elements named script, iframe, form, object or embed are removed along with their
            // whole subtree, and their children are not visited.
            var disallowedTags = new List<string> { "script", "iframe", "form", "object", "embed" };
            if (node.NodeType == HtmlNodeType.Element)
            {
                if (disallowedTags.Contains(node.Name))
                {
                    node.Remove();
                    return;
                }

                // Attributes are walked from the end so that removing one does not shift the ones
                // still to check. Any name starting with on, in any case (onclick, ONLOAD), is
                // dropped, as is any value that IsScriptUrl flags.
                for (var i = node.Attributes.Count - 1; i >= 0; i--)
                {
                    var attribute = node.Attributes[i];
                    if (attribute.Name.StartsWith("on", StringComparison.OrdinalIgnoreCase)
                        || IsScriptUrl(attribute.Value))
                    {
                        attribute.Remove();
                    }
                }
            }

            if (node.HasChildNodes)
            {
                // Children are also visited from the end, because a child may remove itself from
                // ChildNodes during its own call.
                for (var i = node.ChildNodes.Count - 1; i >= 0; i--)
                {
                    SanitizeHtmlNode(node.ChildNodes[i]);
                }
            }
        }

        private static bool IsScriptUrl(string value)
        {
            // Empty or null values never count as script URLs, so attributes without a value are
            // kept.
            if (string.IsNullOrEmpty(value)) return false;
            var decoded = HtmlEntity.DeEntitize(value) ?? string.Empty;
            // Entities are decoded and whitespace/control characters removed first, so values like
            // "java&#9;script:" or " javascript:" are still caught.
            var compact = new string(decoded.Where(c => !char.IsWhiteSpace(c) && !char.IsControl(c)).ToArray());
            return compact.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)
                || compact.StartsWith("vbscript:", StringComparison.OrdinalIgnoreCase);
        }

        public async Task PostMIActivityAsync(string component, string action = "click", string description = "")
        {
            await api.PostMiActivity(new Activity { Category = "PostLoginMessage", Screen = AutoTrackedScreenName, Component = component, Action = action, Description = description });
        }

        public override string? AutoTrackedScreenName => "PostLoginMessage";

        public void DialNumber(string number)
        {
            platformService.OpenTelephoneNumber(number);
        }
    }
}
