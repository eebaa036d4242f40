using Android.Content;
using Android.Views;
using Android.Widget;
using Microsoft.Maui.Handlers;
using Lanmerix.Mobile.UI.Core.Controls;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Handlers
{
    /// <summary>
    /// Shows an InlinePicker as a Spinner. Only ItemTitles is mapped, and the command mapper is
    /// null.
    /// </summary>
    public class PickerHandler : ViewHandler<InlinePicker, Spinner>
    {
        private static readonly Microsoft.Maui.IPropertyMapper<InlinePicker, PickerHandler> _propertyMapper = new Microsoft.Maui.PropertyMapper<InlinePicker, PickerHandler>
        {
            [nameof(InlinePicker.ItemTitles)] = MapItemTitles
        };

        public PickerHandler() : base(_propertyMapper, null)
        {
        }
#if !ANDROID
        // The context MAUI's Android handlers have (net10.0 MAUI's handlers have none).
        Context Context => Android.App.Application.Context;
#endif

        protected override Spinner CreatePlatformView()
        {
            // Dialog mode shows the choices in a popup dialog instead of a dropdown.
            return new Spinner(Context, SpinnerMode.Dialog);
        }

        protected override void ConnectHandler(Spinner platformView)
        {
            base.ConnectHandler(platformView);

            if (platformView != null)
            {
                UpdateControl(platformView, this.VirtualView);
                platformView.ItemSelected += ItemSelected;
            }
        }

        protected override void DisconnectHandler(Spinner platformView)
        {
            base.DisconnectHandler(platformView);

            if (platformView != null)
                platformView.ItemSelected -= ItemSelected;
        }

        private void ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Position maps directly to ItemAt. PlatformSizeChanged makes layout measure the newly
            // shown title again.
            VirtualView.SelectedItem = VirtualView.ItemAt(e.Position);
            ((Microsoft.Maui.Controls.IVisualElementController)VirtualView).PlatformSizeChanged();
        }

        private static void MapItemTitles(PickerHandler spinner, InlinePicker picker)
        {
            UpdateControl(spinner.PlatformView, picker);
        }

        /// <summary>
        /// Builds a new adapter each time the titles change, then restores the selection without
        /// animation. -1 leaves the Spinner at its default item.
        /// </summary>
        private static void UpdateControl(Spinner spinner, InlinePicker picker)
        {
            spinner.Adapter = new PickerAdapter(spinner.Context, Android.Resource.Layout.SimpleDropDownItem1Line, picker.ItemTitles);

            // Set Selected Item
            if (picker.SelectedItemIndex != -1)
                spinner.SetSelection(picker.SelectedItemIndex, false);
        }
    }

    public class PickerAdapter : ArrayAdapter<string>
    {
        public PickerAdapter(Context context, int textViewResourceId, string[] objects) : base(context, textViewResourceId, objects)
        {
        }

        /// <summary>
        /// Dialog rows reuse the GetView layout. Each row gets a one-based content description, so
        /// position 0 becomes "Item1".
        /// </summary>
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            var item = base.GetView(position, convertView, parent);
            item.ContentDescription = $"Item{position + 1}";
            return item;
        }
    }
}
