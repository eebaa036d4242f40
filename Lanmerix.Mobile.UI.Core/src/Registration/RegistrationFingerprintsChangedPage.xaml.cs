namespace Lanmerix.Mobile.UI.Core.Registration
{
	/// <summary>
	/// Registration page shown when the device fingerprints have changed
	/// </summary>
	public partial class RegistrationFingerprintsChangedPage : Core.Controls.FullPageDialogPage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RegistrationFingerprintsChangedPage"/> class.
		/// </summary>
		public RegistrationFingerprintsChangedPage()
		{
			// Loads the XAML; DoneCommand binds to a BindingContext this class never sets itself.
			InitializeComponent();
		}
	}
}
