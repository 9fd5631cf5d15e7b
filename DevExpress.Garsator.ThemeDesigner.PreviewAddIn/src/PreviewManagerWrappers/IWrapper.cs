/*
 * Lets code get the object a wrapper holds through a read-only property.
 */
using System;

namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    internal interface IWrapper {
        object Object { get; }
    }
}
