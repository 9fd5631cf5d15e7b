/*
 * Holds an immutable option record of a name, an id and an enabled flag, with value equality,
 * ordering and hashing over all three fields. Ordering compares the name first, then the id, then
 * the flag, and the first nonzero result decides. Equality needs all three fields to match.
 * WithEnabled changes the flag by returning a new instance, not by mutating this one.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class FormattingOptionInfo : IEquatable<FormattingOptionInfo>, System.Collections.IStructuralEquatable, IComparable<FormattingOptionInfo>, IComparable, System.Collections.IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string OptionName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string OptionId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal bool IsEnabled;

		/// <summary>
		/// Field index 0 in the record mapping; Id is 1 and Enabled is 2, matching the
		/// constructor's argument order.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string Name
		{
			get { return this.OptionName; }
		}

		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string Id
		{
			get { return this.OptionId; }
		}

		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public bool Enabled
		{
			get { return this.IsEnabled; }
		}

		public override string ToString()
		{
			// Builds the text with F# structured %+A formatting of this record.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FormattingOptionInfo, string>>(new PrintfFormat<FSharpFunc<FormattingOptionInfo, string>, Unit, string, string, FormattingOptionInfo>("%+A")).Invoke(this);
		}

		public int CompareTo(FormattingOptionInfo obj)
		{
			// A null receiver ties with a null argument and sorts before a non-null one; a
			// non-null receiver sorts after null.
			if (object.ReferenceEquals(this, null))
			{
			    return object.ReferenceEquals(obj, null) ? 0 : -1;
			}
		    if (object.ReferenceEquals(obj, null))
		    {
		        return 1;
		    }
		    var num = LanguagePrimitives.GenericComparer.Compare(this.OptionName, obj.OptionName);
		    if (num < 0)
		    {
		        return num;
		    }
		    if (num > 0)
		    {
		        return num;
		    }
		    num = LanguagePrimitives.GenericComparer.Compare(this.OptionId, obj.OptionId);
		    if (num < 0)
		    {
		        return num;
		    }
		    if (num > 0)
		    {
		        return num;
		    }
		    // Example: with equal names and equal ids, a disabled receiver against an enabled obj
		    // gives false.CompareTo(true), which is negative, so the disabled option sorts first.
		    var flag = this.IsEnabled;
		    var flag2 = obj.IsEnabled;
		    return flag.CompareTo(flag2);
		}

		public int CompareTo(object obj)
		{
			return this.CompareTo((FormattingOptionInfo)obj);
		}

		/// <summary>
		/// Uses the same ordering, but compares strings by ordinal char code instead of through the
		/// generic comparer. The cast throws InvalidCastException when obj is non-null and not a
		/// FormattingOptionInfo.
		/// </summary>
		public int CompareTo(object obj, System.Collections.IComparer comp)
		{
			var option = (FormattingOptionInfo)obj;
			if (object.ReferenceEquals(this, null))
			{
			    return object.ReferenceEquals(obj, null) ? 0 : -1;
			}
		    if (object.ReferenceEquals(obj, null))
		    {
		        return 1;
		    }
		    var num = string.CompareOrdinal(this.OptionName, option.OptionName);
		    if (num < 0)
		    {
		        return num;
		    }
		    if (num > 0)
		    {
		        return num;
		    }
		    num = string.CompareOrdinal(this.OptionId, option.OptionId);
		    if (num < 0)
		    {
		        return num;
		    }
		    if (num > 0)
		    {
		        return num;
		    }
		    var flag = this.IsEnabled;
		    var flag2 = option.IsEnabled;
		    return flag.CompareTo(flag2);
		}

		public int GetHashCode(System.Collections.IEqualityComparer comp)
		{
            if (ReferenceEquals(this, null))
		    {
                return 0;
		    }
		    var num = 0;
		    // Folds in the fields in reverse order (flag, id, name), adding each field's hash to
		    // shifted copies of the running value. A null string contributes 0, so equal records
		    // give equal hashes.
		    num = -1640531527 + (this.IsEnabled ? 1 : 0) + ((num << 6) + (num >> 2));
		    num = -1640531527 + (this.OptionId == null ? 0 : this.OptionId.GetHashCode()) + ((num << 6) + (num >> 2));
		    num = -1640531527 + (this.OptionName == null ? 0 : this.OptionName.GetHashCode()) + ((num << 6) + (num >> 2));
		    return num;
		}

		/// <summary>
		/// Routes through the comparer overload so both hash methods return the same value.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, System.Collections.IEqualityComparer comp)
		{
			if (ReferenceEquals(this, null))
			{
			    return ReferenceEquals(obj, null);
			}
		    // An argument of another type, or null, is unequal; string.Equals compares names and
		    // ids ordinally.
		    var secondFormattingOptionInfo = obj as FormattingOptionInfo;
		    return secondFormattingOptionInfo != null && ((string.Equals(this.OptionName, secondFormattingOptionInfo.OptionName) && string.Equals(this.OptionId, secondFormattingOptionInfo.OptionId)) && this.IsEnabled == secondFormattingOptionInfo.IsEnabled);
		}

		public FormattingOptionInfo WithEnabled(bool enabled)
		{
			// Copies the name and id into a new instance and leaves this one unchanged.
			return new FormattingOptionInfo(this.OptionName, this.OptionId, enabled);
		}

		public FormattingOptionInfo(string name, string id, bool enabled)
		{
			this.OptionName = name;
			this.OptionId = id;
			this.IsEnabled = enabled;
		}

		public bool Equals(FormattingOptionInfo obj)
		{
			if (ReferenceEquals(this, null))
			{
			    return ReferenceEquals(obj, null);
			}
		    return !ReferenceEquals(obj, null) && ((string.Equals(this.OptionName, obj.OptionName) && string.Equals(this.OptionId, obj.OptionId)) && this.IsEnabled == obj.IsEnabled);
		}

		public sealed override bool Equals(object obj)
		{
		    // A null argument or one of another type returns false before the typed Equals runs.
		    var info = obj as FormattingOptionInfo;
		    return info != null && this.Equals(info);
		}
	}
}
