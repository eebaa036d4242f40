using System;
using System.Reflection;

namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    /// <summary>
    /// Extension methods for Object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Gets the correct type of the bounded iteam of Recycler View.
        /// </summary>
        /// <typeparam name="T">Type of Bounded Display Items.</typeparam>
        /// <param name="obj">Obj.</param>
        /// <returns>T.</returns>
        public static T? Cast<T>(this Java.Lang.Object obj) where T : class // java.lang.object casting issue in recycler view
        {
            // Reads a public Instance property by reflection, which wraps the managed item bound
            // to a RecyclerView row.
            var propInfo = obj.GetType().GetProperty("Instance");

            // Returns null when the property is missing or its value is not a T.
            if (propInfo != null)
                return propInfo.GetValue(obj, null) as T;

            return null;
        }
    }
}
