/*
 * A MAUI view that holds a list of items, a current selection and an optional converter that turns
 * items into display titles. Changing ItemsSource reconciles the selection: a DefaultItem fills an
 * empty selection, and otherwise a selection missing from the new list is replaced by its first
 * item. SelectedItemTitle and ItemTitles are computed, so their change notifications are raised by
 * hand whenever SelectedItem, ItemsSource or Converter changes. Index-based members enumerate
 * ItemsSource on each call.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class InlinePicker : View, IPickerView
    {
        /// <summary>
        /// Reconciles the selection after a new list arrives. With no default, list [A, B] and
        /// selection C, the selection becomes A; an empty list gives null. When ItemsSource is null
        /// the comparison is null rather than false, so the selection is kept.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(InlinePicker), Enumerable.Empty<object>(), BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
            var picker = (InlinePicker)bindable;
            if (picker.DefaultItem != null)
            {
                // default selection exists, set SelectedItem only if not already set from outside
                if (picker.SelectedItem == null)
                {
                    picker.SelectedItem = picker.DefaultItem;
                }
            }
            else
            {
                // try to maintain selected item
                if (picker.ItemsSource?.Cast<object>().Contains(picker.SelectedItem) == false)
                {
                    picker.SelectedItem = picker.ItemsSource?.Cast<object>().FirstOrDefault();
				}
            }
        });

        public static readonly BindableProperty DefaultItemProperty = BindableProperty.Create(nameof(DefaultItem), typeof(Object), typeof(InlinePicker), null, BindingMode.OneWay);

        /// <summary>
        /// Covers changes made through SetValue or a binding, which bypass the CLR setter.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(InlinePicker), null, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => {
            ((InlinePicker)bindable).OnPropertyChanged(nameof(SelectedItemTitle));
        });

        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(InlinePicker), null, BindingMode.OneWay);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object DefaultItem
        {
            get => GetValue(DefaultItemProperty);
            set => SetValue(DefaultItemProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set
            {
                SetValue(SelectedItemProperty, value);
                // SelectedItemTitle is computed, so its change is raised here. Values set through
                // SetValue or a binding skip this setter and are raised by the property-changed callback.
                OnPropertyChanged(nameof(SelectedItemTitle));
            }
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        public string SelectedItemTitle
        {
            // Returns an empty string when nothing is selected instead of asking the converter.
            get => SelectedItem != null ? TitleForItem(SelectedItem) : string.Empty;
        }

        public string TitleForItem(int index)
        {
            // ItemCount enumerates the whole source, so this check costs a full pass.
            if (index < 0 || index >= ItemCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            return TitleForItem(ItemsSource.Cast<object>().ElementAt(index));
        }

        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // The base call runs first, so listeners see the original change before the derived
            // ItemTitles notification.
            if (propertyName == nameof(ItemsSource) || propertyName == nameof(Converter))
            {
                OnPropertyChanged(nameof(ItemTitles));
            }
        }

        public string[] ItemTitles
        {
            get => ItemsSource.Cast<object>().Select(x => TitleForItem(x)).ToArray();
        }

        public object? ItemAt(int position)
        {
            return ItemsSource.Cast<object>().ElementAt(position);
        }

        public int SelectedItemIndex
        {
            get
            {
                // Position is found by Equals on each item in order. For [A, B, C] with B selected
                // the result is 1; it is -1 when nothing is selected or the item is absent.
                if (SelectedItem == null)
                {
                    return -1;
                }

                var i = 0;
                foreach (var item in ItemsSource)
                {
                    if (item.Equals(SelectedItem))
                    {
                        return i;
                    }
                    i++;
                }
                return -1;
            }
        }

        private string TitleForItem(object? item)
        {
            if (Converter != null)
            {
                // Convert receives null for the target type, parameter and culture, and its result
                // is cast to string.
                return (string)Converter.Convert(item, null, null, null);
            }
            return item.ToString();
        }

        public void SetSelectedIndex(int index)
        {
            if (index < 0 || index >= ItemCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Going through the SelectedItem setter also raises the SelectedItemTitle
            // notification.
            SelectedItem = ItemAt(index);
        }

        public int ItemCount
        {
            // Returns 0 for a null source; otherwise it counts by enumerating every item.
            get => ItemsSource?.Cast<object>().Count() ?? 0;
        }
    }
}
