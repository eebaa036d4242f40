namespace Lanmerix.Mobile.UI.Core.Registration
{
	/// <summary>
	/// Registration page shown when the maximum number of attempts has been reached
	/// </summary>
	public partial class RegistrationMaxAttemptsPage : Core.Controls.FullPageDialogPage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RegistrationMaxAttemptsPage"/> class.
		/// </summary>
		public RegistrationMaxAttemptsPage()
		{
			// Loads the XAML; StartAgainCommand binds to a BindingContext this class never sets.
			InitializeComponent();
		}
	}
}
