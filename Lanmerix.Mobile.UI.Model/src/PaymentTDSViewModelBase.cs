using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// View model for conducting a regular payment.
    /// </summary>
    public abstract class PaymentTDSViewModelBase : PageViewModelBase
    {
        /// <summary>
        /// Html form id we use when building our web page.
        /// </summary>
        public const string HtmlFormJavaScriptId = "threeds";

        /// <summary>
        /// Constant value name for the Pares response field.
        /// </summary>
        protected const string FieldPaRes = "PaRes";

        /// <summary>
        /// Constant value name for the MD response field.
        /// </summary>
        protected const string FieldMD = "MD";

        /// <summary>
        /// Head of the html form we'll build when submitting values.
        /// </summary>
        private const string htmlPostFormHead = "<!DOCTYPE html>\r\n<html><form action=\"$ACTION$\" method=\"POST\" id=\"threeds\">";

        /// <summary>
        /// Footer of the html form we'll build when submitting values.
        /// </summary>
        private const string htmlPostFormFooter = "</form></body></html>"
            + "<script type=\"text/javascript\">document.getElementById('threeds').submit();</script>";

        /// <summary>
        /// Re-usable element we'll use to build our form
        /// </summary>
        private const string htmlPostField = "<input type=\"hidden\" name=\"$NAME$\" value=\"$VALUE$\" />";

        /// <summary>
        /// Our shared API interface.
        /// </summary>
        protected readonly ILanmerixApi api;

        /// <summary>
        /// Setting these properties raises change notifications through SetProperty, so the bound
        /// web view reacts to new values.
        /// </summary>
        private Uri webPageUri;
        private bool denyAllNavigation;
        private int paymentAmount;

        /// <summary>
        /// Storage of all values we have posted to us via form.
        /// </summary>
        private readonly IDictionary<string, string> discoveredFormValues = new Dictionary<string, string>();

        /// <summary>
        /// Guarded by submitLock. Once set it is never reset, so each instance submits the 3-D
        /// Secure result to the API at most once.
        /// </summary>
        private bool hasSubmittedValues = false;
        private object submitLock = new object();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="msg">Shared messenger instance.</param>
        /// <param name="api">Shared API instance.</param>
        protected PaymentTDSViewModelBase(IMessengerHub msg, ILanmerixApi api) : base(msg)
        {
            this.api = api;
        }

        /// <summary>
        /// Targeted before loading the TDS web view.
        /// </summary>
        public Uri WebPageUri
        {
            get => webPageUri;

            set => SetProperty(ref webPageUri, value);
        }

        /// <summary>
        /// Restricting any navigation across the path.
        /// </summary>
        public bool DenyAllNavigation
        {
            get => denyAllNavigation;

            set => SetProperty(ref denyAllNavigation, value);
        }

        /// <summary>
        /// Payment amount.
        /// </summary>
        public int PaymentAmount
        {
            get => paymentAmount;
            set => SetProperty(ref paymentAmount, value);
        }

        public ICommand SwitchCardCommand { get; set; }


        /// <summary>
        /// Method to store a form value in the view model.
        /// </summary>
        /// <param name="name">name of the field to store.</param>
        /// <param name="value">raw value.</param>
        public void StoreFormValue(string name, string value)
        {
            // Repeated names overwrite the earlier value, so the last value stored for a name
            // wins.
            discoveredFormValues[name] = value;
        }

        #region API Interactions

        /// <summary>
        /// If it's not possible to process a payment, direct to an error screen.
        /// </summary>
        /// <returns></returns>
        public Task UnableToComplete()
        {
            return Messenger.BroadcastAsync(OpenViewMessage.For<PaymentErrorViewModel>());
        }

        /// <summary>
        /// Submits values we've previously gathered to the API.
        /// </summary>
        public Task SubmitValuesToAPIAsync()
        {
            // The lock covers only the flag check and flip. The API call runs after the lock is
            // released, inside the returned task, so a second caller returns straight away instead
            // of waiting for that call.
            lock (submitLock)
            {
                if (hasSubmittedValues)
                {
                    //if we've already done this once, do not be tempted to send it again
                    Logger.Info("Tried to submit values twice");
                    // A completed task is returned so that callers can await a duplicate call in
                    // the same way as a real submission.
                    return Task.FromResult(0);
                }

                hasSubmittedValues = true;


                return TryRequestWithLoadingProgress(api, async () =>
                {
                    var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                    //first build our values
                    var tdsValues = new PaymentTDSVerify
                    {
                        PaRes = discoveredFormValues[FieldPaRes],
                        Md = discoveredFormValues[FieldMD]
                    };

                    IApiResult<RegisteredCardPaymentResponse> result = await api.PostPaymentTDSVerify(productId, tdsValues);

                    // Defaults to the error screen. Any outcome not matched below, and any failure
                    // status other than the two listed, ends up here.
                    var targetViewMessage = OpenViewMessage.For<PaymentErrorViewModel>();

                    if (result.IsApiResult)
                    {
                        switch (result.Response.PaymentOutcome)
                        {
                            case PaymentOutcome.Authorised:
                                targetViewMessage = OpenViewMessage.For<PaymentReceivedViewModel>(vm => vm.PaymentAmount = PaymentAmount);
                                break;

                            case PaymentOutcome.Declined:
                                targetViewMessage = OpenViewMessage.For<PaymentDeclinedViewModel>(vm => vm.PaymentAmount = PaymentAmount);
                                break;

                            case PaymentOutcome.Error:
                                targetViewMessage = OpenViewMessage.For<PaymentErrorViewModel>();
                                break;
                        }
                    }
                    else
                    {
                        switch (result.Status)
                        {
                            case ResultStatus.ServerError:
                            case ResultStatus.NoConnection:
                                //server error or device offline handled centrally
                                return;
                        }
                    }

                    // now we've decided what to do, make it happen, and wait a little to let the page render before leaving this method
                    await Messenger.BroadcastAsync(targetViewMessage);
                    // Keeps the loading progress up for half a second after navigation, so the new
                    // page can render before the wrapper finishes.
                    await Task.Delay(500);


                });
            }
        }

        #endregion API Interactions

        #region Utility
        /// <summary>
        /// Method to build a post form html representation.
        /// We'll use this last to submit the form and let the site redirect appropriately.
        /// </summary>
        /// <param name="actionUrl">The url the web view will eventually call.</param>
        /// <param name="formFields">Dictionary of form fields we're populating the form with.</param>
        /// <returns>Built form fields.</returns>
        public static string BuildPostedHtmlForm(string actionUrl, IDictionary<string, string> formFields)
        {
            // The action URL, field names and field values are substituted as they are, without
            // HTML encoding. A quote in any of them would change the markup.
            var builder = new StringBuilder(htmlPostFormHead.Replace("$ACTION$", actionUrl));

            foreach (var pair in formFields)
            {
                builder.AppendLine(htmlPostField
                    .Replace("$NAME$", pair.Key)
                    .Replace("$VALUE$", pair.Value));
            }

            // The footer script submits the form with id "threeds" as soon as the page loads,
            // which makes the web view POST the fields to actionUrl.
            builder.AppendLine(htmlPostFormFooter);
            return builder.ToString();
        }

        /// <summary>
        /// Implements a parser for taking form values and storing them for later submission
        /// </summary>
        /// <param name="qs">QueryString to handle parsing</param>
        /// <returns>Resulting dictionary.</returns>
        public static IDictionary<string, string> ParseQueryString(string qs)
        {
            // Pairs that do not split into exactly two parts are dropped, for example "a" or
            // "a=b=c". Keys and values are URL-unescaped, and a repeated key makes ToDictionary
            // throw ArgumentException.
            return qs.Split('&')
            .Select(o => o.Split('='))
            .Where(items => items.Count() == 2)
            .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
                     
        }

        #endregion Utility
    }

}
