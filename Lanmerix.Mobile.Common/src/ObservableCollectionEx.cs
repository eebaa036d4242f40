/*
 * Observable collection that adds or replaces many items with a single Reset notification instead
 * of one event per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Lanmerix.Mobile.Common
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items) : base(items)
        {
        }

        /// <summary>
        /// Items go into the inner list directly, which skips per-item events; the Reset is raised
        /// even when items is empty.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Items"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// The clear raises no event, so observers see only the one Reset from AddRange.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> items)
        {
            Items.Clear();
            AddRange(items);
        }
    }
}
