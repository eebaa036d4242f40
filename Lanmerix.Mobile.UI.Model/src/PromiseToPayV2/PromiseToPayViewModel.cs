/*
 * Holds the state that the promise-to-pay pages pass from one to the next: the promise date,
 * amount, chosen method, options, registered card and current due date, along with the API client.
 * Each page copies these values onto the next page model before that page is shown.
 * PostMIActivityAsync builds every activity record with a fixed category and a screen name given
 * by each page.
 */
namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2
{
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.Common.Domain;
    using Lanmerix.Mobile.Common.Network;
    using System;
    using System.Threading.Tasks;

    public abstract class PromiseToPayViewModel : PageViewModelBase
    {
        protected ILanmerixApi Api { get; }

        protected PromiseToPayViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.Api = api;
        }

        /// <summary>
        /// A plain auto-property, so unlike the other properties it raises no change notification
        /// when set.
        /// </summary>
        public DateTimeOffset CurrentPaymentDueDate { get; set; }

        private DateTimeOffset promiseDate;

        public DateTimeOffset PromiseDate
        {
            get => this.promiseDate;
            set => this.SetProperty(ref this.promiseDate, value);
        }

        private int paymentAmount;

        public int PaymentAmount
        {
            get => this.paymentAmount;
            set => this.SetProperty(ref this.paymentAmount, value);
        }

        private PtpPaymentMethod promiseMethod;

        public PtpPaymentMethod PromiseMethod
        {
            get => this.promiseMethod;
            set => this.SetEnumProperty(ref this.promiseMethod, value);
        }

        public PromiseToPayOptions? PromiseOptions { get; set; }

        private RegisteredPaymentCard? paymentCard;

        public RegisteredPaymentCard? PaymentCard
        {
            get => this.paymentCard;
            set => this.SetProperty(ref this.paymentCard, value);
        }
        
        /// <summary>
        /// Action defaults to Click. The post is awaited, so if it fails the failure reaches the
        /// caller.
        /// </summary>
        public async Task PostMIActivityAsync(string screen, string component, string action = "Click",  string description = "")
        {
            var activity = new Activity
            {
                Category = "PromiseToPay",
                Screen = screen,
                Component = component,
                Action = action,
                Description = description
            };

            await this.Api.PostMiActivity(activity);
        }
    }
}
