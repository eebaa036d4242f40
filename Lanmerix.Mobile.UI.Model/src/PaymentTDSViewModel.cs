/*
 * Turns an action URL and query-string-style post values into form HTML, kept in StartingPostHtml,
 * which only BuildStartingHtml can set.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentTDSViewModel: PaymentTDSViewModelBase
    {
        private string startingPostHtml;
        
        public PaymentTDSViewModel(IMessengerHub msg, ILanmerixApi api) : base(msg, api)
        {
        }

        public string StartingPostHtml
        {
            get => startingPostHtml;
            private set => SetProperty(ref startingPostHtml, value);
        }
        
        /// <summary>
        /// StartingPostHtml stays null until this runs. The values string is first parsed into a
        /// name/value dictionary, and the form HTML is built from that dictionary and actionUrl.
        /// </summary>
        public void BuildStartingHtml(string actionUrl, string initialPostValues)
        {
            IDictionary<string, string> dictParams = ParseQueryString(initialPostValues);
            StartingPostHtml = BuildPostedHtmlForm(actionUrl, dictParams);
        }

        public override string AutoTrackedScreenName => "3dSecure";
    }
}
