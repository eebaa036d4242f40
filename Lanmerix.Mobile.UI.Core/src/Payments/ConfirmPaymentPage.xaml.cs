/*
 * Hides the page's back button once the bound view model reports that payment processing has
 * started, by listening to that view model's property changes.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class ConfirmPaymentPage : LanmerixContentPage
{
	public ConfirmPaymentPage()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		// The cast throws unless the binding context is a ConfirmPaymentViewModel.
		var vm = (ConfirmPaymentViewModel)BindingContext;

		vm.PropertyChanged += (sender, e) =>
		{
			if (e.PropertyName == nameof(vm.PaymentProcessing) && vm.PaymentProcessing is true)
			{
				HasBackButton = false;
			}
		};
	}
}
