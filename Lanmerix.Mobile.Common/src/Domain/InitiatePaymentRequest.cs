/*
 * Bundles a server transaction id with details of the client's browser environment. These cover
 * the accept header, screen size, colour depth, language, time zone, user agent, Java and
 * JavaScript support, and local time. No JSON key attributes are set, so the names follow the
 * serializer's settings.
 */
using System;

namespace Lanmerix.Mobile.Common.Domain
{
    public class InitiatePaymentRequest
    {
        public string ServerTransactionId { get; set; }

        public string AcceptHeader { get; set; }

        public int Timezone { get; set; }

        public string ChallengeWindowSize { get; set; }

        public string MethodUrlCompletion { get; set; }

        public int ScreenWidth { get; set; }

        public int ScreenHeight { get; set; }

        public string BrowserLanguage { get; set; }

        public bool JavaScriptEnabled { get; set; }

        public bool JavaEnabled { get; set; }

        public string ColorDepth { get; set; }

        public string UserAgent { get; set; }

        public DateTime BrowserTime { get; set; }
    }
}
