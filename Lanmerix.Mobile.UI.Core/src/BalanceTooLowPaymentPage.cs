/*
 * Defines a page, based on LanmerixContentPage, whose constructor only calls InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class BalanceTooLowPaymentPage : LanmerixContentPage
{
    public BalanceTooLowPaymentPage()
    {
        InitializeComponent();
    }
}
