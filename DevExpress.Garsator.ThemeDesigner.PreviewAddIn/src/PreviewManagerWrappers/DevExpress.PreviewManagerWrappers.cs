/*
 * Wraps types from demo assemblies that are loaded by name at runtime, so the add-in can create
 * and read them without referencing those assemblies when it is built. Each wrapper keeps the real
 * instance in Object. Its static constructor loads the assembly, resolves the type and builds
 * getter and setter delegates once. Properties pass Object to those delegates and wrap any
 * returned runtime object in the matching wrapper, giving the chain DemoBaseControlData.Products,
 * then ProductDescription.Modules, then ModuleDescription.WpfModule. Equality, hashing and the
 * operators all defer to the wrapped instance, so two wrappers around one object compare equal.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
	#region DataLoaderActionsRuntimeWrapper
	/// <summary>
	/// Wraps a DataLoaderActions instance. Its public constructor is the only way shown to create
	/// one, and it is meant to be passed as the actions argument of
	/// DemoBaseControlDataRuntimeWrapper, which unwraps it.
	/// </summary>
	class DataLoaderActionsRuntimeWrapper : IWrapper {
		/// <summary>
		/// Exists only to give the wrapping constructor a signature of its own, apart from the
		/// public ones; Wrap passes null for it.
		/// </summary>
		protected class Token { }
		/// <summary>
		/// Resolved once by the static constructor and shared by every instance; IsCompatible does
		/// not use it.
		/// </summary>
		protected static Type __type;
		/// <summary>
		/// The wrapped runtime instance; every property, Equals, GetHashCode and operator reads it.
		/// </summary>
		public object Object { get; protected set; }
		public DataLoaderActionsRuntimeWrapper() {
			// Activator.CreateInstance with only a type uses the runtime type's public
			// parameterless constructor.
			this.Object = Activator.CreateInstance(__type);
		}
		/// <summary>
		/// A wrapper passed in is replaced by its inner object, so wrappers never nest:
		/// Wrap(Wrap(x)).Object is x itself.
		/// </summary>
		protected DataLoaderActionsRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if (wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		/// <summary>
		/// Matches by simple name only, ignoring namespace and assembly. Interfaces are checked
		/// first, then the type itself and each base type. For a class derived from
		/// DataLoaderActions, the loop steps once to BaseType and returns true; for typeof(object)
		/// it reaches a null BaseType and returns false.
		/// </summary>
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "DataLoaderActions")
					return true;
			while(type != null) {
				if(type.Name == "DataLoaderActions")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		/// <summary>
		/// Null maps to null rather than to a wrapper around null, so property getters can pass
		/// through missing values.
		/// </summary>
		public static DataLoaderActionsRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new DataLoaderActionsRuntimeWrapper(obj, null);
		}
		/// <summary>
		/// Unwraps the argument, so a wrapper equals both its own inner object and any other
		/// wrapper around an equal object. With no inner object it falls back to reference equality
		/// of the wrapper.
		/// </summary>
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		/// <summary>
		/// Uses the inner object's hash so it stays consistent with Equals, and wrappers of one
		/// object land in the same hash bucket.
		/// </summary>
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		/// <summary>
		/// Looks for a public static op_Equality on the runtime type of left.Object and invokes it
		/// with the unwrapped operands. With none, two null wrappers are equal, and two non-null
		/// wrappers are equal only if they hold the same reference. For example, two wrappers
		/// around distinct instances of a class with no op_Equality give false here even when
		/// Equals gives true.
		/// </summary>
		public static bool operator ==(DataLoaderActionsRuntimeWrapper left, DataLoaderActionsRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// Mirrors ==. Without op_Inequality, the result is true when exactly one side is null, or
		/// when both are non-null and hold different references; two null wrappers give false.
		/// </summary>
		public static bool operator !=(DataLoaderActionsRuntimeWrapper left, DataLoaderActionsRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// Runs once, before the class is first used: it loads the assembly by name and resolves
		/// the type by its full name.
		/// </summary>
		static DataLoaderActionsRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.DemoBase.v18.1");
			__type = assembly.GetType("DevExpress.Garsator.DemoBase.DataLoaderActions");
		}
	}
	#endregion
	#region DemoBaseControlDataRuntimeWrapper
	/// <summary>
	/// Root of the wrapped data chain: it builds a DemoBaseControlData from a platform, a product
	/// id and an actions object, and exposes its Products.
	/// </summary>
	class DemoBaseControlDataRuntimeWrapper : IWrapper {
		protected class Token { }
		protected static Type __type;
		/// <summary>
		/// Built once in the static constructor and shared by all instances; they take the target
		/// and the value as plain objects.
		/// </summary>
		static Func<object, object> getProductsFunc;
		static Action<object, object> setProductsFunc;
		public object Object { get; protected set; }
		public DemoBaseControlDataRuntimeWrapper(string platform, string productId, object actions) {
			// Each argument is unwrapped if it is an IWrapper, so actions may be a
			// DataLoaderActionsRuntimeWrapper or a raw runtime object. Activator then picks the
			// runtime constructor that fits the three arguments.
			this.Object = Activator.CreateInstance(__type, (object)platform is IWrapper ? ((IWrapper)(object)platform).Object : platform, (object)productId is IWrapper ? ((IWrapper)(object)productId).Object : productId, actions is IWrapper ? ((IWrapper)actions).Object : actions);
		}
		protected DemoBaseControlDataRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if (wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "DemoBaseControlData")
					return true;
			while(type != null) {
				if(type.Name == "DemoBaseControlData")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		public static DemoBaseControlDataRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new DemoBaseControlDataRuntimeWrapper(obj, null);
		}
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		public static bool operator ==(DemoBaseControlDataRuntimeWrapper left, DemoBaseControlDataRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public static bool operator !=(DemoBaseControlDataRuntimeWrapper left, DemoBaseControlDataRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// Each read wraps the returned collection anew, so two reads give different wrapper
		/// objects; compare them with == or Equals, not by reference. The setter reads value's
		/// inner Object, so value must be non-null.
		/// </summary>
		public ReadOnlyCollectionRuntimeWrapper<ProductDescriptionRuntimeWrapper> Products {
			get { return ReadOnlyCollectionRuntimeWrapper<ProductDescriptionRuntimeWrapper>.Wrap(getProductsFunc(Object)); }
			set { setProductsFunc(Object, ((IWrapper)value).Object); }
		}
		/// <summary>
		/// Resolves the Products property once and builds its getter and setter, which Products
		/// then uses on every access.
		/// </summary>
		static DemoBaseControlDataRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.DemoBase.v18.1");
			__type = assembly.GetType("DevExpress.Garsator.DemoBase.DemoBaseControlData");
			var prop_Products = RuntimeTypesHelper.GetProperty(__type, "Products");
			getProductsFunc = RuntimeTypesHelper.MakeGetter(__type, prop_Products);
			setProductsFunc = RuntimeTypesHelper.MakeSetter(__type, prop_Products);
		}
	}
	#endregion
	#region ProductDescriptionRuntimeWrapper
	/// <summary>
	/// Wraps one product entry from Products. There is no public constructor, so instances come
	/// only from Wrap, for example when ReadOnlyCollectionRuntimeWrapper wraps its elements with
	/// this type.
	/// </summary>
	class ProductDescriptionRuntimeWrapper : IWrapper {
		protected class Token { }
		protected static Type __type;
		static Func<object, object> getNameFunc;
		static Action<object, object> setNameFunc;
		static Func<object, object> getModulesFunc;
		static Action<object, object> setModulesFunc;
		static Func<object, object> getDisplayNameFunc;
		static Action<object, object> setDisplayNameFunc;
		static Func<object, object> getIsFeaturedDemoFunc;
		static Action<object, object> setIsFeaturedDemoFunc;
		public object Object { get; protected set; }
		/// <summary>
		/// Same unwrapping rule as the other wrappers: a wrapper passed in is replaced by its inner
		/// object.
		/// </summary>
		protected ProductDescriptionRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "ProductDescription")
					return true;
			while(type != null) {
				if(type.Name == "ProductDescription")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		public static ProductDescriptionRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new ProductDescriptionRuntimeWrapper(obj, null);
		}
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		public static bool operator ==(ProductDescriptionRuntimeWrapper left, ProductDescriptionRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public static bool operator !=(ProductDescriptionRuntimeWrapper left, ProductDescriptionRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// The getter casts the delegate's object result to string; the setter passes the string
		/// through unchanged.
		/// </summary>
		public string Name {
			get { return (string)getNameFunc(Object); }
			set { setNameFunc(Object, value); }
		}
		/// <summary>
		/// Elements come back as ModuleDescriptionRuntimeWrapper. The setter needs a non-null value
		/// because it reads the value's inner Object.
		/// </summary>
		public ReadOnlyCollectionRuntimeWrapper<ModuleDescriptionRuntimeWrapper> Modules {
			get { return ReadOnlyCollectionRuntimeWrapper<ModuleDescriptionRuntimeWrapper>.Wrap(getModulesFunc(Object)); }
			set { setModulesFunc(Object, ((IWrapper)value).Object); }
		}
		public string DisplayName {
			get { return (string)getDisplayNameFunc(Object); }
			set { setDisplayNameFunc(Object, value); }
		}
		/// <summary>
		/// The getter unboxes the object returned by the delegate into a bool; the setter boxes
		/// value when passing it as object.
		/// </summary>
		public bool IsFeaturedDemo {
			get { return (bool)getIsFeaturedDemoFunc(Object); }
			set { setIsFeaturedDemoFunc(Object, value); }
		}
		/// <summary>
		/// Builds a getter and a setter for each of the four properties, eight delegates in all,
		/// each taken from the one PropertyInfo looked up just before it.
		/// </summary>
		static ProductDescriptionRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.DemoBase.v18.1");
			__type = assembly.GetType("DevExpress.Garsator.DemoBase.ProductDescription");
			var prop_Name = RuntimeTypesHelper.GetProperty(__type, "Name");
			getNameFunc = RuntimeTypesHelper.MakeGetter(__type, prop_Name);
			setNameFunc = RuntimeTypesHelper.MakeSetter(__type, prop_Name);
			var prop_Modules = RuntimeTypesHelper.GetProperty(__type, "Modules");
			getModulesFunc = RuntimeTypesHelper.MakeGetter(__type, prop_Modules);
			setModulesFunc = RuntimeTypesHelper.MakeSetter(__type, prop_Modules);
			var prop_DisplayName = RuntimeTypesHelper.GetProperty(__type, "DisplayName");
			getDisplayNameFunc = RuntimeTypesHelper.MakeGetter(__type, prop_DisplayName);
			setDisplayNameFunc = RuntimeTypesHelper.MakeSetter(__type, prop_DisplayName);
			var prop_IsFeaturedDemo = RuntimeTypesHelper.GetProperty(__type, "IsFeaturedDemo");
			getIsFeaturedDemoFunc = RuntimeTypesHelper.MakeGetter(__type, prop_IsFeaturedDemo);
			setIsFeaturedDemoFunc = RuntimeTypesHelper.MakeSetter(__type, prop_IsFeaturedDemo);
		}
	}
	#endregion
	#region WpfModuleRuntimeWrapper
	/// <summary>
	/// Read-only wrapper over WpfModule, which comes from the DemoData assembly rather than the
	/// DemoBase assembly the other wrappers load.
	/// </summary>
	class WpfModuleRuntimeWrapper : IWrapper {
		protected class Token { }
		protected static Type __type;
		/// <summary>
		/// Only getters exist here, so the properties below have no setters.
		/// </summary>
		static Func<object, object> getNameFunc;
		static Func<object, object> getDisplayNameFunc;
		static Func<object, object> getTypeFunc;
		static Func<object, object> getAllowSwitchingThemesFunc;
		public object Object { get; protected set; }
		protected WpfModuleRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "WpfModule")
					return true;
			while(type != null) {
				if(type.Name == "WpfModule")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		public static WpfModuleRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new WpfModuleRuntimeWrapper(obj, null);
		}
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		public static bool operator ==(WpfModuleRuntimeWrapper left, WpfModuleRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public static bool operator !=(WpfModuleRuntimeWrapper left, WpfModuleRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public string Name {
			get { return (string)getNameFunc(Object); }
		}
		public string DisplayName {
			get { return (string)getDisplayNameFunc(Object); }
		}
		/// <summary>
		/// Returns the runtime property's value cast to string, not a System.Type.
		/// </summary>
		public string Type {
			get { return (string)getTypeFunc(Object); }
		}
		/// <summary>
		/// Unboxes the delegate's object result into a bool.
		/// </summary>
		public bool AllowSwitchingThemes {
			get { return (bool)getAllowSwitchingThemesFunc(Object); }
		}
		/// <summary>
		/// Loads a different assembly from the other wrappers, and resolves the type under its
		/// Model namespace.
		/// </summary>
		static WpfModuleRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.DemoData.v18.1");
			__type = assembly.GetType("DevExpress.DemoData.Model.WpfModule");
			var prop_Name = RuntimeTypesHelper.GetProperty(__type, "Name");
			getNameFunc = RuntimeTypesHelper.MakeGetter(__type, prop_Name);
			var prop_DisplayName = RuntimeTypesHelper.GetProperty(__type, "DisplayName");
			getDisplayNameFunc = RuntimeTypesHelper.MakeGetter(__type, prop_DisplayName);
			var prop_Type = RuntimeTypesHelper.GetProperty(__type, "Type");
			getTypeFunc = RuntimeTypesHelper.MakeGetter(__type, prop_Type);
			var prop_AllowSwitchingThemes = RuntimeTypesHelper.GetProperty(__type, "AllowSwitchingThemes");
			getAllowSwitchingThemesFunc = RuntimeTypesHelper.MakeGetter(__type, prop_AllowSwitchingThemes);
		}
	}
	#endregion
	#region ModuleDescriptionRuntimeWrapper
	/// <summary>
	/// Wraps one module entry; ModuleDescriptionRuntimeWrapper.WpfModule links it to the read-only
	/// WpfModuleRuntimeWrapper.
	/// </summary>
	class ModuleDescriptionRuntimeWrapper : IWrapper {
		protected class Token { }
		protected static Type __type;
		static Func<object, object> getWpfModuleFunc;
		static Action<object, object> setWpfModuleFunc;
		static Func<object, object> getDemoAssemblyNameFunc;
		static Action<object, object> setDemoAssemblyNameFunc;
		public object Object { get; protected set; }
		/// <summary>
		/// Only Wrap creates instances; a wrapper passed in is unwrapped first so wrappers never
		/// nest.
		/// </summary>
		protected ModuleDescriptionRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "ModuleDescription")
					return true;
			while(type != null) {
				if(type.Name == "ModuleDescription")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		public static ModuleDescriptionRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new ModuleDescriptionRuntimeWrapper(obj, null);
		}
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		public static bool operator ==(ModuleDescriptionRuntimeWrapper left, ModuleDescriptionRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public static bool operator !=(ModuleDescriptionRuntimeWrapper left, ModuleDescriptionRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// The getter wraps the result through WpfModuleRuntimeWrapper.Wrap, so a null module stays
		/// null. The setter needs a non-null value because it reads the value's inner Object.
		/// </summary>
		public WpfModuleRuntimeWrapper WpfModule {
			get { return WpfModuleRuntimeWrapper.Wrap(getWpfModuleFunc(Object)); }
			set { setWpfModuleFunc(Object, ((IWrapper)value).Object); }
		}
		/// <summary>
		/// Plain string property passed straight to and from the runtime delegates.
		/// </summary>
		public string DemoAssemblyName {
			get { return (string)getDemoAssemblyNameFunc(Object); }
			set { setDemoAssemblyNameFunc(Object, value); }
		}
		/// <summary>
		/// Resolves both properties once and builds a getter and a setter for each.
		/// </summary>
		static ModuleDescriptionRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.DemoBase.v18.1");
			__type = assembly.GetType("DevExpress.Garsator.DemoBase.ModuleDescription");
			var prop_WpfModule = RuntimeTypesHelper.GetProperty(__type, "WpfModule");
			getWpfModuleFunc = RuntimeTypesHelper.MakeGetter(__type, prop_WpfModule);
			setWpfModuleFunc = RuntimeTypesHelper.MakeSetter(__type, prop_WpfModule);
			var prop_DemoAssemblyName = RuntimeTypesHelper.GetProperty(__type, "DemoAssemblyName");
			getDemoAssemblyNameFunc = RuntimeTypesHelper.MakeGetter(__type, prop_DemoAssemblyName);
			setDemoAssemblyNameFunc = RuntimeTypesHelper.MakeSetter(__type, prop_DemoAssemblyName);
		}
	}
	#endregion
	#region DemoModuleControlRuntimeWrapper
	/// <summary>
	/// Wraps an existing DemoModuleControl that is handed to Wrap; this class itself creates no
	/// instances.
	/// </summary>
	class DemoModuleControlRuntimeWrapper : IWrapper {
		protected class Token { }
		protected static Type __type;
		/// <summary>
		/// Only a getter is built, so OptionsContent has no setter.
		/// </summary>
		static Func<object, object> getOptionsContentFunc;
		public object Object { get; protected set; }
		protected DemoModuleControlRuntimeWrapper(object obj, Token token) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			Object = obj;
		}
		public static bool IsCompatible(Type type) {
			foreach(var interfaceType in type.GetInterfaces())
				if(interfaceType.Name == "DemoModuleControl")
					return true;
			while(type != null) {
				if(type.Name == "DemoModuleControl")
					return true;
				type = type.BaseType;
			}
			return false;
		}
		public static DemoModuleControlRuntimeWrapper Wrap(object obj) {
			if(obj == null)
				return null;
			return new DemoModuleControlRuntimeWrapper(obj, null);
		}
		public override bool Equals(object obj) {
			var wrapper = obj as IWrapper;
			if(wrapper != null)
				obj = wrapper.Object;
			if(Object != null)
				return Object.Equals(obj);
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			if(Object != null)
				return Object.GetHashCode();
			return base.GetHashCode();
		}
		public static bool operator ==(DemoModuleControlRuntimeWrapper left, DemoModuleControlRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left != null && (object)right != null && left.Object == right.Object || (object)left == null && (object)right == null;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		public static bool operator !=(DemoModuleControlRuntimeWrapper left, DemoModuleControlRuntimeWrapper right) {
			var operatorMethod = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static);
			if(operatorMethod == null)
				return (object)left == null && (object)right != null || (object)right == null && (object)left != null || (object)left != null && (object)right != null && left.Object != right.Object;
			return (bool)operatorMethod.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
		}
		/// <summary>
		/// Returned as a raw runtime object without wrapping, so callers get whatever the control
		/// holds.
		/// </summary>
		public object OptionsContent {
			get { return getOptionsContentFunc(Object); }
		}
		/// <summary>
		/// Resolves OptionsContent once and builds only its getter.
		/// </summary>
		static DemoModuleControlRuntimeWrapper() {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.DemoBase.v18.1");
			__type = assembly.GetType("DevExpress.Garsator.DemoBase.DemoModuleControl");
			var prop_OptionsContent = RuntimeTypesHelper.GetProperty(__type, "OptionsContent");
			getOptionsContentFunc = RuntimeTypesHelper.MakeGetter(__type, prop_OptionsContent);
		}
	}
	#endregion
	#region PreviewIconsProviderRuntimeWrapper
	/// <summary>
	/// Static facade with no wrapped instance: it calls a static method on the runtime type
	/// directly.
	/// </summary>
	static class PreviewIconsProviderRuntimeWrapper {
		/// <summary>
		/// Loads the assembly and resolves the type on every call, because nothing is cached here.
		/// Among the GetIcon methods found, it keeps the one whose parameter type names are exactly
		/// String then Boolean. For example, given overloads GetIcon(String) and GetIcon(String,
		/// Boolean), the second is chosen. First throws if no such overload exists.
		/// </summary>
		public static byte[] GetIcon(string name, bool isDemo) {
			var assembly = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Previews.v18.1");
			var type = assembly.GetType("DevExpress.Garsator.Previews.PreviewIconsProvider");
			// Names are compared by short type name, so System.String matches "String". The method
			// is invoked with a null target, since it is static. The call runs inside
			// UnwrapInvocationException, and its object result is cast to byte[].
			return RuntimeTypesHelper.UnwrapInvocationException<byte[]>(() =>
				(byte[])RuntimeTypesHelper.GetMethods(type, "GetIcon", false)
					.Select(m => new { m, parameters = new[] { "String", "Boolean" }})
					.Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters))
					.Select(a => a.m).First().Invoke(null, new object[] { (object)name is IWrapper ? ((IWrapper)(object)name).Object : name, (object)isDemo is IWrapper ? ((IWrapper)(object)isDemo).Object : isDemo })
			);
		}
	}
	#endregion
}
