/*
 * Dispatches a blank-lines formatting option to one of eight abstract handlers, each of which
 * returns a result of type T. Visit reads the option's tag, casts the option to the matching case
 * type and passes that case's item to the handler that subclasses implement. The item holds full,
 * around or keep-blank-lines settings, depending on the case.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.CodeAnalysis;
using DevExpress.CodeAnalysis.Workspaces;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using CSharp = Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Options;

namespace DevExpress.SolriNex.Formatting.Core {
	[Serializable]
	[AbstractClass]
	public abstract class BlankLinesOptionVisitor<T> {
		/// <summary>
		/// Region, namespace and type handlers take full options, member handlers take around
		/// options, and the keep handler takes its own settings.
		/// </summary>
		public abstract T VisitRegion<T1>(FullBlankLinesOptions p);
		public abstract T VisitNamespace<T2>(FullBlankLinesOptions p);
		public abstract T VisitType<T3>(FullBlankLinesOptions p);
		public abstract T VisitMethod<T4>(AroundBlankLinesOptions p);
		public abstract T VisitSingleLineMethod<T5>(AroundBlankLinesOptions p);
		public abstract T VisitProperty<T6>(AroundBlankLinesOptions p);
		public abstract T VisitField<T7>(AroundBlankLinesOptions p);
		public abstract T VisitKeepBlankLines<T8>(KeepBlankLinesOptions p);
		/// <summary>
		/// Each listed tag selects one handler. The method type argument is always object, and the
		/// handler's result is returned unchanged.
		/// </summary>
		public T Visit(BlankLinesOption option) {
			switch(option.Tag) {
				case BlankLinesOption.Tags.NamespaceBlankLines:
					return VisitNamespace<object>(((BlankLinesOption.NamespaceBlankLines)option).item);
				case BlankLinesOption.Tags.TypeBlankLines:
					return VisitType<object>(((BlankLinesOption.TypeBlankLines)option).item);
				case BlankLinesOption.Tags.MethodBlankLines:
					return VisitMethod<object>(((BlankLinesOption.MethodBlankLines)option).item);
				case BlankLinesOption.Tags.SingleLineMethodBlankLines:
					return VisitSingleLineMethod<object>(((BlankLinesOption.SingleLineMethodBlankLines)option).item);
				case BlankLinesOption.Tags.PropertyBlankLines:
					return VisitProperty<object>(((BlankLinesOption.PropertyBlankLines)option).item);
				case BlankLinesOption.Tags.FieldBlankLines:
					return VisitField<object>(((BlankLinesOption.FieldBlankLines)option).item);
				case BlankLinesOption.Tags.KeepBlankLines:
					return VisitKeepBlankLines<object>(((BlankLinesOption.KeepBlankLines)option).item);
				// Every tag not matched above reaches this cast as a region case, so a new option
				// case needs its own branch above this default.
				default:
					return VisitRegion<object>(((BlankLinesOption.RegionBlankLines)option).item);
			}
		}
	}
}
