using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Property change notification for every view model. A property registered with
    /// ForwardChangeEvent also raises its dependent properties whenever it is raised.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, List<string>> forwards = new Dictionary<string, List<string>>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises the property; false when the value did not change.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Stores the value and raises each of the given names (and only those).
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, params string[] propertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyNames);
            return true;
        }

        protected bool SetEnumProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(ref storage, value, propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            Raise(propertyName, new HashSet<string>());
        }

        protected void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var name in propertyNames)
            {
                OnPropertyChanged(name);
            }
        }

        /// <summary>
        /// A null name tells bindings that every property changed.
        /// </summary>
        protected void AllPropertiesChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }

        /// <summary>
        /// From now on, raising sourceProperty also raises each dependent property (and theirs in
        /// turn).
        /// </summary>
        public void ForwardChangeEvent(string sourceProperty, params string[] dependentProperties)
        {
            if (!forwards.TryGetValue(sourceProperty, out var list))
            {
                forwards[sourceProperty] = list = new List<string>();
            }

            list.AddRange(dependentProperties.Except(list));
        }

        private void Raise(string propertyName, HashSet<string> raised)
        {
            // Each name is raised once per change, so forwarding cycles end.
            if (propertyName != null && !raised.Add(propertyName))
            {
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            if (propertyName != null && forwards.TryGetValue(propertyName, out var dependents))
            {
                foreach (var dependent in dependents.ToArray())
                {
                    Raise(dependent, raised);
                }
            }
        }
    }

    public static class ViewModelBaseExtensions
    {
        /// <summary>
        /// ForwardChangeEvent with property expressions, e.g. vm.ForwardChangeEvent(x => x.A, x => x.B).
        /// </summary>
        public static void ForwardChangeEvent<T>(this T viewModel, Expression<Func<T, object>> source, params Expression<Func<T, object>>[] targets)
            where T : ViewModelBase
        {
            viewModel.ForwardChangeEvent(NameOf(source), targets.Select(NameOf).ToArray());
        }

        private static string NameOf<T>(Expression<Func<T, object>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
