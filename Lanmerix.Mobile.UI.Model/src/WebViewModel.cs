/*
 * Holds the URL, title and user agent for an in-app browser page. Setting Url starts an
 * asynchronous HTTPS check through the certificate service. The URL is stored only when that check
 * passes; otherwise about:blank is stored. Until the check completes, the getter returns the
 * previous value.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model {
    public class WebViewModel : PageViewModelBase {
        private ICertificateService certificateService;

        private string url;
        private string userAgent;
        private string title;

        public WebViewModel(IMessengerHub messenger, ICertificateService certificateService, IPlatformService platformService) 
                : base(messenger)
        {
            this.certificateService = certificateService;

            IsLoading = true;

            // The user agent is the platform's application version description.
            UserAgent = platformService.ApplicationVersionDescription;
        }

        public WebViewModel(IMessengerHub messenger, string url, string title, ICertificateService certificateService, IPlatformService platformService)
                : this(messenger, certificateService, platformService)
        {
            Url = url;
            Title = title;
        }

        public string Url
        {
            get => url;
            // SetUrl is started without being awaited and faults are only logged.
            set => Logger.LogIfFaulted(SetUrl(value));
        }

        public string UserAgent
        {
            get => userAgent;
            set => SetProperty(ref userAgent, value);
        }

        private async Task SetUrl(string newUrl)
        {
            if (await certificateService.CheckHttpsUrl(newUrl))
            {
                SetProperty(ref url, newUrl);
            }
            else
            {
                SetProperty(ref url, "about:blank");
            }
        }

        /// <summary>
        /// Exposes the same certificate check to callers without changing Url.
        /// </summary>
        public Task<bool> CheckHttpsUrl(string url) {
            return certificateService.CheckHttpsUrl(url);
        }

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }
    }
}
