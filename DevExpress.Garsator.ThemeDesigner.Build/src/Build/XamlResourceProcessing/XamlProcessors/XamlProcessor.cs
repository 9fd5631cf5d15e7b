/*
 * Rewrites theme XAML files while collecting navigation data about them. Each Process call loads a
 * document with line info, declares a core namespace on the root, walks the elements to build a
 * tree of resource nodes added to ThemeInfo, tags listed visual elements with their source
 * position, replaces matching colors with indexed color codes and saves the result. Resource keys
 * are registered with their owners across all processed files; references whose key is not yet
 * known are queued until ProcessUnresolvedKeys runs after the last file. Parser turns Source,
 * x:Key and resource-reference strings into paths and KeyInfo values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Build.Framework;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using DevExpress.Build.XamlResourceProcessing.Helpers;
using System.Windows.Media;

namespace DevExpress.Build.XamlResourceProcessing.XamlProcessors {
	public class XamlProcessor {
		/// <summary>
		/// Fixed prefix under which the core namespace is declared on the root, so the position
		/// attributes written later serialize with it.
		/// </summary>
		private const string XmlnsCorePrefix = "dxcore_unique_xmlns";
		private const string XmlnsCoreValue = "http://schemas.devexpress.com/winfx/2008/xaml/core";
		private const string XamlPositionPropertyName = "BlendHelper2.ThemeInfo";
		private const string XPPNForNonDependencyObject = "ThemeInfo";

		/// <summary>
		/// Maps each key defined by a single owner to that owner; a key seen with a second,
		/// different owner moves to fDuplicates and is removed here, so later lookups of it fail.
		/// </summary>
		readonly Dictionary<KeyInfo, NavigationInfo> keyToOwner;
		readonly Dictionary<KeyInfo, KeyInfo> fDuplicates;
		/// <summary>
		/// Keys referenced before their definition was seen; ProcessUnresolvedKeys resolves them or
		/// moves them to undefinedKeys.
		/// </summary>
		readonly List<KeyInfo> unresolvedKeys;
		readonly List<KeyInfo> undefinedKeys;
		readonly MarkupNamesTable namesTable;
		readonly MarkupNamesTable namesTableNonDependencyObject;

		public XamlProcessor() {
			ThemeInfo = new ThemeInfo();
			keyToOwner = new Dictionary<KeyInfo, NavigationInfo>();
			fDuplicates = new Dictionary<KeyInfo, KeyInfo>();
			unresolvedKeys = new List<KeyInfo>();
			undefinedKeys = new List<KeyInfo>();

			namesTable = new MarkupNamesTable();
			namesTableNonDependencyObject = new MarkupNamesTable();
			// ParseElement checks namesTable first, so a name listed in both tables is treated as
			// a dependency object.
			namesTableNonDependencyObject.LoadTable(false);
			namesTable.LoadTable(true);
		}

		public ThemeInfo ThemeInfo { get; private set; }

		public void Process(string sourceXaml, string targetXaml, string[] colorHashes) {
			try {
				XDocument doc = Load(sourceXaml);
				AddCoreNamespace(doc);
				// The relative path names the file node, prefixes every position written into the
				// output and is part of each hashed color line.
				string relativeElementPath = FilesHelper.GetRelativeFileName(sourceXaml);
				XamlFileInfo fileInfo = Parse(doc, relativeElementPath);
				ThemeInfo.XamlFilesInfo.Add(fileInfo);
				ProcessColorElements(doc, relativeElementPath, colorHashes);
				using(Stream target = new FileStream(targetXaml, FileMode.Create)) {
					Save(doc, target);
				}
			}
			catch(XmlException) {
				FilesHelper.CopyFile(sourceXaml, targetXaml);
			}
		}

		/// <summary>
		/// The caller supplies the relative path here; on XmlException the exception is swallowed
		/// and nothing further is written to targetXaml.
		/// </summary>
		public void Process(Stream sourceXaml, Stream targetXaml, string relativeElementPath, string[] colorHashes) {
			try {
				XDocument doc = Load(sourceXaml);
				AddCoreNamespace(doc);
				XamlFileInfo fileInfo = Parse(doc, relativeElementPath);
				ThemeInfo.XamlFilesInfo.Add(fileInfo);
				ProcessColorElements(doc, relativeElementPath, colorHashes);
				Save(doc, targetXaml);
			}
			catch(XmlException) {
			}
		}

		public void ProcessUnresolvedKeys() {
			// Meant to run after every file has been processed, so forward references see the
			// final keyToOwner; keys still missing there, duplicates included, end up in
			// undefinedKeys.
			foreach(var key in unresolvedKeys) {
				NavigationInfo value;
				if(keyToOwner.TryGetValue(key, out value)) {
					key.Owner = value;
				}
				else {
					undefinedKeys.Add(key);
				}
			}
		}

		XDocument Load(string sourceXaml) {
			using(Stream source = new FileStream(sourceXaml, FileMode.Open, FileAccess.Read)) {
				return Load(source);
			}
		}
		XDocument Load(Stream sourceStream) {
			// XmlResolver is null, so external DTDs or entities are not fetched; SetLineInfo is
			// required because CreateXamlPosition reads line numbers, which would otherwise be 0.
			using(XmlReader reader = new XmlTextReader(sourceStream) { XmlResolver = null }) {
				return XDocument.Load(reader, LoadOptions.SetLineInfo);
			}
		}

		void Save(XDocument xamlDoc, Stream targetXaml) {
			// Output is indented UTF-8 with no XML declaration.
			var settings = new XmlWriterSettings() {
				Encoding = Encoding.UTF8,
				OmitXmlDeclaration = true,
				Indent = true
			};
			using(XmlWriter xamlWriter = XmlWriter.Create(targetXaml, settings)) {
				xamlDoc.Save(xamlWriter);
			}
		}

		XamlFileInfo Parse(XDocument xaml, string relativeElementPath) {
			XamlFileInfo result = CreateXamlFileInfo(relativeElementPath);
			result.Parent = null;
			ParseCore(xaml.Elements(), relativeElementPath, result);
			return result;
		}

		void ParseCore(IEnumerable<XElement> elements, string relativeElementPath, Node parent) {
			// Depth-first walk: a recognised node is attached to parent and becomes the parent of
			// its subtree; when ParseElement returns null the children attach to the current
			// parent, so skipped elements still have their descendants parsed.
			foreach(var element in elements) {
				Node info = ParseElement(element, relativeElementPath, parent);
				if(info != null) {
					info.Parent = parent;
					parent.Children.Add(info);
				}
				ParseCore(element.Elements(), relativeElementPath, info ?? parent);
			}
		}

		Node ParseElement(XElement element, string relativeElementPath, Node parent) {
			// Listed visual elements only get a position attribute and a VisualToTemplate entry
			// pointing at the nearest enclosing node; they never become tree nodes.
			if(namesTable.Contains(element.Name.LocalName)) {
				AddXamlPositionProperty(element, relativeElementPath, parent, true);
				return null;
			}
			if(namesTableNonDependencyObject.Contains(element.Name.LocalName)) {
				AddXamlPositionProperty(element, relativeElementPath, parent, false);
				return null;
			}
			switch(element.Name.LocalName) {
				case "ResourceDictionary":
					return CreateResourceDictionaryInfo(element);
				case "RenderTemplate":
					return CreateRenderTemplateInfo(element, relativeElementPath);
				case "Style":
					return CreateStyleInfo(element, relativeElementPath);
				case "ControlTemplate":
					return CreateControlTemplateInfo(element, relativeElementPath);
				case "DataTemplate":
					return CreateDataTemplateInfo(element, relativeElementPath);
				case "ItemsPanelTemplate":
					return CreateItemsPanelTemplateInfo(element, relativeElementPath);
				default: {
						// Any other element only registers its x:Key with a throwaway
						// ResourceInfo, so references to it can resolve, but it is not added to
						// the tree.
						ResourceInfo info = new ResourceInfo();
						info.XamlPosition = CreateXamlPosition(element, relativeElementPath);
						UpdateKey(element, info);
						return null;
					}
			}
		}

		Node CreateRenderTemplateInfo(XElement element, string relativeElementPath) {
			RenderTemplateInfo info = new RenderTemplateInfo();
			UpdateKeys(element, relativeElementPath, info);
			return info;
		}

		void AddCoreNamespace(XDocument xamlDoc) {
			// Must run before parsing, because the position attributes placed in the core
			// namespace rely on this root declaration for their prefix.
			xamlDoc.Root.SetAttributeValue(XNamespace.Xmlns + XmlnsCorePrefix, XmlnsCoreValue);
		}

		XamlPositionInfo CreateXamlPosition(XObject obj, string relativeElementPath) {
			// XObject implements IXmlLineInfo; the line and column are 1-based and available only
			// when the document was loaded with SetLineInfo.
			IXmlLineInfo ixml = obj;
			return new XamlPositionInfo(relativeElementPath, ixml.LineNumber, ixml.LinePosition);
		}

		void AddXamlPositionProperty(XElement element, string relativeElementPath, Node parent, bool isDendensyObject) {
			XamlPositionInfo xamlPosition = CreateXamlPosition(element, relativeElementPath);
			ThemeInfo.VisualToTemplate[xamlPosition] = parent;
			XNamespace csNs = XmlnsCoreValue;
			// Dependency objects get the namespaced position property, all others an unqualified
			// ThemeInfo attribute; both carry the position text.
			element.SetAttributeValue(isDendensyObject ? csNs + XamlPositionPropertyName : XPPNForNonDependencyObject, xamlPosition.ToString());
		}

		XamlFileInfo CreateXamlFileInfo(string relativeElementPath) {
			return new XamlFileInfo() {
				FileName = relativeElementPath
			};
		}

		Node CreateResourceDictionaryInfo(XElement element) {
			ResourceDictionaryInfo info = new ResourceDictionaryInfo();
			UpdateSource(element, info);
			return info;
		}

		Node CreateStyleInfo(XElement element, string relativeElementPath) {
			StyleInfo info = new StyleInfo();
			UpdateKeys(element, relativeElementPath, info);
			UpdateBasedOn(element, info);
			UpdateSetters(element, relativeElementPath, info);
			return info;
		}
		Node CreateControlTemplateInfo(XElement element, string relativeElementPath) {
			ControlTemplateInfo info = new ControlTemplateInfo();
			UpdateKeys(element, relativeElementPath, info);
			return info;
		}
		Node CreateDataTemplateInfo(XElement element, string relativeElementPath) {
			DataTemplateInfo info = new DataTemplateInfo();
			UpdateKeys(element, relativeElementPath, info);
			return info;
		}
		Node CreateItemsPanelTemplateInfo(XElement element, string relativeElementPath) {
			ItemsPanelTemplateInfo info = new ItemsPanelTemplateInfo();
			UpdateKeys(element, relativeElementPath, info);
			return info;
		}

		void UpdateSource(XElement element, ResourceDictionaryInfo info) {
			string source = GetSourceProperty(element);
			if(source != null) {
				info.Source = source;
			}
		}

		void UpdateKeys(XElement element, string relativeElementPath, NavigationInfo info) {
			// Shared by styles and templates: stores the element position, registers its own x:Key
			// and collects resource references from its descendants.
			info.XamlPosition = CreateXamlPosition(element, relativeElementPath);
			UpdateKey(element, info);
			UpdateUsedKeys(element, relativeElementPath, info);
		}

		void UpdateBasedOn(XElement element, StyleInfo info) {
			string basedOn = GetBasedOnProperty(element);
			if(!string.IsNullOrEmpty(basedOn)) {
				// Example: BasedOn="{StaticResource BaseButton}" yields key BaseButton; a value
				// that is not a StaticResource or DynamicResource reference is ignored.
				KeyInfo basedOnKey = Parser.ParseResource(basedOn);
				if(basedOnKey != null) {
					ProcessKey(basedOnKey);
					info.BasedOnKey = basedOnKey;
				}
			}
		}

		void UpdateKey(XElement element, NavigationInfo info) {
			KeyInfo key = GetKeyProperty(element);
			if(key != null) {
				key.Owner = info;
				info.Key = key;
				// Registering here lets later references in the same or following files resolve at
				// once in ProcessKey.
				AddKeyOwner(key, info);
			}
		}

		void AddKeyOwner(KeyInfo key, NavigationInfo info) {
			// Once a key is a duplicate it stays one. Example: key A owned by style S1, then
			// defined by style S2, is removed from keyToOwner and stored in fDuplicates; a third
			// definition is ignored. Re-adding the same owner changes nothing because Equals
			// matches.
			if(fDuplicates.ContainsKey(key))
				return;
			if(!keyToOwner.ContainsKey(key)) {
				keyToOwner.Add(key, info);
			}
			else if(!keyToOwner[key].Equals(info)) {
				fDuplicates.Add(key, key);
				keyToOwner.Remove(key);
			}
		}

		void UpdateUsedKeys(XElement element, string relativeElementPath, NavigationInfo info) {
			// Descendants excludes the element itself, so its own attributes such as BasedOn are
			// not scanned here, while references inside nested templates count for this owner.
			IEnumerable<XAttribute> attributes = element.Descendants().SelectMany(e => e.Attributes());
			foreach(var attr in attributes) {
				KeyInfo key = Parser.ParseResource(attr.Value);
				if(key != null) {
					key.XamlPosition = CreateXamlPosition(attr, relativeElementPath);
					ProcessKey(key);
					info.UsedKeys.Add(key);
				}
			}
		}

		void ProcessKey(KeyInfo key) {
			NavigationInfo value;
			// Resolves immediately when the owner is already registered; otherwise the key waits
			// in unresolvedKeys.
			if(keyToOwner.TryGetValue(key, out value)) {
				key.Owner = value;
			}
			else {
				unresolvedKeys.Add(key);
			}
		}

		void UpdateSetters(XElement element, string relativeElementPath, StyleInfo info) {
			// Matches Setter case-insensitively at any depth, so setters nested deeper, for
			// example in triggers, are included; setters without a Property attribute are skipped.
			IEnumerable<XElement> elements = element.Descendants().Where(e => string.Compare(e.Name.LocalName, "Setter", true) == 0).
				Where(e => e.Attribute("Property") != null);
			foreach(var e in elements) {
				string property = e.Attribute("Property").Value;
				XamlPositionInfo position = CreateXamlPosition(e, relativeElementPath);
				SetterInfo setter = new SetterInfo(property, position);
				info.Setters.Add(setter);
			}
		}

		string GetProperty(XElement element, XName name) {
			XAttribute attribute = element.Attribute(name);
			if(attribute == null) {
				return null;
			}
			return attribute.Value;
		}

		string GetSourceProperty(XElement element) {
			string source = GetProperty(element, "Source");
			if(source == null) {
				return null;
			}
			return Parser.ParseSource(source);
		}

		string GetBasedOnProperty(XElement element) {
			return GetProperty(element, "BasedOn");
		}

		KeyInfo GetKeyProperty(XElement element) {
			const string XmlNameSpace = "http://schemas.microsoft.com/winfx/2006/xaml";
			XNamespace ns = XmlNameSpace;
			// A missing or empty x:Key makes ParseKey return null, so the element registers no
			// key.
			string key = GetProperty(element, ns + "Key");
			return Parser.ParseKey(key);
		}

		/// <summary>
		/// Namespace of the cs:Name attribute that GetCsNameValue reads to give color elements a
		/// path independent of their position.
		/// </summary>
		static readonly XNamespace cs = "colorscheme_ignorable_uri";
		static readonly XName csName = cs + "Name";
		const string csPrefix = "cs";
		const string csValue = "colorscheme_ignorable_uri";
		/// <summary>
		/// First byte of every indexed color code built by GetIndexedColorValue.
		/// </summary>
		const byte ColorIndexId = 0x1D;
		static readonly Regex reColorHexValue = new Regex(@"^\#[0-9a-fA-F]+$");

		void ProcessColorElements(XDocument doc, string relativeElementPath, string[] colorHashes) {
			// Skipped when no hash list is given or the path contains "generic" in any letter
			// case; such files keep their literal colors.
			if(colorHashes == null || relativeElementPath.ToLower(CultureInfo.CurrentUICulture).Contains("generic"))
				return;
			// The queries are turned into lists before values change, so rewriting element content
			// does not alter a sequence still being enumerated; elements are handled before
			// attributes.
			GetSingleColorElements(doc).ToList().ForEach(item => UpdateColor(item, relativeElementPath, colorHashes));
			GetColorAttributes(doc).ToList().ForEach(item => UpdateColor(item, relativeElementPath, colorHashes));
		}

		void UpdateColor(XObject obj, string relativeElementPath, string[] colorHashes) {
			string colorLine = GetColorLine(relativeElementPath, obj);
			// The color line is MD5-hashed and looked up in colorHashes; only matches are
			// rewritten, everything else keeps its value.
			string indexedColorValue = GetIndexedColorValue(colorLine, colorHashes);
			if(!string.IsNullOrEmpty(indexedColorValue))
				UpdateColorValue(obj, indexedColorValue);
		}

		void UpdateColorValue(XObject obj, string value) {
			if(obj is XElement) {
				((XElement)obj).Value = value;
			}
			else if(obj is XAttribute) {
				((XAttribute)obj).Value = value;
			}
			else {
				throw new ArgumentException("obj");
			}
		}

		string GetIndexedColorValue(string colorLine, string[] colorHashes) {
			// Example: a hash at index 300 gives bytes 1D 00 01 2C; the CRC of these four bytes
			// takes the place of the zero byte, giving "#1D", the CRC hex and "012C". Only the low
			// 16 bits of the index are encoded.
			string colorHash = HashHelper.GetMD5Hash(colorLine);
			int index = Search(colorHashes, colorHash);
			if(index < 0)
				return string.Empty;
			byte[] bb = new byte[4];
			bb[0] = ColorIndexId;
			bb[1] = 0;
			bb[2] = (byte)((index >> 8) & 0xFF);
			bb[3] = (byte)(index & 0xFF);
			byte crc = Crc8.Calc(bb);
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", bb[0], crc, bb[2], bb[3]);
		}

		int Search(string[] array, string value) {
			for(int i = 0; i < array.Length; i++)
				if(array[i] == value)
					return i;
			return -1;
		}

		Color GetColorFromString(string value) {
			return (Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
		}

		bool IsTransparent(string value) {
			return value.ToLower(CultureInfo.CurrentUICulture) == "transparent";
		}

		bool ValidateColorValue(string value) {
			if(string.IsNullOrEmpty(value) || IsTransparent(value))
				return false;
			// Only the #AARRGGBB form passes: "#FF112233" is accepted, while "#123" and "Red" are
			// not.
			return reColorHexValue.IsMatch(value) && value.Length == 9;
		}

		bool ValidateColorAttribute(XAttribute attribute) {
			return ValidateColorValue(attribute.Value);
		}

		IEnumerable<XAttribute> GetColorAttributes(XDocument doc) {
			return doc.Descendants().SelectMany(e => e.Attributes()).Where(e => ValidateColorAttribute(e));
		}

		IEnumerable<XElement> GetSingleColorElements(XDocument doc) {
			// Element content skips the hex check, so named values such as Transparent are hashed
			// as well.
			return doc.Descendants().Where(e => (e.Name.LocalName == "Color" || e.Name.LocalName == "SolidColorBrush") && !string.IsNullOrEmpty(e.Value));
		}

		string GetColorLine(string filePath, XObject obj) {
			XElement element = obj as XElement;
			XAttribute attribute = obj as XAttribute;
			if(element == null && attribute == null) {
				throw new ArgumentException("obj");
			}
			string xpath = element != null ? GetXPath(element) : GetXPath(attribute);
			string value = element != null ? element.Value : attribute.Value;
			if(!IsTransparent(value)) {
				// Upper-casing makes hex case irrelevant to the hash; Transparent, matched in any
				// case, keeps its spelling.
				value = value.ToUpper();
			}
			// A path containing '{' comes from a markup-extension x:Key, so the file path is left
			// out and the same key hashes alike in every file; otherwise a line looks like
			// "Themes/Grid.xaml;/ResourceDictionary[1]/Color[3];#FF00AA11".
			if(!xpath.Contains('{')) {
				return string.Format("{0};{1};{2}", filePath, xpath, value);
			}
			return string.Format("{0};{1}", xpath, value);
		}

		string GetXPath(XElement element) {
			// Tries x:Key first, then cs:Name, then a positional path from the root.
			string xKeyValue = GetXKeyValue(element);
			if(xKeyValue != null)
				return xKeyValue;
			string csNameValue = GetCsNameValue(element);
			if(csNameValue != null) {
				if(element.Name.LocalName == "GradientStop") {
					// A GradientStop's cs:Name is prefixed with its brush's path; an intermediate
					// GradientStops property element is skipped to reach the brush.
					XElement parent = element.Parent.Name.LocalName.Contains(".GradientStops") ? element.Parent.Parent : element.Parent;
					return string.Format("{0}/{1}", GetXPath(parent), csNameValue);
				}
				return csNameValue;
			}
			return GetXPathFromRoot(element);
		}

		string GetXPath(XAttribute attribute) {
			// Example: attribute Fill on an element with x:Key "Back" gives "Back/@Fill".
			return string.Format("{0}/@{1}", GetXPath(attribute.Parent), attribute.Name.LocalName);
		}

		string GetXKeyValue(XElement element) {
			// With no x prefix declared the namespace is null, and GetAttributeValue then reads an
			// unqualified Key attribute.
			XNamespace xNamespace = element.GetNamespaceOfPrefix("x");
			return GetAttributeValue(element, xNamespace, "Key");
		}
		string GetCsNameValue(XElement element) {
			XAttribute attribute = element.Attribute(csName);
			if(attribute == null || string.IsNullOrEmpty(attribute.Value))
				return null;
			return attribute.Value;
		}
		string GetXPathFromRoot(XElement element) {
			StringBuilder sb = new StringBuilder();
			while(element != null) {
				int index = GetIndex(element);
				string name = GetNameValue(element);
				if(name != null) {
					// Each ancestor adds /Name[position], plus its quoted name when it has one,
					// e.g. /ResourceDictionary[1]/Border[2]"Root"/SolidColorBrush[1].
					sb.Insert(0, string.Format("/{0}[{1}]\"{2}\"", element.Name.LocalName, index, name));
				}
				else {
					sb.Insert(0, string.Format("/{0}[{1}]", element.Name.LocalName, index));
				}
				element = element.Parent;
			}
			return sb.ToString();
		}
		string GetNameValue(XElement element) {
			XNamespace xNamespace = element.GetNamespaceOfPrefix("x");
			string xnName = GetAttributeValue(element, xNamespace, "Name");
			if(xnName == null)
				return GetAttributeValue(element, null, "Name");
			return xnName;
		}
		string GetAttributeValue(XElement element, XNamespace ns, string name) {
			XAttribute attribute = ns != null ? element.Attribute(ns + name) : element.Attribute(name);
			if(attribute == null || string.IsNullOrEmpty(attribute.Value)) {
				return null;
			}
			return attribute.Value;
		}
		int GetIndex(XElement element) {
			// Positions are 1-based among the parent's child elements; the root counts as 1.
			if(element.Parent == null)
				return 1;
			int index = 1;
			foreach(var current in element.Parent.Elements()) {
				if(current == element)
					return index;
				index++;
			}
			throw new ArgumentException();
		}
	}
	public static class Parser {
		/// <summary>
		/// Example: "/Asm;component/Themes/Brushes.xaml" gives "Themes/Brushes.xaml"; a source
		/// without "component/" gives null.
		/// </summary>
		static readonly Regex reSource = new Regex(@".+component/(?<source>.+)", RegexOptions.IgnoreCase);
		static readonly Regex reResource = new Regex(@"\{(StaticResource|DynamicResource)\s+(?<key>.+)\}", RegexOptions.IgnoreCase);
		static readonly Regex reMarkupExt = new Regex(@"\{.+\}", RegexOptions.IgnoreCase);
		static readonly Regex reMarkupX = new Regex(@"\{x:(Null|Type)", RegexOptions.IgnoreCase);
		static readonly Regex reKeyExt = new Regex(@"\{.+:(?<keyExt>\w+)", RegexOptions.IgnoreCase);
		static readonly Regex reKey = new Regex(@"(ResourceKey|FullName)=(?<key>[\w\.]+)", RegexOptions.IgnoreCase);

		public static string ParseSource(string input) {
			Match m = reSource.Match(input);
			if(!m.Success) {
				return null;
			}
			return m.Groups["source"].Value;
		}

		/// <summary>
		/// Plain strings become keys as written, or the ResourceKey/FullName value when present.
		/// {x:Null} and {x:Type ...} give null. "{local:ThemeKey ResourceKey=Cell}" yields
		/// extension ThemeKey and key Cell; if either part is missing the whole input becomes the
		/// key.
		/// </summary>
		public static KeyInfo ParseKey(string input) {
			if(string.IsNullOrEmpty(input)) {
				return null;
			}
			Match m;
			string keyExt = null;
			string key = null;

			m = reMarkupExt.Match(input);
			if(!m.Success) {
				m = reKey.Match(input);
				key = m.Success ? m.Groups["key"].Value : input;
				return new KeyInfo() { FullKey = input, KeyExtension = string.Empty, Key = key };
			}

			m = reMarkupX.Match(input);
			if(m.Success) {
				return null;
			}

			// The greedy pattern backtracks to the last colon, so with several colons the word
			// after the final one is taken.
			m = reKeyExt.Match(input);
			if(m.Success) {
				keyExt = m.Groups["keyExt"].Value;
			}

			m = reKey.Match(input);
			if(m.Success) {
				key = m.Groups["key"].Value;
			}

			if(keyExt == null || key == null) {
				return new KeyInfo() { FullKey = input, KeyExtension = string.Empty, Key = input};
			}
			return new KeyInfo() { FullKey = input, KeyExtension = keyExt, Key = key};
		}
		
		/// <summary>
		/// Example: "{DynamicResource {local:ThemeKey ResourceKey=Cell}}" captures up to the last
		/// brace and passes the inner extension to ParseKey; text without a StaticResource or
		/// DynamicResource wrapper gives null.
		/// </summary>
		public static KeyInfo ParseResource(string input) {
			Match m = reResource.Match(input);
			if(m.Success) {
				KeyInfo key = ParseKey(m.Groups["key"].Value);
				if(key != null) {
					return key;
				}
			}
			return null;
		}
	}
}
