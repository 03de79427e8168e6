using System;
using System.Collections.Generic;
using System.Reflection;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Helpers of the map components.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// A new T that holds only the named properties of source, so an undo step can keep a
        /// state (such as a map's background) that is about to be replaced.
        /// </summary>
        public static T CopySelectedProperties<T>(T source, List<string> propertyNames) where T : new()
        {
            T copy = new T();
            foreach (string name in propertyNames)
            {
                PropertyInfo property = typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                property.SetValue(copy, property.GetValue(source, null), null);
            }
            return copy;
        }
    }
}
