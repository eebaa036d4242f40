/*
 * Hosts one page as its only child on a white background and passes back-button presses through to
 * it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core
{
    public class KeyboardWrapperPage : Page, IPageContainer<Page>
    {
        public KeyboardWrapperPage(Page innerPage)
        {
            BackgroundColor = Colors.White;
            CurrentPage = innerPage;
            InternalChildren.Add(innerPage);
        }

        public Page CurrentPage { get; }

        protected override bool OnBackButtonPressed()
        {
            // Whatever the inner page returns decides whether the press counts as handled.
            return CurrentPage.SendBackButtonPressed();
        }
    }
}
