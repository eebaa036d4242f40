/*
 * Wraps one WizardPage in a page without a navigation bar. Its header shows the wizard page's
 * title, and its back action pops the subscreen through the wizard view model.
 */
using Microsoft.Maui.Controls.Internals;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class WizardSubscreenContainer : LanmerixContentPageBase
{
    public WizardSubscreenContainer(WizardViewModel wizardViewModel, WizardPage wizardPage)
    {
	    if (wizardViewModel is null)
            throw new ArgumentNullException(nameof(wizardViewModel));

	    if (wizardPage is null)
            throw new ArgumentNullException(nameof(wizardPage));

        InitializeComponent();

        NavigationPage.SetHasNavigationBar(this, false);

        // XAML bindings in this container resolve against the wizard view model.
        BindingContext = wizardViewModel;

        wizardHeader.Title = wizardPage.Title;
        wizardHeader.BackCommand = wizardViewModel.PopSubscreenCommand;

        wizardContent.Content = wizardPage;
    }
}
