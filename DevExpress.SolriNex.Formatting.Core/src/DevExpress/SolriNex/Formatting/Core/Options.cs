/*
 * Defines two immutable F# record types holding formatting options. OtherOptions wraps an optional
 * PlaceOnNewLineOptions value; GeneralOptions holds a right margin and two flags for keeping
 * existing line breaks and spaces. Each type has a Default property that builds a fresh instance
 * and read-only properties over internal fields set once in the constructor. Each also has
 * structural equality, hashing and ordering over those fields. Ordering compares fields in
 * declaration order and stops at the first difference. Hashing folds the fields in with a
 * shift-and-add mix, and a null argument ranks below any instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class OtherOptions : IEquatable<OtherOptions>, IStructuralEquatable, IComparable<OtherOptions>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Builds a new instance on every read, so callers never share one mutable-looking object.
		/// Passing null gives an F# option of None, meaning no PlaceOnNewLine setting.
		/// </summary>
		public static OtherOptions Default
		{
			get
			{
				return new OtherOptions(null);
			}
		}

		/// <summary>
		/// Backing field for PlaceOnNewLine, hidden from the debugger so the property shows
		/// instead. It is assigned only in the constructor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal FSharpOption<PlaceOnNewLineOptions> PlaceOnNewLineValue;

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public FSharpOption<PlaceOnNewLineOptions> PlaceOnNewLine
		{
			get
			{
				return this.PlaceOnNewLineValue;
			}
		}

		public OtherOptions(FSharpOption<PlaceOnNewLineOptions> placeOnNewLine)
		{
			this.PlaceOnNewLineValue = placeOnNewLine;
		}

		/// <summary>
		/// "%+A" is F#'s structured format, so the result lists the record's field names and values
		/// rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OtherOptions, string>>(new PrintfFormat<FSharpFunc<OtherOptions, string>, Unit, string, string, OtherOptions>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by the option value alone, using F#'s generic comparison, in which None sorts
		/// before any Some. A null argument makes this instance the greater, returning 1.
		/// </summary>
		public int CompareTo(OtherOptions obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PlaceOnNewLineOptions>>(LanguagePrimitives.GenericComparer, this.PlaceOnNewLineValue, obj.PlaceOnNewLineValue);
				}
				return 1;
			}
			else
			{
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// The direct cast throws InvalidCastException for an object of another type, while null
		/// passes through and compares as 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.CompareTo((OtherOptions)obj);
		}

		/// <summary>
		/// Same ordering as the typed overload, except that the caller's comparer is used for the
		/// option value.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			OtherOptions otherOptions = (OtherOptions)obj;
			if (this != null)
			{
				if ((OtherOptions)obj != null)
				{
					return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PlaceOnNewLineOptions>>(comp, this.PlaceOnNewLineValue, otherOptions.PlaceOnNewLineValue);
				}
				return 1;
			}
			else
			{
				if ((OtherOptions)obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// With num starting at 0 the shift terms vanish, so the result is -1640531527 plus the
		/// comparer's hash of the option. The arithmetic is unchecked and may wrap.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			int num;
			if (this != null)
			{
				num = 0;
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<PlaceOnNewLineOptions>>(comp, this.PlaceOnNewLineValue) + ((num << 6) + (num >> 2)));
				return num;
			}
			return 0;
		}

		/// <summary>
		/// Uses F#'s generic equality comparer so the hash follows the same structural rules as
		/// Equals.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Returns false for null or any object that is not an OtherOptions, and otherwise compares
		/// the options with the supplied comparer.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				OtherOptions otherOptions = obj as OtherOptions;
				if (otherOptions != null)
				{
					return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<PlaceOnNewLineOptions>>(comp, this.PlaceOnNewLineValue, otherOptions.PlaceOnNewLineValue);
				}
				return false;
			}
			return obj == null;
		}

		/// <summary>
		/// Uses F#'s generic structural equality on the option, so two None values are equal, and
		/// two Some values are equal when their contents are equal.
		/// </summary>
		public bool Equals(OtherOptions obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<PlaceOnNewLineOptions>>(this.PlaceOnNewLineValue, obj.PlaceOnNewLineValue);
				}
				return false;
			}
			return obj == null;
		}

		/// <summary>
		/// Routes through the typed Equals after an as-cast, so a different type or null yields
		/// false instead of throwing.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			OtherOptions otherOptions = obj as OtherOptions;
			if (otherOptions != null)
			{
				return this.Equals(otherOptions);
			}
			return false;
		}
	}

	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class GeneralOptions : IEquatable<GeneralOptions>, IStructuralEquatable, IComparable<GeneralOptions>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// The default is a right margin of 80 with both keep flags off. A new instance is made on
		/// each read.
		/// </summary>
		public static GeneralOptions Default
		{
			get
			{
				return new GeneralOptions(80, false, false);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int RightMarginValue;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal bool KeepExistLineBreaksValue;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal bool KeepExistSpacesValue;
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public int RightMargin
		{
			get
			{
				return this.RightMarginValue;
			}
		}
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public bool KeepExistLineBreaks
		{
			get
			{
				return this.KeepExistLineBreaksValue;
			}
		}
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public bool KeepExistSpaces
		{
			get
			{
				return this.KeepExistSpacesValue;
			}
		}

		public GeneralOptions(int rightMargin, bool keepExistLineBreaks, bool keepExistSpaces)
		{
			this.RightMarginValue = rightMargin;
			this.KeepExistLineBreaksValue = keepExistLineBreaks;
			this.KeepExistSpacesValue = keepExistSpaces;
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GeneralOptions, string>>(new PrintfFormat<FSharpFunc<GeneralOptions, string>, Unit, string, string, GeneralOptions>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Compares lexicographically: RightMargin first, then KeepExistLineBreaks, then
		/// KeepExistSpaces, with false ranking below true. For example, (80, true, false) against
		/// (100, false, false) returns -1 from the margins alone. (80, false, true) against (80,
		/// true, false) returns -1 at the line-break flag.
		/// </summary>
		public int CompareTo(GeneralOptions obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					int num = 0;
					IComparer genericComparer = LanguagePrimitives.GenericComparer;
					int num2 = this.RightMarginValue;
					int num3 = obj.RightMarginValue;
					// Manual three-way comparison, so no subtraction is done that could overflow
					// for extreme margins.
					if (num2 < num3)
					{
						num = -1;
					}
					else
					{
						if (num2 > num3)
						{
							num = 1;
						}
						else
						{
							num = 0;
						}
					}
					num2 = num;
					if (num2 < 0)
					{
						return num2;
					}
					if (num2 > 0)
					{
						return num2;
					}
					genericComparer = LanguagePrimitives.GenericComparer;
					bool flag = this.KeepExistLineBreaksValue;
					bool flag2 = obj.KeepExistLineBreaksValue;
					int num4;
					if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
					{
						num4 = -1;
					}
					else
					{
						if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
						{
							num4 = 1;
						}
						else
						{
							num4 = 0;
						}
					}
					num2 = num4;
					if (num2 < 0)
					{
						return num2;
					}
					if (num2 > 0)
					{
						return num2;
					}
					genericComparer = LanguagePrimitives.GenericComparer;
					flag = this.KeepExistSpacesValue;
					flag2 = obj.KeepExistSpacesValue;
					if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
					{
						return -1;
					}
					if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
					{
						return 1;
					}
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else
			{
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// A direct cast: an object of another type throws InvalidCastException, while null
		/// compares as 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.CompareTo((GeneralOptions)obj);
		}

		/// <summary>
		/// Same field order and result as the typed CompareTo. The comp argument is not consulted,
		/// because all three fields are ints or bools compared directly.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			GeneralOptions generalOptions = (GeneralOptions)obj;
			if (this != null)
			{
				if ((GeneralOptions)obj != null)
				{
					int num;
					int num2 = this.RightMarginValue;
					int num3 = generalOptions.RightMarginValue;
					if (num2 < num3)
					{
						num = -1;
					}
					else
					{
						if (num2 > num3)
						{
							num = 1;
						}
						else
						{
							num = 0;
						}
					}
					num2 = num;
					if (num2 < 0)
					{
						return num2;
					}
					if (num2 > 0)
					{
						return num2;
					}
					bool flag = this.KeepExistLineBreaksValue;
					bool flag2 = generalOptions.KeepExistLineBreaksValue;
					int num4;
					if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
					{
						num4 = -1;
					}
					else
					{
						if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
						{
							num4 = 1;
						}
						else
						{
							num4 = 0;
						}
					}
					num2 = num4;
					if (num2 < 0)
					{
						return num2;
					}
					if (num2 > 0)
					{
						return num2;
					}
					flag = this.KeepExistSpacesValue;
					flag2 = generalOptions.KeepExistSpacesValue;
					if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
					{
						return -1;
					}
					if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
					{
						return 1;
					}
					return 0;
				}
				else
				{
					return 1;
				}
			}
			else
			{
				if ((GeneralOptions)obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Folds fields in reverse declaration order, each step computing -1640531527 + field +
		/// (num &lt;&lt; 6) + (num &gt;&gt; 2), with booleans as 0 or 1. Starting from 0, the first
		/// step gives -1640531527 plus 1 if KeepExistSpaces is set. Later steps mix in the earlier
		/// value, and the arithmetic is unchecked.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			int num;
			if (this != null)
			{
				num = 0;
				num = -1640531527 + ((this.KeepExistSpacesValue ? 1 : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((this.KeepExistLineBreaksValue ? 1 : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (this.RightMarginValue + ((num << 6) + (num >> 2)));
				return num;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Equal only when all three fields match. The comparer is unused because the fields are
		/// compared with == directly.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				GeneralOptions generalOptions = obj as GeneralOptions;
				if (generalOptions != null)
				{
					if (this.RightMarginValue == generalOptions.RightMarginValue)
					{
						if (this.KeepExistLineBreaksValue == generalOptions.KeepExistLineBreaksValue)
						{
							return this.KeepExistSpacesValue == generalOptions.KeepExistSpacesValue;
						}
						return false;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return obj == null;
		}

		/// <summary>
		/// Checks the margin first and the two flags after, returning false at the first mismatch.
		/// </summary>
		public bool Equals(GeneralOptions obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (this.RightMarginValue == obj.RightMarginValue)
					{
						if (this.KeepExistLineBreaksValue == obj.KeepExistLineBreaksValue)
						{
							return this.KeepExistSpacesValue == obj.KeepExistSpacesValue;
						}
						return false;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return obj == null;
		}

		/// <summary>
		/// An as-cast sends a different type or null to false before the typed Equals runs.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			GeneralOptions generalOptions = obj as GeneralOptions;
			if (generalOptions != null)
			{
				return this.Equals(generalOptions);
			}
			return false;
		}
	}
}
