/*
 * Models the parsed contents of XAML theme resources as a serializable tree. ThemeInfo holds the
 * list of file nodes and a map from a source position to a node. Node supplies the parent link and
 * child list shared by file, resource dictionary, style, template and resource entries.
 * NavigationInfo entries carry their own key, the keys they use and their position. KeyInfo.Owner
 * points from a key back to the entry that declares it, which is how StyleInfo resolves its
 * BasedOn style. XamlPositionInfo identifies a place by file path, line and column, and compares
 * by that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace DevExpress.Build.XamlResourceProcessing.XamlProcessors {
    [Serializable]
    public class ThemeInfo {
        public ThemeInfo() {
            XamlFilesInfo = new List<XamlFileInfo>();
            // Keys compare by value through the text-based Equals and GetHashCode of
            // XamlPositionInfo, so a freshly built position with the same path, line and column
            // finds an existing entry.
            VisualToTemplate = new Dictionary<XamlPositionInfo, Node>();
        }
        public List<XamlFileInfo> XamlFilesInfo { get; private set; }
        public Dictionary<XamlPositionInfo, Node> VisualToTemplate { get; private set; }
    }
    [Serializable]
    public class XamlPositionInfo {
        public XamlPositionInfo(string path, int lineNumber, int linePosition) {
            Path = path;
            LineNumber = lineNumber;
            LinePosition = linePosition;
        }
        public string Path { get; private set; }
        public int LineNumber { get; private set; }
        public int LinePosition { get; private set; }
        public override string ToString() {
            return string.Format("{0};{1};{2}", Path, LineNumber, LinePosition);
        }
        public override int GetHashCode() {
            return ToString().GetHashCode();
        }
        public override bool Equals(object obj) {
            if(obj == null)
                return false;
            // The composed text is compared ordinally, so a path that differs only in letter case
            // counts as a different position.
            return string.Equals(this.ToString(), obj.ToString(), StringComparison.Ordinal);
        }
        /// <summary>
        /// A null left operand is equal only to null.
        /// </summary>
        public static bool operator ==(XamlPositionInfo lKey, XamlPositionInfo rKey) {
            if(ReferenceEquals(lKey, null))
                return ReferenceEquals(rKey, null);
            return lKey.Equals(rKey);
        }
        /// <summary>
        /// Mirrors ==, so a null left operand differs from everything except null.
        /// </summary>
        public static bool operator !=(XamlPositionInfo lKey, XamlPositionInfo rKey) {
            if(ReferenceEquals(lKey, null))
                return !ReferenceEquals(rKey, null);
            return !lKey.Equals(rKey);
        }
    }
    [Serializable]
    public class KeyInfo {
        public string Key { get; set; }
        public string KeyExtension { get; set; }
        public string FullKey { get; set; }
        public NavigationInfo Owner { get; set; }
        public XamlPositionInfo XamlPosition { get; set; }
        /// <summary>
        /// Shallow copy: the Owner and XamlPosition references are shared with the original.
        /// </summary>
        public object Clone() {
            return base.MemberwiseClone();
        }
        public override string ToString() {
            return this.Key;
        }
        public override bool Equals(object obj) {
            var value = obj as KeyInfo;
            if(value == null)
                return false;
            // Only Key and KeyExtension decide equality; FullKey, Owner and XamlPosition are
            // ignored, so keys declared in different places with the same names are equal.
            return this.Key == value.Key && this.KeyExtension == value.KeyExtension;
        }
        /// <summary>
        /// A null KeyExtension or Key contributes zero to the hash, matching Equals.
        /// </summary>
        public override int GetHashCode() {
            return (KeyExtension == null ? 0 : KeyExtension.GetHashCode()) ^ (Key == null ? 0 : Key.GetHashCode());
        }
    }
    [Serializable]
    public class SetterInfo {
        public SetterInfo(string property, XamlPositionInfo xamlPosition) {
            Property = property;
            XamlPosition = xamlPosition;
        }
        public string Property { get; private set; }
        public XamlPositionInfo XamlPosition { get; private set; }
    }
    [Serializable]
    public abstract class Node {
        public Node() {
            Children = new List<Node>();
        }
        public Node Parent { get; set; }
        public List<Node> Children { get; private set; }
    }
    [Serializable]
    public abstract class NavigationInfo : Node {
        public NavigationInfo() {
            UsedKeys = new List<KeyInfo>();
        }
        public KeyInfo Key { get; set; }
        public List<KeyInfo> UsedKeys { get; private set; }
        public XamlPositionInfo XamlPosition { get; set; }
        /// <summary>
        /// Needs a non-null Key, which is cloned on its own so the copy's key fields can change
        /// without touching the original's key. UsedKeys, Children, Parent and XamlPosition stay
        /// shared with the original, because MemberwiseClone copies only references.
        /// </summary>
        public object Clone() {
            var clone = (NavigationInfo)base.MemberwiseClone();
            var key = (KeyInfo)clone.Key.Clone();
            clone.Key = key;
            return clone;
        }
        public override bool Equals(object obj) {
            return this.XamlPosition.Equals(((NavigationInfo)obj).XamlPosition);
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public override string ToString() {
            return GetKeyInfo();
        }
        /// <summary>
        /// Falls back to the subclass's type label when no key is set, so a keyless style prints as
        /// "Style".
        /// </summary>
        protected string GetKeyInfo() {
            if(Key == null)
                return this.ShortTypeName;
            return this.Key.ToString();
        }
        /// <summary>
        /// Label that each concrete subclass returns for display when Key is null.
        /// </summary>
        protected abstract string ShortTypeName { get; }
    }
    [Serializable]
    public class XamlFileInfo : Node {
        public string FileName { get; set; }
        public override string ToString() {
            return string.Format("File: {0}", FileName);
        }
    }
    [Serializable]
    public class ResourceDictionaryInfo : Node {
        public string Source { get; set; }
        public override string ToString() {
            // A null Source prints as an empty string rather than null.
            return this.Source ?? string.Empty;
        }
    }
    [Serializable]
    public class StyleInfo : NavigationInfo {
        public StyleInfo() {
            Setters = new List<SetterInfo>();
        }
        public KeyInfo BasedOnKey { get; set; }
        public List<SetterInfo> Setters { get; private set; }
        /// <summary>
        /// Follows the BasedOn key to the entry that declares it. Returns null when there is no
        /// BasedOn key or the key has no resolved owner. The owner must be a StyleInfo, or the cast
        /// throws.
        /// </summary>
        public StyleInfo BasedOn {
            get {
                if(BasedOnKey == null || BasedOnKey.Owner == null)
                    return null;
                return (StyleInfo)BasedOnKey.Owner;
            }
        }
        /// <summary>
        /// Looks up a setter by property name, ignoring case. When names repeat, the first setter
        /// in list order wins, and null is returned when none matches.
        /// </summary>
        public SetterInfo this[string property] {
            get {
                return Setters.FirstOrDefault(setter => string.Compare(setter.Property, property, true) == 0);
            }
        }
        protected override string ShortTypeName {
            get {
                return "Style";
            }
        }
    }
    [Serializable]
    public class ControlTemplateInfo : NavigationInfo {
        protected override string ShortTypeName {
            get {
                return "ControlTemplate";
            }
        }
    }
    [Serializable]
    public class RenderTemplateInfo : NavigationInfo {
        protected override string ShortTypeName {
            get {
                return "RenderTemplate";
            }
        }
    }
    [Serializable]
    public class DataTemplateInfo : NavigationInfo {
        protected override string ShortTypeName {
            get {
                return "DataTemplate";
            }
        }
    }
    [Serializable]
    public class ItemsPanelTemplateInfo : NavigationInfo {
        protected override string ShortTypeName {
            get {
                return "ItemsPanelTemplate";
            }
        }
    }
    [Serializable]
    public class ResourceInfo : NavigationInfo {
        protected override string ShortTypeName {
            get {
                return "Resource";
            }
        }
    }
}
