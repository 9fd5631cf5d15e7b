/*
 * Looks up preview code by name in a static table of string pairs that another type fills during
 * static initialization.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
	[CompilationMapping(SourceConstructFlags.Module),
	Serializable]
	public class BlankLinesOptionsRepository
	{
		internal static IDictionary<string, string> nameToPreviewRepository;
		internal static int initializationState;

		// BlankLinesComparer's static constructor fills the preview table.
		static BlankLinesOptionsRepository()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TriviaFormatting.BlankLinesComparer).TypeHandle);
		}


        /// <summary>
        /// Returns the stored preview for name, or null when the table has no entry for it.
        /// </summary>
        public static string GetPreviewCode(string name)
        {
            string previewString = null;
            bool result = nameToPreviewRepository.TryGetValue(name, out previewString);
            string previewString1 = previewString;
            if (result)
            {
                return previewString1;
            }
            else
            {
                return null;
            }

        }
    }
}
