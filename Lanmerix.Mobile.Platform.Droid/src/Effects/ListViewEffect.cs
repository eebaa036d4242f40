/*
 * Turns off row selection for a list view whose AllowSelection value is false: each tapped row is
 * deselected at once, the native selector is made transparent and the cache colour hint is
 * cleared. Lists that allow selection are left unchanged.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;

namespace Lanmerix.Mobile.Platform.Droid.Effects
{
    public class ListViewEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (!Lanmerix.Mobile.UI.Core.Effects.ListViewEffect.GetAllowSelection(Element as Microsoft.Maui.Controls.ListView))
            {
                (Element as Microsoft.Maui.Controls.ListView).ItemTapped += ListViewItemTapped;

                var listView = Control as global::Android.Widget.ListView;

                //remove selector - android specific functionality
                listView.SetSelector(global::Android.Resource.Color.Transparent);

                //remove green backgroud
                listView.CacheColorHint = Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid();
            }
        }

        /// <summary>
        /// Removing a handler that was never added has no effect, so this is harmless when
        /// OnAttached skipped the subscription.
        /// </summary>
        protected override void OnDetached()
        {
            (Element as Microsoft.Maui.Controls.ListView).ItemTapped -= ListViewItemTapped;
        }

        void ListViewItemTapped(object sender, Microsoft.Maui.Controls.ItemTappedEventArgs e)
        {
            // A tap with no item is ignored; otherwise SelectedItem is reset to null right after
            // the tap, so no row stays selected.
            if (e.Item == null) return;
            (sender as Microsoft.Maui.Controls.ListView).SelectedItem = null; //de-select
        }
    }
}
