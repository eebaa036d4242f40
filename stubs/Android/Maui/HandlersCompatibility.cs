// Stand-in for the renderer base classes in Microsoft.Maui.Controls.Handlers.Compatibility (android
// build of Microsoft.Maui.Controls): an Android view that renders one element, given to it as a
// handler (SetVirtualView); it reports the element change, then each of the element's property changes.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using AView = global::Android.Views.View;
using IVisualElementRenderer = Microsoft.Maui.Controls.Compatibility.Platform.Android.IVisualElementRenderer;

namespace Microsoft.Maui.Controls.Handlers.Compatibility
{
	/// <summary>The handler side of a renderer: the element it renders and its MAUI context.</summary>
	internal interface IRenderer : IViewHandler, IVisualElementRenderer
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new();

		IMauiContext? Context { get; set; }

		void SetElement(VisualElement element);

		internal static IVisualElementRenderer? Of(VisualElement element) => renderers.TryGetValue(element, out var r) ? r : null;

		internal static void Track(VisualElement? oldElement, VisualElement? newElement, IVisualElementRenderer renderer)
		{
			if (oldElement != null)
				renderers.Remove(oldElement);
			if (newElement != null)
				renderers.AddOrUpdate(newElement, renderer);
		}

		object IElementHandler.PlatformView => View;
		IElement? IElementHandler.VirtualView => Element;
		IView? IViewHandler.VirtualView => Element;
		IMauiContext? IElementHandler.MauiContext => Context;
		bool IViewHandler.HasContainer { get => false; set { } }
		object? IViewHandler.ContainerView => null;
		void IElementHandler.SetMauiContext(IMauiContext mauiContext) => Context = mauiContext;
		void IElementHandler.SetVirtualView(IElement view) => SetElement((VisualElement)view);
		/// <summary>
		/// An empty body in this stub, where MAUI's renderer runs its property mapper for the named
		/// property.
		/// </summary>
		void IElementHandler.UpdateValue(string property) { }
		void IElementHandler.Invoke(string command, object? args) { }
		void IElementHandler.DisconnectHandler() => View.Dispose();
		/// <summary>
		/// This stub gives the view's current size without measuring it, unlike MAUI's renderer,
		/// which measures the view against the constraints.
		/// </summary>
		Size IViewHandler.GetDesiredSize(double widthConstraint, double heightConstraint) => new(View.Width, View.Height);
		void IViewHandler.PlatformArrange(Rect frame) => View.Layout((int)frame.X, (int)frame.Y, (int)frame.Right, (int)frame.Bottom);
	}

	public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer(Context context) : base(context)
		{
		}

		public TElement? Element { get; private set; }
		public bool AutoPackage { get; set; } = true;
		public IMauiContext? MauiContext => ((IRenderer)this).Context;
		IMauiContext? IRenderer.Context { get; set; }
		VisualElement? IVisualElementRenderer.Element => Element;
		AView IVisualElementRenderer.View => this;

		public event EventHandler<VisualElementChangedEventArgs>? ElementChanged;

		public void SetElement(TElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			IRenderer.Track(old, element, this);
			if (element.AutomationId != null)
				SetAutomationId(element.AutomationId);
			OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
			element.PropertyChanged += OnElementPropertyChanged;
		}

		void IRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));

		protected virtual void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.AutomationIdProperty.PropertyName)
				SetAutomationId(Element!.AutomationId);
		}

		/// <summary>The automation id becomes the view's content description, as the platform does.</summary>
		protected virtual void SetAutomationId(string id) => ContentDescription = id;

		protected override void Dispose(bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnElementPropertyChanged;
				IRenderer.Track(Element, null, this);
			}
			base.Dispose(disposing);
		}
	}

	public abstract class ViewRenderer<TElement, TPlatformView> : VisualElementRenderer<TElement>
		where TElement : View where TPlatformView : AView
	{
		protected ViewRenderer(Context context) : base(context)
		{
		}

		public TPlatformView? Control { get; private set; }

		protected virtual TPlatformView CreateNativeControl() => default!;

		protected void SetNativeControl(TPlatformView control)
		{
			if (Control != null)
				RemoveView(Control);
			Control = control;
			AddView(control);
		}
	}

	/// <summary>A frame as an Android card view (the renderer is the card itself, its Control).</summary>
	public class FrameRenderer : AndroidX.CardView.Widget.CardView, IRenderer
	{
		public FrameRenderer(Context context) : base(context)
		{
		}

		public Frame? Element { get; private set; }
		protected AndroidX.CardView.Widget.CardView Control => this;
		IMauiContext? IRenderer.Context { get; set; }
		VisualElement? IVisualElementRenderer.Element => Element;
		AView IVisualElementRenderer.View => this;

		void IRenderer.SetElement(VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (Frame)element;
			IRenderer.Track(old, element, this);
			OnElementChanged(new ElementChangedEventArgs<Frame>(old, Element));
			Element.PropertyChanged += OnElementPropertyChanged;
		}

		/// <summary>
		/// Only the corner radius, scaled by screen density, is applied in this stub; MAUI's
		/// FrameRenderer also applies the frame's background, border colour, shadow and content.
		/// </summary>
		protected virtual void OnElementChanged(ElementChangedEventArgs<Frame> e)
		{
			if (e.NewElement != null)
				Radius = e.NewElement.CornerRadius * Context.Resources.DisplayMetrics.Density;
		}

		protected virtual void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Frame.CornerRadiusProperty.PropertyName)
				Radius = Element!.CornerRadius * Context.Resources.DisplayMetrics.Density;
		}
	}

	/// <summary>A list view as an Android list.</summary>
	public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
	{
		public ListViewRenderer(Context context) : base(context)
		{
		}

		protected override global::Android.Widget.ListView CreateNativeControl() => new(Context);

		/// <summary>
		/// This stub only makes the Android list; MAUI's renderer also gives it an adapter over the
		/// element's items, so this list shows no rows.
		/// </summary>
		protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
		{
			if (Control == null)
				SetNativeControl(CreateNativeControl());
			base.OnElementChanged(e);
		}
	}
}
