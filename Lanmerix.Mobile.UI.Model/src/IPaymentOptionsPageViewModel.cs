/*
 * Page view-model contract that raises property-change notifications and exposes a read-only
 * PaymentOptionsViewModel.
 */
using System.ComponentModel;

namespace Lanmerix.Mobile.UI.Model;

public interface IPaymentOptionsPageViewModel : INotifyPropertyChanged
{
    public PaymentOptionsViewModel PaymentOptions { get; }
}
