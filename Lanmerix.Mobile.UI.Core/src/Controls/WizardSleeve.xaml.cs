using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;
using System.Linq;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    // Responsible for hosting a WizardPage and sleeping it out to higher hirarchy levels to allow for nice view transitions for wizards, while also keeping some form of navigation
    public partial class WizardSleeve
    {
        /// <summary>
        /// The page is also the sleeve's content, so the sleeve controls its visibility and the
        /// in-sleeve state of its buttons.
        /// </summary>
        private readonly WizardPage wizardPage;
        private readonly List<WizardNextButton> wizardButtons = new List<WizardNextButton>();
        
        public WizardSleeve(WizardViewModel wizardViewModel, WizardPage wizardPage)
        {
            // Both arguments are checked before InitializeComponent, so a null never leaves a
            // half-built sleeve.
            if (wizardViewModel == null)
            {
                throw new ArgumentNullException(nameof(wizardViewModel));
            }
            if (wizardPage == null)
            {
                throw new ArgumentNullException(nameof(wizardPage));
            }

            InitializeComponent();
            // The sleeve draws its own header row, so the navigation bar would only duplicate it.
            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = wizardViewModel;
            this.wizardPage = wizardPage;
            // As soon as this sleeve is recreated we need to set the page to visible, as the previous sleeve will have hidden it when its going out of view
            wizardPage.IsVisible = true;
            // Reset any translation as well, this is needed on slow transitions if the wizard is navigated back from a deeper page onto one that is backwards of the current one as the old sleeve will have translated the wizard pagem so it comes from the correct orientation
            wizardPage.TranslationX = 0;

            // The sleeve header's button runs NextCommand: while a step is in the sleeve, Next
            // only closes the sleeve, which takes the user back to the wizard.
            wizardSleeveHeader.Title = wizardPage.SleeveTitle ?? wizardPage.Title;
            wizardSleeveHeader.BackCommand = wizardViewModel.NextCommand;
            wizardSleeveContent.Content = wizardPage;

            // Get all the wizard buttons in this wizard page, to toggle sleeve mode while nexting through it
            wizardButtons = wizardPage.DescendantsOfType<WizardNextButton>().ToList();
            foreach (var wizardButton in wizardButtons)
            {
                wizardButton.IsInSleeve = true;
            }
        }

        /// <summary>
        /// Passes the page lifecycle event on to the hosted step, which has no lifecycle of its
        /// own.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            wizardPage.OnDisappearing();
        }

        /// <summary>
        /// Undoes what the constructor set: hides the page and takes its buttons out of sleeve
        /// mode, ready for the next sleeve built around the same page.
        /// </summary>
        internal void ResetWizardPage()
        {
            // Hide modal content when navigating back to this, so that the next transition is correct
            // We just recreate the sleeve with the page, because that's way easier than hiding every button and section manually. It costs a few miliseconds for validation commands and such some won't work, but that's ok.
            wizardPage.IsVisible = false;
            foreach (var wizardButton in wizardButtons)
            {
                wizardButton.IsInSleeve = false;
            }
        }
    }
}
