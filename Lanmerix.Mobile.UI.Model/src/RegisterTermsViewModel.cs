/*
 * Drives the terms screen for both first registration and terms update. The three commands are
 * built once in the constructor and broadcast their messages synchronously. Accepting sends the
 * current terms version from build constants, then a tracking event. IsInUpdateMode switches the
 * message pair on each read, and IsInRegistrationMode is always its inverse.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
	public class RegisterTermsViewModel : PageViewModelBase
	{
		public RegisterTermsViewModel(IMessengerHub messenger)
			: base(messenger)
		{
			TermsCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<TermsOfUseViewModel>(null)));
			PrivacyCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<PrivacyViewModel>(null)));
			AcceptCommand = new DelegateCommand(_ =>
			{
                // The acceptance message goes out before the tracking event and carries the terms
                // version from build constants.
                Messenger.Broadcast(new AcceptTermsMessage() { TermsVersion = BuildData.Instance.Constants.CurrentTermsVersion });
                Messenger.Broadcast(new TrackEventMessage("UIAction", "TermsAndConditionsAcceptButtonRe"));
            });
		}

		public ICommand TermsCommand { get; }

		public ICommand PrivacyCommand { get; }

		public ICommand AcceptCommand { get; }

		public bool IsInUpdateMode { get; set; }

		public bool IsInRegistrationMode => !IsInUpdateMode;

		/// <summary>
		/// Registration mode uses the register strings and update mode uses the update strings. The
		/// same rule applies to SecondaryMessage.
		/// </summary>
		public string PrimaryMessage => !IsInUpdateMode ? Strings.RegisterTermsPrimaryMessage : Strings.UpdateTermsPrimaryMessage;

		public string SecondaryMessage => !IsInUpdateMode ? Strings.RegisterTermsSecondaryMessage : Strings.UpdateTermsSecondaryMessage;

        public override string AutoTrackedScreenName => "RegistrationViewTermsAndConditions";
    }
}
