/*
 * Two-way choice between paying now and paying later; PayNow is the default.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum PaymentJourney
{
    PayNow,
    PayLater
}
