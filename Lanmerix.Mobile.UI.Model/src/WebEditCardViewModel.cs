using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using static Lanmerix.Mobile.Common.Network.ApiResultExtension;

namespace Lanmerix.Mobile.UI.Model
{
    public class WebEditCardViewModel : PaymentTDSViewModelBase
    {
        /// <summary>
        /// The prefix is compared ordinally, so the match is case-sensitive.
        /// </summary>
        private const string LANMERIX_RESPONSE_SCHEME = "lanmerixresponse://";
        private bool _isPaybyBankPayment;
        public bool IsPaybyBankPayment { get => _isPaybyBankPayment; set => SetProperty(ref _isPaybyBankPayment, value); }
        private bool _isNewPaymentJourney;
        public bool IsNewPaymentJourney { get => _isNewPaymentJourney; set => SetProperty(ref _isNewPaymentJourney, value); }

        /// <summary>
        /// Kept alongside the base Messenger; HandleResult broadcasts through both.
        /// </summary>
        private readonly IMessengerHub messenger;
        private bool contentLoading;
        public bool ContentLoading { get => contentLoading; set => SetProperty(ref contentLoading, value); }

        public System.Windows.Input.ICommand BackCommand => new DelegateCommand(_ => messenger.Broadcast(new PopViewMessage()));

        private PaymentDetails paymentDetails;
        public PaymentDetails PaymentDetails
        {
            get => paymentDetails;
            set
            {
                paymentDetails = value;
                // SetupAsync is started without being awaited and its faults are only logged, so
                // they never reach the caller of the setter; setting null makes SetupAsync throw,
                // and that is logged too.
                Logger.LogIfFaulted(SetupAsync());
            }
        }

        private readonly PaymentApi paymentApi;

        /// <summary>
        /// Keys must match exactly, so "success" or "SUCCESS/" map to Unknown.
        /// </summary>
        private readonly Dictionary<string, PaymentResult> resultMap = new Dictionary<string, PaymentResult>()
        {
            { "SUCCESS", PaymentResult.Success },
            { "ERROR", PaymentResult.Error },
            { "DECLINED", PaymentResult.Declined }
        };

        public WebEditCardViewModel(IMessengerHub messenger, ILanmerixApi api, PaymentApi paymentApi) : base(messenger, api)
        {
            this.messenger = messenger;
            this.paymentApi = paymentApi;
            ContentLoading = true;
        }

        public async Task SetupAsync()
        {
            if (PaymentDetails == null)
            {
                throw new NullReferenceException($"{nameof(PaymentDetails)} must be set before calling InitAsync");
            }

            await TryRequestWithLoadingProgress(api, async () =>
            {
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
                
                PaymentFormRequest result;
                if (FeatureExtension.IsEnabled(Feature.MobileWebPaymentTDS)) {
                    result = await api.GetPaymentFormDetailsV2(productId, PaymentDetails).TryGetResult();
                } else {
                    result = await api.GetPaymentFormDetails(productId, PaymentDetails).TryGetResult();
                }
                
                // ContentLoading is cleared only after the URI has been built, just before
                // WebPageUri is assigned.
                var uri = await paymentApi.GetPaymentFormUri(result);

                ContentLoading = false;

                WebPageUri = uri;
            });
        }

        /// <summary>
        /// Called with each URL the web view navigates to; URLs without the result scheme return
        /// early, so the form's own pages load as usual.
        /// </summary>
        public void OnUrlChanged(string url)
        {
            if (!IsLanmerixResult(url))
            {
                return;
            }

            // Covers the web view again while the result page is opened.
            ContentLoading = true;

            var result = GetPaymentResult(url);

            HandleResult(result);
        }

        private void HandleResult(PaymentResult result)
        {
            switch (result)
            {
                case PaymentResult.Success:
                    // MISS 1925 Pay by bank & New Payment journery
                    if (IsNewPaymentJourney && FeatureExtension.IsEnabled(Feature.PaymentJourneyNew))
                    {
                        Messenger.Broadcast(OpenViewMessage.For<PaymentSuccessViewModel>(vm => 
                        {
                            vm.PaymentAmount = PaymentDetails.Amount;
                            vm.IsPayByBankPayment = IsPaybyBankPayment;
                        }));
                    }
                    else {
                            Messenger.Broadcast(OpenViewMessage.For<PaymentReceivedViewModel>(vm =>
                            {
                                vm.PaymentAmount = PaymentDetails.Amount;
                            }));
                        }
                    break;
                case PaymentResult.Declined:
                    messenger.Broadcast(OpenViewMessage.For<PaymentDeclinedViewModel>(vm =>
                    {
                        vm.PaymentAmount = PaymentDetails.Amount;
                        vm.RegisterCard = PaymentDetails.RegisterCard;
                    }));
                    break;
                default:
                    messenger.Broadcast(OpenViewMessage.For<PaymentErrorViewModel>());
                    break;
            }
        }

        private static bool IsLanmerixResult(string url)
        {
            return url.StartsWith(LANMERIX_RESPONSE_SCHEME, StringComparison.Ordinal);
        }

        private PaymentResult GetPaymentResult(string url)
        {
            // Only the scheme is stripped, so any query string or trailing slash stays part of the
            // lookup key.
            var rawResult = url.Substring(LANMERIX_RESPONSE_SCHEME.Length);

            if (!resultMap.ContainsKey(rawResult))
            {
                return PaymentResult.Unknown;
            }

            return resultMap[rawResult];
        }

        /// <summary>
        /// Unknown is the first member, so default(PaymentResult) is Unknown and goes to the error
        /// page in HandleResult.
        /// </summary>
        enum PaymentResult
        {
            Unknown,
            Success,
            Error,
            Declined
        }
         public override string AutoTrackedScreenName => "HostedPayments";
    }
}
