/*
 * Code-behind for a full-page dialog whose content is defined in compiled XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Feedback;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FeedbackReceivedPage : FullPageDialogPage
{
	public FeedbackReceivedPage()
	{
		// Builds the XAML-declared content; named elements are unusable before this runs.
		InitializeComponent();
	}
}
