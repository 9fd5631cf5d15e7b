/*
 * Eager ForEach for sequences. It runs action on every item at once and returns the same sequence.
 * For null it returns an empty sequence without calling action. If the source is a lazy query,
 * enumerating the result runs that query again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class LinqExtensions {
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> enumerable, Action<T> action) {
            if (enumerable==null) {
                return Enumerable.Empty<T>();
            }

            foreach (var item in enumerable) {
                action(item);
            }

            return enumerable;
        }
    }
}
