/*
 * Renders one filled vector path, read from a JSON resource embedded in this assembly, onto a Skia
 * canvas. Each Source change runs ParseDataSource, which stores the path string, color and
 * rectangle in the data field. DrawSvg, exposed through the Draw override, reads that field, so a
 * load must have succeeded before drawing or DrawSvg throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using Newtonsoft.Json;

using Lanmerix.Mobile.Common;

using SkiaSharp;



namespace Lanmerix.Mobile.UI.Core.Controls;

public class SvgView : VectorView
    {
        private SvgData data;

        private void ParseDataSource()
        {
            // Cleared first so that a blank Source or a failed load drops the previous image.
            data = null;

            if (string.IsNullOrWhiteSpace(this.Source))
            {
                return;
            }

            try
            {
                // Source must be the embedded resource's name after the fixed prefix. A missing
                // resource gives a null stream, the StreamReader constructor then throws, and the
                // empty catch leaves data null.
                using (Stream s = this.GetType().GetTypeInfo().Assembly.GetManifestResourceStream($"Lanmerix.Mobile.UI.Core.Resources.{this.Source}"))
                using (StreamReader reader = new StreamReader(s))
                {
                    string jsonString = reader.ReadToEnd();
                    this.data = JsonConvert.DeserializeObject<SvgData>(jsonString);
                }
            }
            catch (Exception)
            {
            }
        }
        #region Source
        public static readonly BindableProperty SourceProperty =
                BindableProperty.Create(
                    nameof(Source),
                    typeof(string),
                    typeof(SvgView),
                    null,
                    propertyChanged: OnSourceChanged);

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
        private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SvgView)?.OnSourceChanged((string)oldValue, (string)newValue);
        }
        private void OnSourceChanged(string oldValue, string newValue)
        {
          ParseDataSource();
        }

        #endregion

        public override Action<SKCanvas, int, int> Draw =>     DrawSvg;

        private void DrawSvg(SKCanvas canvas, int canvasWidth, int canvasHeight)
        {
            if (this.data == null)
            {
                throw new InvalidOperationException("SVG Data not set.");
            }
            canvas.DrawPaint(new SKPaint()
            {
                Color = this.BackgroundColor.ToSKColor(),
                Style = SKPaintStyle.Fill
            });

            var path = SKPath.ParseSvgPathData(this.data.Path);
            // The rectangle offset is applied before scaling, so it is scaled too.
            var transform = SKMatrix.CreateTranslation(data.PathRectangle.X, data.PathRectangle.Y);

            path.Transform(ref transform);

            float svgViewScaleX = canvas.LocalClipBounds.Width / this.data.PathRectangle.Width;
            float svgViewScaleY = canvas.LocalClipBounds.Height / this.data.PathRectangle.Height;

            // The larger ratio makes the path cover the canvas in both directions, cropping any
            // overflow. For example, a 100x200 clip and a 50x50 rectangle give ratios 2 and 4, so
            // the scale is 4.
            float scale = Math.Max(svgViewScaleX, svgViewScaleY);

            var scaleMatrix = SKMatrix.CreateScale(scale, scale);
            path.Transform(ref scaleMatrix);

            // This centers the path horizontally only. In that example the 200-wide scaled path is
            // shifted by (100 - 200) / 2 = -50.
            var xTransform = SKMatrix.CreateTranslation((canvas.LocalClipBounds.Width - path.Bounds.Width) / 2, 0);
            path.Transform(ref xTransform);

            canvas.DrawPath(path, new SKPaint() { Color = this.data.PathSKColor, Style = SKPaintStyle.Fill });
        }

        private class SvgData
        {
            public SvgRectangle PathRectangle { get; set; }
            public string PathColour { get; set; }
            public string Path { get; set; }

            /// <summary>
            /// Derived from PathColour on each read and skipped by JSON deserialization.
            /// </summary>
            [JsonIgnore]
            public SKColor PathSKColor => Microsoft.Maui.Graphics.Color.FromArgb(this.PathColour).ToSKColor();
        }
        private class SvgRectangle
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Width { get; set; }
            public float Height { get; set; }
        }
    }
