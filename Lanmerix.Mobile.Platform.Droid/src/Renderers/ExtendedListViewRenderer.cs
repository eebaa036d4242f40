/*
 * Reports a vertical scroll offset for an ExtendedListView by estimating it from item heights. A
 * scroll listener records each item's pixel height the first time that item is the first visible
 * row. On each scroll it adds how far the first row is scrolled past the top to the recorded
 * heights of all rows above it. The total is converted from pixels to device-independent units and
 * passed to the element's OnScrolled with X fixed at 0. The height cache is cleared whenever the
 * list's ItemsSource changes.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.App;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.UI.Core.Controls;
using AListView = Android.Widget.ListView;

public class ExtendedListViewRenderer : ListViewRenderer
{
    public ExtendedListViewRenderer(Context context)
        : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.ListView> e)
    {
        base.OnElementChanged(e);

        if (e.NewElement != null && Control != null)
        {
            var view = e.NewElement as ExtendedListView;

            if (view != null)
            {
                // Only ExtendedListView elements get the listener, which takes the control's
                // scroll listener slot.
                Control.SetOnScrollListener(new ScrollListener(view));
            }
        }
    }

    class ScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
    {
        readonly ExtendedListView listView;
        /// <summary>
        /// Maps item position to pixel height; a recorded height is kept until ItemsSource changes,
        /// even if the row later resizes.
        /// </summary>
        readonly Dictionary<int, int> dictItemsPositions;

        public ScrollListener(ExtendedListView view)
        {
            listView = view;
            dictItemsPositions = new Dictionary<int, int>();

            listView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == ExtendedListView.ItemsSourceProperty.PropertyName)
                {
                    // A new ItemsSource makes recorded positions meaningless, so the cache starts
                    // over.
                    dictItemsPositions.Clear();
                }
            };
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            Android.Views.View firstChild = view.GetChildAt(0);

            if (firstChild != null)
            {
                // The first child's Y is zero or negative once it is partly scrolled off, so
                // negating it gives the hidden pixels.
                float position = -firstChild.GetY();
                if (!dictItemsPositions.ContainsKey(view.FirstVisiblePosition))
                    dictItemsPositions.Add(view.FirstVisiblePosition, firstChild.Height);

                // Rows never seen as the first row add nothing; with rows 0 and 1 recorded at 100
                // and 80 px and row 2 at Y -30, the offset is 30 + 100 + 80 = 210 px.
                for (int i = 0; i < view.FirstVisiblePosition; i++)
                {
                    if (dictItemsPositions.ContainsKey(i))
                    {
                        position = position + dictItemsPositions[i];
                    }
                }

                var context = Android.App.Application.Context;

                // Converted with the application context's density, e.g. 210 px at density 2
                // becomes 105.
                listView.OnScrolled(new ScrolledEventArgs(0, context.FromPixels((double)position)));
            }
        }

        /// <summary>
        /// Scroll state changes are ignored; the interface requires the method.
        /// </summary>
        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState)
        {

        }
    }
}
