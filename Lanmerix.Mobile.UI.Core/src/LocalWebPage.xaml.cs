using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core
{
	/// <inheritdoc />
	public partial class LocalWebPage
	{
		/// <summary>
		/// Null when BindingContext is not a LocalWebViewModel. The handlers and loaders below
		/// dereference it, so a matching view model must be bound first.
		/// </summary>
		LocalWebViewModel ViewModel => BindingContext as LocalWebViewModel;

		/// <inheritdoc />
		public LocalWebPage()
		{
			InitializeComponent();
		}

		/// <inheritdoc />
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Each subscription is removed in OnDisappearing. Keep both lists matched so handlers
			// don't fire twice after the page reappears.
			webView.NavigationOpenedExternal += OnNavigationOpenedExternal;
			webView.NavigationDorrezoAppLink += OnNavigationDorrezoAppLink;
			webView.Navigating += OnNavigating;
			webView.Navigated += OnNavigated;
			webView.NavigationCanceled += OnNavigationCanceled;
		}

		/// <inheritdoc />
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			webView.NavigationOpenedExternal -= OnNavigationOpenedExternal;
			webView.NavigationDorrezoAppLink -= OnNavigationDorrezoAppLink;
			webView.Navigating -= OnNavigating;
			webView.Navigated -= OnNavigated;
			webView.NavigationCanceled -= OnNavigationCanceled;
		}

		void OnNavigating(object sender, WebNavigatingEventArgs e)
		{
			if (e.Url.StartsWith("tel:"))
			{
				// Explicitly handling "tel" action because Android does not become busy/idle properly
				// when this automatically happens.
				ViewModel.DialNumber(e.Url);
				// Give a little time in there to ensure this page is released from "Loading" status
				// after navigation has finished.
				Task.Delay(1000).ContinueWith(t => ViewModel.IsLoading = false);
			}
		}

		void OnNavigated(object? sender, WebNavigatedEventArgs e)
		{
			// Fix for Android: Sometimes, after HTML content is loaded, following up with a redirect,
			// the HTML content goes missing. If it's a redirect event, refresh the content.
			if (!e.Url.StartsWith("file://"))
				Logger.LogIfFaulted(LoadContentAsync(), nameof(OnNavigated));

			// Give a little time in there to ensure this page is released from "Loading" status
			// after navigation has finished.
			Task.Delay(1000).ContinueWith(t => ViewModel.IsLoading = false);
		}

		void OnNavigationCanceled(object? sender, WebNavigationCanceledEventArgs e)
		{
			// Refresh content when no navigation happened (for example when JS redirect is blocked by browser)
			Logger.LogIfFaulted(LoadContentAsync(), nameof(OnNavigationCanceled));
			// Give a little time in there to ensure this page is released from "Loading" status
			// after navigation has finished.
			Task.Delay(1000).ContinueWith(t => ViewModel.IsLoading = false);
		}

		void OnNavigationOpenedExternal(object? sender, WebNavigationOpenedExternalArgs e)
		{
			ViewModel.OpenedExternalLink(e.Url);
		}

		void OnNavigationDorrezoAppLink(object? sender, WebNavigationDorrezoAppLinkArgs e)
		{
			ViewModel.OpenedAppLink(e.Url);
		}

		/// <inheritdoc />
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			Logger.LogIfFaulted(LoadContentAsync(), nameof(OnBindingContextChanged));
			// Lets Section and SectionsToHide change after loading; each change re-applies hiding
			// and scrolling to the current content.
			if (ViewModel == null)
				return;
			ViewModel.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(LocalWebViewModel.Section) || e.PropertyName == nameof(LocalWebViewModel.SectionsToHide))
					Logger.LogIfFaulted(UpdateSectionAsync(), nameof(OnBindingContextChanged));
			};
		}


		async Task LoadContentAsync()
		{
			var content = await Application.Current.LoadResourceAsync(ViewModel.ResourceFilename);
			webView.Source = new HtmlWebViewSource
			{
				Html = content,
				BaseUrl = ViewModel.BaseUrl
			};

			await UpdateSectionAsync();
		}

		async Task UpdateSectionAsync()
		{
			// Sections are hidden before scrolling, so the offsetTop read below reflects the
			// layout with those sections already collapsed.
			if (ViewModel.SectionsToHide != null && ViewModel.SectionsToHide.Any())
				foreach (var id in ViewModel.SectionsToHide)
				{
					// Content is set asynchronously, so the element may not exist yet. Without
					// waiting, getElementById could return null and the script would fail.
					await webView.WaitForElementAsync(id);
					await webView.ExecuteJavaScriptWithResultAsync($"document.getElementById('{EscapeJs(id)}').style.display = 'none'");
				}

			if (!string.IsNullOrEmpty(ViewModel.Section))
			{
				await webView.WaitForElementAsync(ViewModel.Section);
				await webView.ExecuteJavaScriptWithResultAsync("document.scrollingElement.scrollTop = 0");
				await webView.ExecuteJavaScriptWithResultAsync($"document.scrollingElement.scrollTop = document.getElementById('{EscapeJs(ViewModel.Section)}').offsetTop");
			}
		}

		/// <summary>
		/// Backslashes are doubled first. Doing it after the quote step would double the
		/// backslashes just added before each quote. A null value passes through as null.
		/// </summary>
		static string EscapeJs(string value) =>
			value?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");

	}
}
