/*
 * Fills the tab page's scroll view with the payments summary subview when it has no content yet,
 * and shows the view model's loader meanwhile. The view model comes from BindingContext, so it
 * must be set before the page appears.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;

public partial class PaymentsSummaryPageNew : LanmerixContentPage
{
    PaymentsSummaryViewModelNew ViewmodelInstance { get; set; }

    public PaymentsSummaryPageNew()
    {
        IsTabPage = true;
        InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        // The as-cast gives null for any other BindingContext type, and the ShowLoader assignments
        // below would then throw.
        ViewmodelInstance = BindingContext as PaymentsSummaryViewModelNew;

        // Content is assigned only below, so later appearances skip rebuilding and just hide the
        // loader.
        if (PayNScrollView.Content != null)
        {
            ViewmodelInstance.ShowLoader = false;
        }
        else
        {
            ViewmodelInstance.ShowLoader = true;

            // Use BeginInvokeOnMainThread to run UI code on UI thread
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    ViewmodelInstance.ShowLoader = true;

                    // Run heavy work in background thread
                    var result = await Task.Run(() =>
                    {
                        // The subview is built on a thread-pool thread; after the await, execution
                        // is back on the main thread where Content is assigned.
                        return new Account.SubPages.PaymentsSummaryNewSubView();
                    });

                    // Holds the loader visible for a further half second before the content is
                    // shown.
                    await Task.Delay(500);
                    // Do minimal UI work here
                    PayNScrollView.Content = result;

                    ViewmodelInstance.ShowLoader = false;
                }
                finally
                {
                    // Hides the loader even when building the subview throws.
                    ViewmodelInstance.ShowLoader = false;
                }
            });
        }
    }
}
