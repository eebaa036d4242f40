/*
 * Draws a RoundedContentView offscreen into a full-size ARGB bitmap, masks away the area outside
 * the rounded shape, strokes a border, and copies the result to the real canvas. The mask is a
 * cached Alpha8 bitmap that is opaque except inside the rounded rectangle, where it has been
 * cleared. Both bitmaps are released on size changes and rebuilt lazily in Draw. Changes to
 * radius, colour or width invalidate the view. Radii and border width are converted from dips to
 * pixels before use.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.UI.Core.Controls;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;
using Paint = Android.Graphics.Paint;
using Path = Android.Graphics.Path;
using RectF = Android.Graphics.RectF;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    /// <summary>
    /// The renderer clips any content if the background is transparent.
    /// Refer to https://stackoverflow.com/questions/55896366/how-to-create-rounded-corners-layout-with-material-rippleforeground?noredirect=1
    /// </summary>
    public class RoundedContentViewRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.VisualElementRenderer<RoundedContentView>
    {
        /// <summary>
        /// The transfer mode set in the constructor decides how the mask removes content from the
        /// container bitmap.
        /// </summary>
        private readonly Paint maskPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither);
        private readonly Paint canvasPaint = new Paint(PaintFlags.AntiAlias);
        private Bitmap maskBitmap;
        private Bitmap containerBitmap;

        public RoundedContentViewRenderer(Context context) : base(context)
        {
            // Compares the major number of the OS version string, not the API level. For example,
            // "13" picks DstOut and "12.1" picks Clear. A null version string converts to 0 and
            // also takes the Clear branch.
            if (Convert.ToInt32(DeviceInfo.VersionString?.Split('.')?[0]) > 12)
            {
                // With DstOut, container pixels are kept only where the mask is transparent, that
                // is inside the rounded rectangle.
                maskPaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.DstOut));
            }
            else
            {
                maskPaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Clear));
            }
            // Clearing the will-not-draw flag makes the framework call the Draw override for this
            // view group instead of only dispatching to its children.
            SetWillNotDraw(false);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(RoundedContentView.BorderRadius) ||
                e.PropertyName == nameof(RoundedContentView.BorderColor) ||
                e.PropertyName == nameof(RoundedContentView.BorderWidth))
            {
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each bitmap is recycled to free its native pixel memory before its managed
                // wrapper is disposed.
                maskBitmap?.Recycle();
                maskBitmap?.Dispose();
                maskBitmap = null;
                containerBitmap?.Recycle();
                containerBitmap?.Dispose();
                containerBitmap = null;
                maskPaint?.Dispose();
                canvasPaint?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the current target before storing the new bitmap. Passing null just releases
        /// the current one, which is how OnSizeChanged forces both bitmaps to be rebuilt at the new
        /// size.
        /// </summary>
        private void SetBitmap(Bitmap bitmap, ref Bitmap target)
        {
            if (target != null)
            {
                target.Dispose();
                target = null;
            }
            if (bitmap != null)
            {
                target = bitmap;
            }
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            SetBitmap(null, ref maskBitmap);
            SetBitmap(null, ref containerBitmap);
            base.OnSizeChanged(w, h, oldw, oldh);
        }

        public override void Draw(Canvas canvas)
        {
            // Creating a bitmap with a zero dimension throws, so nothing is drawn until layout
            // gives the view a size.
            if (Width < 1 || Height < 1)
                return;

            if (containerBitmap == null)
                SetBitmap(Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888), ref containerBitmap);

            // Erasing happens only when the element asks for it; otherwise the previous frame's
            // pixels stay under the new drawing.
            if (containerBitmap != null && ClearOnRedraw)
            {
                containerBitmap.EraseColor(Color.Transparent);
            }

            var containerCanvas = new Canvas(containerBitmap);
            
            // The base renderer draws the background and children into the offscreen bitmap
            // instead of onto the screen canvas.
            base.Draw(containerCanvas);

            // The mask is built once per size. The white fill marks everything to remove, and the
            // Clear paint then erases the rounded rectangle so that only the corners stay opaque.
            if (maskBitmap == null)
            {
                SetBitmap(Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Alpha8), ref maskBitmap);
                var maskCanvas = new Canvas(maskBitmap);

                var paint = new Paint(PaintFlags.AntiAlias)
                {
                    Color = Android.Graphics.Color.White,
                };
                maskCanvas.DrawRect(0, 0, maskCanvas.Width, maskCanvas.Height, paint);

                paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Clear));
                
                // With equal corners one round rect is enough, and BottomLeft stands for all four
                // radii.
                if (CornerRadius.CornersAreEqual)
                {
                    var rect = new RectF(0, 0, maskCanvas.Width, maskCanvas.Height);
                    maskCanvas.DrawRoundRect(rect, CornerRadius.BottomLeft, CornerRadius.BottomLeft, paint);
                }
                else
                {
                    DrawRoundRect(maskCanvas, paint, CornerRadius);
                }
            }

            containerCanvas.DrawBitmap(maskBitmap, 0, 0, maskPaint);
            // The border is stroked after masking, so it is not cut by the mask.
            DrawBorder(containerCanvas);
            
            canvas.DrawBitmap(containerBitmap, 0, 0, canvasPaint);
            containerCanvas?.Dispose();
            containerCanvas = null;
        }

        /// <summary>
        /// Builds per-corner rounding from four overlapping round rects, each using its own
        /// corner's radius. Each rect is shrunk on the far sides by the neighbouring corners'
        /// radii. For example, on a 100x50 canvas with TopRight 10 and BottomLeft 5, the top-left
        /// rect spans 0,0 to 90,45.
        /// </summary>
        private void DrawRoundRect(Canvas canvas, Paint paint, CornerRadii radii)
        {
            RectF topLeftRect = new RectF(0, 0, canvas.Width - radii.TopRight, canvas.Height - radii.BottomLeft );
            RectF topRightRect = new RectF(radii.TopLeft, 0, canvas.Width, canvas.Height - radii.BottomRight  );
            RectF bottomRightRect = new RectF(radii.BottomLeft, radii.TopRight, canvas.Width, canvas.Height);
            RectF bottomLeftRect = new RectF(0, radii.TopLeft, canvas.Width - radii.BottomRight, canvas.Height);
            
            canvas.DrawRoundRect(topLeftRect, radii.TopLeft, radii.TopLeft, paint);
            canvas.DrawRoundRect(topRightRect, radii.TopRight, radii.TopRight, paint);
            canvas.DrawRoundRect(bottomRightRect, radii.BottomRight, radii.BottomRight, paint);
            canvas.DrawRoundRect(bottomLeftRect, radii.BottomLeft, radii.BottomLeft, paint);
        }

        /// <summary>
        /// A stroke is centred on its path, so the rect is inset by half the width to keep the
        /// border inside the bitmap. For example, a 2 px border is drawn on a rect inset by 1 px. A
        /// width of 0 gives Android's one-pixel hairline.
        /// </summary>
        private void DrawBorder(Canvas canvas)
        {
            using (var strokePaint = new Paint
            {
                AntiAlias = true
            })
            {
                strokePaint.SetStyle(Paint.Style.Stroke);
                float strokeThickness = BorderWidth;
                float halfStrokeThickness = strokeThickness / 2;
                var rect = new RectF(0, 0, canvas.Width, canvas.Height);
                rect.Inset(halfStrokeThickness, halfStrokeThickness);
                var path = new Path();
                path.AddRoundRect(rect, GetRadiiArray(CornerRadius), Path.Direction.Cw);

                strokePaint.StrokeWidth = strokeThickness;
                strokePaint.Color = Element.BorderColor.ToAndroid();

                canvas.DrawPath(path, strokePaint);
            }
        }
        
        /// <summary>
        /// Without an element, radii and width fall back to zero and ClearOnRedraw falls back to
        /// false.
        /// </summary>
        private CornerRadii CornerRadius => Element != null ? Translate(Element.BorderRadius) : new CornerRadii(0);
        private float BorderWidth => Element != null ? Translate(Element.BorderWidth) : 0;
        private bool ClearOnRedraw => Element != null && Element.ClearOnRedraw;

        /// <summary>
        /// Converts dips to pixels using the display density; for example, 8 dip at density 2.0
        /// gives 16 px.
        /// </summary>
        private float Translate(double value) => TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)value,
            Context.Resources.DisplayMetrics);

        private CornerRadii Translate(CornerRadii radii) => 
            new CornerRadii(
                Translate((double)radii.TopLeft), 
                Translate((double)radii.TopRight), 
                Translate((double)radii.BottomLeft),
                Translate((double)radii.BottomRight)
            );
        /// <summary>
        /// Path.AddRoundRect takes an x,y radius pair per corner, starting at top-left and going
        /// clockwise, so each radius appears twice.
        /// </summary>
        private float[] GetRadiiArray(CornerRadii radii) => new float[] { radii.TopLeft, radii.TopLeft, radii.TopRight, radii.TopRight, radii.BottomRight, radii.BottomRight, radii.BottomLeft, radii.BottomLeft };
    }
}
