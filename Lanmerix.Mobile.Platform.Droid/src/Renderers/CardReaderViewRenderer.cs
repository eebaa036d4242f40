/*
 * Launches a card-scanning activity whenever the shared card-reader view is shown, either on
 * attach or when IsVisible turns true, and reports the result back to the element. The scan is
 * started through the current activity, which must implement ICardIOResultActivity to start it and
 * to raise CardScanningComplete. The result handler checks the request code, unsubscribes, and
 * passes the element either a PaymentCardBuilder filled from the scanned card or null. The native
 * control is an empty view: the element's visibility, not anything drawn, drives scanning.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Views;
using Card.IO;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Controls;
using XColor = Microsoft.Maui.Graphics.Color;

public class CardReaderViewRenderer : ViewRenderer<CardReaderView, View>
{
    /// <summary>
    /// Tags each launch so the result handler can ignore results the same activity receives for
    /// other requests.
    /// </summary>
    readonly int ScanRequestCode = 13587;

    public CardReaderViewRenderer(Context context)
        : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<CardReaderView> e)
    {
        base.OnElementChanged(e);

        if (Control == null)
        {
            // A bare view from the current activity serves as the native control; it shows nothing
            // of the scanner itself.
            SetNativeControl(new View(Microsoft.Maui.ApplicationModel.Platform.CurrentActivity));
        }

        if (e.NewElement != null)
        {
            // An element that is already visible when attached starts scanning at once.
            if (e.NewElement.IsVisible)
            {
                LaunchActivity();
            }
        }
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);

        if (sender == Element)
        {
            // Only IsVisible changes on this renderer's own element matter, and only a change to
            // visible launches a scan; hiding the view does nothing to a scan already running.
            if (e.PropertyName == CardReaderView.IsVisibleProperty.PropertyName)
            {
                if (Element.IsVisible)
                {
                    LaunchActivity();
                }
            }
        }
    }

    void LaunchActivity()
    {
        // When the current activity does not implement ICardIOResultActivity, nothing is launched
        // and the element never receives a result.
        var cardIOResultActivity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity as ICardIOResultActivity;

        if (cardIOResultActivity != null)
        {
            var intent = new Intent(Microsoft.Maui.ApplicationModel.Platform.CurrentActivity, typeof(CardIOActivity));

            // The guide colour is converted from the MAUI colour to an Android ARGB int because
            // the extra is sent as a plain int.
            intent.PutExtra("io.card.payment.guideColor", Element.GuideColor.ToAndroid().ToArgb());
            intent.PutExtra("io.card.payment.hideLogo", true);
            intent.PutExtra("io.card.payment.suppressConfirmation", true);
            intent.PutExtra("io.card.payment.scanInstructions", Element.Instructions);
            intent.PutExtra("io.card.payment.suppressManual", true);

            // The handler is subscribed before the activity starts, and each launch adds one
            // subscription that a matching result removes.
            cardIOResultActivity.CardScanningComplete += Activity_CardScanningComplete;

            cardIOResultActivity.StartActivityForResult(intent, ScanRequestCode);
        }
    }

    void Activity_CardScanningComplete(object sender, AndroidCardIOResultEventArgs e)
    {
        // Results carrying another request code leave the subscription in place for the scan's own
        // result.
        if (e.RequestCode == ScanRequestCode)
        {
            var cardIOResultActivity = (sender as ICardIOResultActivity);

            cardIOResultActivity.CardScanningComplete -= Activity_CardScanningComplete;

            if ((e.Data != null) && (e.Data.HasExtra("io.card.payment.scanResult")))
            {
                // The 'as' cast turns a parcel that is not a CreditCard into null, which takes the
                // null-report branch.
                var scanResult = (e.Data.GetParcelableExtra("io.card.payment.scanResult") as CreditCard);

                if (scanResult != null)
                {
                    // An ExpiryMonth of 0 or less leaves Expiry at its default; any positive month
                    // builds an ExpiryDate from month and year.
                    Element?.CardReadingComplete(
                        new PaymentCardBuilder(null) 
                        { 
                           Number = scanResult.CardNumber, 
                           Name = scanResult.CardholderName,
                           Expiry = (scanResult.ExpiryMonth > 0) ? new ExpiryDate(scanResult.ExpiryMonth, scanResult.ExpiryYear) : default(ExpiryDate)
                        });
                }
                else
                {
                    // Null tells the element that no card was read.
                    Element?.CardReadingComplete(null);
                }
            }
            else
            {
                // No data or no scan-result extra is reported as null, the same as an unreadable
                // result.
                Element?.CardReadingComplete(null);
            }
        }
    }
}
