/*
 * Test page whose command downloads a PDF from a fixed web address into the app cache directory
 * and then opens the platform share sheet for it. The loading flag is set for the download and
 * cleared in a finally block, so it is also reset when the request throws or returns a non-success
 * status.
 */
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Lanmerix.Mobile.Common;
using System;
using System.IO;
using System.Net.Http;
using System.Windows.Input;
using Microsoft.Maui.Storage;

namespace Lanmerix.Mobile.UI.Model
{
    public class DownloadShareTestViewModel : PageViewModelBase
    {
        private bool downloading;
        public DownloadShareTestViewModel(IMessengerHub messenger)
            : base(messenger)
        {
            TestDownLoadCommand = new AsyncCommand(async _ =>
            {
                IsLoading = true;
                var httpClient = new HttpClient();

                var filename = "LanmerixStatement.pdf";

                try
                {
                    // ResponseHeadersRead lets the body be read as a stream without buffering the
                    // whole file in memory first.
                    var response = await httpClient.GetAsync("https://www.nhc.noaa.gov/tafb_latest/USA_latest.pdf", HttpCompletionOption.ResponseHeadersRead);
                    // On a non-success status nothing is shown; IsLoading is cleared in the finally block.
                    if (response.IsSuccessStatusCode)
                    {
                        // The file name is fixed, and File.Create replaces any earlier copy in the
                        // cache directory.
                        var localpath = System.IO.Path.Combine(FileSystem.CacheDirectory, filename);

                        using (var contentStream = await response.Content.ReadAsStreamAsync())
                        using (var fileStream = File.Create(localpath))
                        {
                            var buffer = new byte[4096];
                            int count;
                            // Copies in 4096-byte chunks until Read returns 0 at the end of the
                            // stream.
                            while ((count = contentStream.Read(buffer, 0, buffer.Length)) != 0)
                                await fileStream.WriteAsync(buffer, 0, count);
                        }
                        // Loading is cleared before the share sheet opens, so no spinner is shown
                        // while the user is sharing.
                        IsLoading = false;

                        var request = new ShareFileRequest
                        {
                            Title = "Your Lanmerix Statement",
                            File = new ShareFile(localpath)

                        };

                        await Share.RequestAsync(request);

                    }
                }
                finally
                {
                    IsLoading = false;
                }

            });
        }

        public ICommand TestDownLoadCommand { get; }

        public bool Downloading
        {
            get => downloading;
            set => SetProperty(ref downloading, value, nameof(Downloading));
        }
    }
}
