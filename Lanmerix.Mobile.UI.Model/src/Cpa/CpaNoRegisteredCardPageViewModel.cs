using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page to display when their is no registered payment card
    /// </summary>
    public class CpaNoRegisteredCardPageViewModel : FullPageDialogViewModel
    {
        /// <summary>
        /// Must be set before RegisterCardCommand is read, since the command takes the balance at
        /// that moment.
        /// </summary>
        public int CurrentBalance { get; set; }

        private readonly ILanmerixApi api;
        /// <summary>
        /// Creates an instance of <see cref="CpaNoRegisteredCardPageViewModel"/>
        /// </summary>
        public CpaNoRegisteredCardPageViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            // Kept to build the add-card view model inside RegisterCardCommand.
            this.api = api;
            PrimaryMessage = Strings.CpaNoRegisteredCardPrimaryMessage;
            SecondaryMessage = Strings.CpaNoRegisteredCardSecondaryMessage;
        }

        /// <summary>
        /// Register button command
        /// </summary>
        public ICommand RegisterCardCommand => 
            new AddCardRequiresPaymentViewModel(Messenger, api) { Balance = CurrentBalance}.GotoMakeAPaymentCommand;


        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPANoRegisteredCard";
    }
}
