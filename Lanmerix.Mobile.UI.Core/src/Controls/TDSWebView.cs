/*
 * Web view that watches the pages it loads for two named form inputs and can lock itself against
 * further navigation. After each completed navigation, HandleNavigatedAsync runs a small script
 * per field name to read that input's value, raises FormFieldDiscovered for each value found, and
 * raises FormFieldsFound once both are present. DenyAllNavigation is the shared lock: once it is
 * true, the Navigating handler cancels every navigation. IgnoreForm holds back the lock and
 * FormFieldsFound for the next completed navigation only.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class TDSFormFieldDiscoveredEventArgs : EventArgs {
        public string FormName { get; set; }
        public string FormValue { get; set; }
    }

    public class TDSWebView : ScriptableWebView
    {
        public static readonly BindableProperty DenyAllNavigationProperty = BindableProperty.Create(nameof(DenyAllNavigation), typeof(bool), typeof(TDSWebView), false, BindingMode.OneWay);

        private static readonly string[] formFields = new[] { "PaRes", "MD" };
        /// <summary>
        /// The script matches input names case-insensitively and returns the first match's value,
        /// or an empty string if none matches. The $$ placeholder is replaced with the field name.
        /// </summary>
        private const string jsGetFormFieldValue = "function getValueFromFormNames(name) { var _elements = document.getElementsByTagName('input'); for(var i = 0; i < _elements.length; i++) if(_elements[i].name.toLowerCase() == name.toLowerCase()) return _elements[i].value; return ''; } getValueFromFormNames('$$');";

        public TDSWebView() : base()
        {
            this.Navigating += (sender, e) => {
                // Navigation to this prefix sets the lock before the cancel check below, so that
                // navigation itself is cancelled too.
                if (e.Url.StartsWith("https://tdb"))
                    DenyAllNavigation = true;
                e.Cancel = DenyAllNavigation;
            };
            this.Navigated += (sender, e) => {
                if (e.Url.StartsWith("https://tdb")) {
                    return;
                }
                // The handler is started without being awaited, and its faults are only logged. It
                // reads IgnoreForm synchronously before its first await, so the reset on the next
                // line applies only to later navigations.
                Logger.LogIfFaulted(HandleNavigatedAsync(e.Url));
                IgnoreForm = false;
            };
        }

        private async Task HandleNavigatedAsync(string url) {
            bool ignoreForm = IgnoreForm;
            int found = 0;
            foreach (string ff in formFields)
            {
                string value = await ParseFormFieldValueAsync(ff);
                if (!string.IsNullOrEmpty(value))
                {
                    if (FormFieldDiscovered != null)
                    {
                        // Only the first field name's value, when under 1000 characters, is
                        // broadcast through the messenger hub together with the page URL and user
                        // agent. This happens only when FormFieldDiscovered has subscribers.
                        if (ff == formFields[0] && value.Length < 1000 /* avoid accidental big messages */)
                        {
                            IMessengerHub broadcaster = App.Services.GetService<IMessengerHub>();
                            FirebaseMessage msg = new FirebaseMessage()
                            {
                                EventName = nameof(AppEvents.UnusualPaRes)
                            };
                            msg.Properties.Add("PaRes", value);
                            msg.Properties.Add("AcsUrl", url);
                            msg.Properties.Add("UserAgent", this.UserAgent);
                            await broadcaster.BroadcastAsync(msg);
                        }
                        FormFieldDiscovered(this, new TDSFormFieldDiscoveredEventArgs() { FormName = ff, FormValue = value });
                    }
                    found++;
                }
            }
            
            // found reaches the array length only when every field name yielded a non-empty value.
            if (found == formFields.Length)
            {
                if (!ignoreForm) {
                    this.DenyAllNavigation = true;
                    FormFieldsFound?.Invoke(this, EventArgs.Empty);
                }
            }
            else if (url.StartsWith("https://tdb"))
            {
                IMessengerHub broadcaster = App.Services.GetService<IMessengerHub>();
                FirebaseMessage msg = new FirebaseMessage()
                {
                    EventName = nameof(AppEvents.TDSNavigationError)
                };
                msg.Properties.Add("AcsUrl", url);
                msg.Properties.Add("UserAgent", this.UserAgent);
                await broadcaster.BroadcastAsync(msg);
                this.DenyAllNavigation = true;
            }
        }

        public event EventHandler<TDSFormFieldDiscoveredEventArgs> FormFieldDiscovered;
        public event EventHandler FormFieldsFound;
        public event EventHandler UnableToCompleteTDS;

        private async Task<string> ParseFormFieldValueAsync(string name)
        {
            // Names with anything but letters or digits are rejected, because the name is pasted
            // into a quoted string inside the script.
            if (name == null || !name.ToCharArray().All(char.IsLetterOrDigit))
                return null;
            string js = jsGetFormFieldValue.Replace("$$", name);
            string result = await ExecuteJavaScriptWithResultAsync(js);
            if (!string.IsNullOrWhiteSpace(result))
                return result.Trim();
            return null;
        }

        public bool DenyAllNavigation
        {
            get { return (bool)GetValue(DenyAllNavigationProperty); }
            set { SetValue(DenyAllNavigationProperty, value); }
        }

        public bool IgnoreForm { get; set; }

    }
}
