/*
 * Compares objects by a key that a caller-supplied function takes from each one, so the key's own
 * Equals and GetHashCode decide. Both methods call into the key, so the extractor must not return
 * null.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Garsator.ThemeDesigner {
    public class KeyEqualityComparer<T>: IEqualityComparer<T> {
        readonly Func<T, object> keyExtractor;

        public KeyEqualityComparer(Func<T, object> keyExtractor) {
            this.keyExtractor = keyExtractor;
        }

        public bool Equals(T x, T y) => keyExtractor.Invoke(x).Equals(keyExtractor.Invoke(y));

        public int GetHashCode(T obj) => keyExtractor.Invoke(obj).GetHashCode();
    }
}
