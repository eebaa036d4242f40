namespace Lanmerix.Mobile.UI.Core
{
	public partial class ServerErrorPage : Microsoft.Maui.Controls.ContentPage
	{
		public ServerErrorPage()
		{
			InitializeComponent();
		}
	}
}
