namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// What the router needs of a page's view model: InitAsync once when the page is created, then
    /// the appearing and disappearing calls of the page.
    /// </summary>
    public interface IPageViewModel
    {
        Task InitAsync();

        Task OnAppearingAsync();

        Task OnDisappearingAsync();
    }
}
