using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

/// <summary>
/// Runs the card issuer's device check: loads the view model's form, and once it has loaded hands
/// the device data the web view gathers to the completion command; a failed load goes to the error
/// command, and a check that has not finished in time to the timeout command. Only the first of
/// these runs.
/// </summary>
public partial class PaymentDeviceDataPage : LanmerixContentPage
{
    private const int MethodCheckTimeoutSeconds = 10;
    private int finished;

    private PaymentDeviceDataViewModel ViewModel => BindingContext as PaymentDeviceDataViewModel;

    public PaymentDeviceDataPage()
    {
        InitializeComponent();
        webView.Navigated += async (_, e) =>
        {
            if (e.Result != WebNavigationResult.Success)
                Finish(webView.ErrorOccurredCommand, null);
            else
                Finish(webView.MethodCheckCompletionCommand, await webView.GatherDeviceData());
        };
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel == null)
            return;

        ViewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(PaymentDeviceDataViewModel.WebViewSource))
                LoadForm();
        };
        LoadForm();
    }

    private void LoadForm()
    {
        if (ViewModel.WebViewSource == null)
            return;

        webView.Source = new HtmlWebViewSource { Html = ViewModel.WebViewSource };
        Task.Delay(TimeSpan.FromSeconds(MethodCheckTimeoutSeconds))
            .ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() => Finish(webView.MethodCheckTimeoutCommand, null)))
            .LogIfFaulted();
    }

    private void Finish(System.Windows.Input.ICommand command, object parameter)
    {
        if (Interlocked.Exchange(ref finished, 1) == 0)
            command?.Execute(parameter);
    }
}
