/*
 * Provides a visitor base whose Visit passes an OtherOption's Item, a PlaceOnNewLineOptions value,
 * to the abstract VisitPlaceOnNewLine.
 */
using System;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
	[Serializable]
	[AbstractClass]
	[CompilationMapping(SourceConstructFlags.ObjectType)]
	public abstract class OtherOptionVisitor<T>
	{
		public abstract T VisitPlaceOnNewLine<T0>(PlaceOnNewLineOptions p);

		public T Visit(OtherOption option)
		{
			return this.VisitPlaceOnNewLine<object>(option.Item);
		}
	}
}
