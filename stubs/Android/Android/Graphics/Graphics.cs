// Stand-in for Android.Graphics (Mono.Android): colours, geometry, paints, paths, typefaces, bitmaps
// (pixel memory a drawing library can draw into) and canvases. This phone has no screen: drawing on
// a canvas records nothing.
using System;
using System.Runtime.InteropServices;

namespace Android.Graphics;

public readonly struct Color(int argb)
{
	public static Color Transparent => new(0);
	public static Color White => new(unchecked((int)0xFFFFFFFF));
	public static Color Gray => new(unchecked((int)0xFF888888));
	public static Color Black => new(unchecked((int)0xFF000000));

	public Color(byte r, byte g, byte b, byte a) : this(a << 24 | r << 16 | g << 8 | b)
	{
	}

	public byte A => (byte)(argb >> 24);
	public byte R => (byte)(argb >> 16);
	public byte G => (byte)(argb >> 8);
	public byte B => (byte)argb;
	public int ToArgb() => argb;
	public static implicit operator int(Color color) => color.ToArgb();
}

[Flags]
public enum PaintFlags
{
	AntiAlias = 1,
	Dither = 4,
	UnderlineText = 8,
}

public class Paint : Java.Lang.Object
{
	public Paint()
	{
	}

	public Paint(PaintFlags flags) => Flags = flags;

	public PaintFlags Flags { get; set; }
	public bool AntiAlias { get => Flags.HasFlag(PaintFlags.AntiAlias); set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias; }
	public Color Color { get; set; }
	public float StrokeWidth { get; set; }
	public float TextSize { get; set; } = 12;
	public Style PaintStyle { get; private set; } = Style.Fill;
	public Xfermode? Xfermode { get; private set; }

	/// <summary>The distance between lines of text at this size (Android's default font: 1.17 em).</summary>
	public float FontSpacing => TextSize * 1.171875f;

	public void SetStyle(Style style) => PaintStyle = style;
	public Xfermode? SetXfermode(Xfermode? xfermode) => Xfermode = xfermode;

	public enum Style
	{
		Fill = 0,
		Stroke = 1,
		FillAndStroke = 2,
	}
}

public class Xfermode : Java.Lang.Object
{
}

public class PorterDuffXfermode(PorterDuff.Mode mode) : Xfermode
{
	public PorterDuff.Mode Mode { get; } = mode;
}

public static class PorterDuff
{
	public enum Mode
	{
		Clear = 0,
		DstOut = 11,
		Multiply = 13,
	}
}

public class Rect : Java.Lang.Object
{
	public int Left, Top, Right, Bottom;

	public Rect()
	{
	}

	public Rect(int left, int top, int right, int bottom) => Set(left, top, right, bottom);

	public void Set(int left, int top, int right, int bottom) => (Left, Top, Right, Bottom) = (left, top, right, bottom);
	public int Width() => Right - Left;
	public int Height() => Bottom - Top;
}

public class RectF(float left, float top, float right, float bottom) : Java.Lang.Object
{
	public float Left = left, Top = top, Right = right, Bottom = bottom;

	public void Inset(float dx, float dy) => (Left, Top, Right, Bottom) = (Left + dx, Top + dy, Right - dx, Bottom - dy);
}

public class Path : Java.Lang.Object
{
	public int Count { get; private set; }
	public void AddRoundRect(RectF rect, float[] radii, Direction dir) => Count++;
	public void AddCircle(float x, float y, float radius, Direction dir) => Count++;

	public enum Direction
	{
		Cw = 0,
		Ccw = 1,
	}
}

public enum TypefaceStyle
{
	Normal = 0,
	Bold = 1,
	Italic = 2,
	BoldItalic = 3,
}

public class Typeface : Java.Lang.Object
{
	Typeface(string? family, TypefaceStyle style) => (FamilyName, Style) = (family, style);

	public static Typeface Default { get; } = new("sans-serif", TypefaceStyle.Normal);

	public string? FamilyName { get; }
	public TypefaceStyle Style { get; }

	public static Typeface Create(string? familyName, TypefaceStyle style) => familyName == null || familyName == Default.FamilyName && style == TypefaceStyle.Normal ? Default : new(familyName, style);
}

/// <summary>A bitmap: its size, config and pixel memory (4 bytes a pixel for Argb8888, 1 for Alpha8).</summary>
public sealed class Bitmap : Java.Lang.Object
{
	IntPtr pixels;

	Bitmap(int width, int height, Config config)
	{
		(Width, Height, BitmapConfig) = (width, height, config);
		pixels = Marshal.AllocHGlobal(width * height * (config == Config.Alpha8 ? 1 : 4));
	}

	public static Bitmap CreateBitmap(int width, int height, Config config) =>
		width > 0 && height > 0 ? new(width, height, config) : throw new ArgumentException("width and height must be > 0");

	public int Width { get; }
	public int Height { get; }
	public Config BitmapConfig { get; }
	public bool IsRecycled => pixels == IntPtr.Zero;

	public IntPtr LockPixels() => pixels;
	public void UnlockPixels() { }

	public unsafe void EraseColor(int color)
	{
		var span = new Span<int>((void*)pixels, Width * Height * (BitmapConfig == Config.Alpha8 ? 1 : 4) / 4);
		span.Fill(BitmapConfig == Config.Alpha8 ? (int)((uint)color >> 24) * 0x01010101 : color);
	}

	public void Recycle()
	{
		if (pixels != IntPtr.Zero)
			Marshal.FreeHGlobal(pixels);
		pixels = IntPtr.Zero;
	}

	protected override void Dispose(bool disposing)
	{
		Recycle();
		base.Dispose(disposing);
	}

	public sealed class Config
	{
		public static readonly Config Alpha8 = new(), Argb8888 = new();
	}
}

public class Canvas : Java.Lang.Object
{
	readonly Bitmap? bitmap;
	int saves;

	public Canvas(Bitmap bitmap) => this.bitmap = bitmap;

	public int Width => bitmap?.Width ?? 0;
	public int Height => bitmap?.Height ?? 0;

	public void DrawBitmap(Bitmap bitmap, float left, float top, Paint? paint) { }
	public void DrawColor(Color color, PorterDuff.Mode mode) { }
	public void DrawPath(Path path, Paint paint) { }
	public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
	public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
	public bool ClipPath(Path path) => true;
	public int Save() => ++saves;
	public void Restore() => saves--;
}
