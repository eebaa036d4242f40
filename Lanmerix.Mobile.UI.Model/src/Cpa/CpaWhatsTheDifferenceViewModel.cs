using System.Windows.Input;


using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    ///<summary>
    /// The page view-model to display the Whats the Difference page
    /// </summary>
    public class CpaWhatsTheDifferenceViewModel : PageViewModelBase
    {
        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CpaWhatsTheDifference";


        /// <summary>
        /// Creates an instance of <see cref="CpaWhatsTheDifferenceViewModel"/>
        /// </summary>
        public CpaWhatsTheDifferenceViewModel(IMessengerHub messenger) : base(messenger) { }

        /// <summary>
        /// Passed on to the Direct Debit confirm page.
        /// </summary>
        public int CreditLimit { get; set; }
        /// <summary>
        /// Passed on to the no-card page, which gives it to the make-a-payment flow.
        /// </summary>
        public int CurrentBalance { get; set; }

        /// <summary>
        /// Decides whether CPA setup starts at the info page or at the no-registered-card page.
        /// </summary>
        public bool HasPaymentCard { get; set; }
        public bool HasCpa { get; set; }
        public bool HasDirectDebit { get; set; }
        

        /// <summary>
        /// Returns/Sets the command to setup a DD
        /// </summary>
        public ICommand SetUpDirectDebitCommand => new LockingAsyncCommand(_=>
        {
            // The tracking broadcast is synchronous and happens before navigation starts.
            Track("CpaWhatsTheDifferenceAddDirectDebitButton");
            return ShowPage<YourPaymentConfirmViewModel>(x => x.CreditLimit = CreditLimit);
        });

        /// <summary>
        /// Returns/Sets the command to setup a CPA
        /// </summary>
        public ICommand SetUpCpaCommand => new LockingAsyncCommand(async _ =>
        {        
            Track("CpaWhatsTheDifferenceSetUpCpaCommandButton");
            // A card is needed before CPA setup, because CpaCheckCardViewModel shows the
            // registered card.
            if (HasPaymentCard)
            {
                 await ShowPage<CpaInfoViewModel>();
            }
            else
            { 
                await ShowPage<CpaNoRegisteredCardPageViewModel>(x => x.CurrentBalance = CurrentBalance);
            }
        });       
        private void Track(string id) => Messenger.Broadcast(new TrackEventMessage("UIAction", id));
    }
}
