/*
 * Keeps the bound view model's loading flag in step with the web view's navigation, setting it
 * when navigation starts and clearing it when navigation ends or is canceled.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;
using System.Diagnostics.CodeAnalysis;

namespace Lanmerix.Mobile.UI.Core;

public partial class WebPage : LanmerixContentPage
{
	/// <summary>
	/// Yields null unless BindingContext is a WebViewModel.
	/// </summary>
	private WebViewModel ViewModel => BindingContext as WebViewModel;

	public WebPage()
	{
		InitializeComponent();

		// If an earlier handler already cancelled this navigation, loading stays false.
		webView.Navigating += (sender, e) => ViewModel.IsLoading = !e.Cancel;
		webView.Navigated += (sender, e) => ViewModel.IsLoading = false;
		webView.NavigationCanceled += (sender, e) => ViewModel.IsLoading = false;
	}
}
