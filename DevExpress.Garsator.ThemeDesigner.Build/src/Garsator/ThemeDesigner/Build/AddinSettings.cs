/*
 * Holds the settings read from the add-in's JSON, plus a dictionary lookup that returns a given
 * default instead of throwing when the key is missing.
 */
using System.Collections;
using System.Collections.Generic;

namespace  DevExpress.Garsator.ThemeDesigner.Build {
    public class AddinSettings {
        public bool GenerateGuids { get; set; }
    }
    public static class Extensions {
        public static TU GetValueOrDefault<TI, TU>(this IDictionary<TI, TU> dict, TI key, TU defaultU = default(TU)) {
            TU value;
            if(dict.TryGetValue(key, out value))
                return value;
            return defaultU;
        }
    }
}
