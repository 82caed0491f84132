// Stand-in for the DevExpress collection extensions the code calls: ForEach over any sequence
// (DevExpress.Mvvm.Native) and TryGetValue by index on a list (DevExpress.Data.Extensions).
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}

namespace DevExpress.Data.Extensions
{
    public static class ListExtensions
    {
        /// <summary>Gives the item at index when the index is inside the list; otherwise the default value and false.</summary>
        public static bool TryGetValue<T>(this IList<T> list, int index, out T value)
        {
            if (list != null && index >= 0 && index < list.Count)
            {
                value = list[index];
                return true;
            }
            value = default;
            return false;
        }
    }
}
