/*
 * Orders two PlaceOnNewLineOptions values by their four new-line flags, and registers a preview
 * code sample when the class is first initialized. Each comparison method checks the else, while,
 * catch and finally flags in that fixed sequence, treating false as lower than true. It returns
 * the first nonzero result as -1 or 1, or 0 when all four flags match. The static constructor
 * fills OtherOptionsRepository.nameToPreviewRepository with one entry and then publishes
 * InitializationState through a volatile write, so that assignment must stay ahead of the state
 * write.
 */
namespace TriviaFormatting {
    using System;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    
    
    /// <summary>
    /// Holds only static members; its static constructor runs before the first access to any of
    /// them, and that is when the preview repository gets populated.
    /// </summary>
    internal static class NewLineOptionComparer {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int ComparisonCount;
        
        internal static int CompareNewLineOptions(DevExpress.SolriNex.Formatting.Core.PlaceOnNewLineOptions @this, DevExpress.SolriNex.Formatting.Core.PlaceOnNewLineOptions obj, Microsoft.FSharp.Core.Unit unitVar) {
            int num;
            // Each flag is mapped to 0 or 1 before comparing, so false sorts before true.
            bool num2 = @this.elseOnNewLineFlag;
            bool num3 = obj.elseOnNewLineFlag;
            int num11;
            // The result is kept to exactly -1, 0 or 1 rather than a difference, so callers can
            // rely on both the sign and the magnitude.
            if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                num11 = -1;
            }
            else {
                num11 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                        ? 1
                        : 0);
            }
            num = num11;
            // Any nonzero result decides the order; only a tie on this flag moves on to the next
            // one.
            if (num < 0) {
                return num;
            }
            else {
                if (num > 0) {
                    return num;
                }
                else {
                    // Reached only when the else flags are equal.
                    num2 = @this.whileOnNewLineFlag;
                    num3 = obj.whileOnNewLineFlag;
                    int num12;
                    if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                        num12 = -1;
                    }
                    else {
                        num12 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                                ? 1
                                : 0);
                    }
                    int num4 = num12;
                    if (num4 < 0) {
                        return num4;
                    }
                    else {
                        if (num4 > 0) {
                            return num4;
                        }
                        else {
                            // Reached only when both the else and while flags are equal.
                            num2 = @this.catchOnNewLineFlag;
                            num3 = obj.catchOnNewLineFlag;
                            int num13;
                            if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                                num13 = -1;
                            }
                            else {
                                num13 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                                        ? 1
                                        : 0);
                            }
                            int num5 = num13;
                            if (num5 < 0) {
                                return num5;
                            }
                            else {
                                if (num5 > 0) {
                                    return num5;
                                }
                                else {
                                    // The last flag decides directly: its -1, 1 or 0 is the
                                    // method's result, and 0 here means all four flags match.
                                    num2 = @this.finallyOnNewLineFlag;
                                    num3 = obj.finallyOnNewLineFlag;
                                    if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                                        return -1;
                                    }
                                    else {
                                        int num14;
                                        if ((num2 ? 1 : 0) > (num3 ? 1 : 0)) {
                                            num14 = 1;
                                        }
                                        else {
                                            num14 = 0;
                                        }
                                        int num10 = num14;
                                        return num10;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies the same else, while, catch, finally order and the same false-before-true rule
        /// as CompareNewLineOptions, so both methods return the same value for the same pair of
        /// options. Changing the flag order in one without the other would make them disagree.
        /// </summary>
        internal static int CompareNewLineOptionsFlags(DevExpress.SolriNex.Formatting.Core.PlaceOnNewLineOptions @this, DevExpress.SolriNex.Formatting.Core.PlaceOnNewLineOptions objTemp, Microsoft.FSharp.Core.Unit unitVar) {
            int num;
            bool num2 = @this.elseOnNewLineFlag;
            bool num3 = objTemp.elseOnNewLineFlag;
            int num10;
            if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                num10 = -1;
            }
            else {
                num10 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                        ? 1
                        : 0);
            }
            num = num10;
            // A nonzero else comparison returns immediately; later flags only break ties.
            if (num < 0) {
                return num;
            }
            else {
                if (num > 0) {
                    return num;
                }
                else {
                    num2 = @this.whileOnNewLineFlag;
                    num3 = objTemp.whileOnNewLineFlag;
                    int num11;
                    if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                        num11 = -1;
                    }
                    else {
                        num11 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                                ? 1
                                : 0);
                    }
                    int num4 = num11;
                    if (num4 < 0) {
                        return num4;
                    }
                    else {
                        if (num4 > 0) {
                            return num4;
                        }
                        else {
                            num2 = @this.catchOnNewLineFlag;
                            num3 = objTemp.catchOnNewLineFlag;
                            int num12;
                            if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                                num12 = -1;
                            }
                            else {
                                num12 = (((num2 ? 1 : 0) > (num3 ? 1 : 0))
                                        ? 1
                                        : 0);
                            }
                            int num5 = num12;
                            if (num5 < 0) {
                                return num5;
                            }
                            else {
                                if (num5 > 0) {
                                    return num5;
                                }
                                else {
                                    // Reached only when else, while and catch all tie, so finally
                                    // alone decides between -1, 1 and 0.
                                    num2 = @this.finallyOnNewLineFlag;
                                    num3 = objTemp.finallyOnNewLineFlag;
                                    if ((num2 ? 1 : 0) < (num3 ? 1 : 0)) {
                                        return -1;
                                    }
                                    else {
                                        int num13;
                                        if ((num2 ? 1 : 0) > (num3 ? 1 : 0)) {
                                            num13 = 1;
                                        }
                                        else {
                                            num13 = 0;
                                        }
                                        int num9 = num13;
                                        return num9;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs once, before the class is first used, building the preview map and then marking the
        /// repository's initialization state.
        /// </summary>
        static NewLineOptionComparer() {
            // The map has a single key. Its value is a C# sample that places else, while, catch
            // and finally right after a closing brace on the same line, covering each construct
            // whose flag the comparers examine. The dictionary is built from a one-element F#
            // list, so it starts with exactly one entry.
            DevExpress.SolriNex.Formatting.Core.OtherOptionsRepository.nameToPreviewRepository = ExtraTopLevelOperators.CreateDictionary<string, string>(FSharpList<Tuple<string, string>>.Cons(new Tuple<string, string>("{7b13bb67-6fc9-44dd-87a1-ea1dc649d561}", "namespace Namespace1\r\n{\r\n    class Class1 \r\n    {\r\n        public void Method1()\r\n        {\r\n            // else\r\n            if (true)\r\n            {\r\n                Console.WriteLine(\"True\");\r\n            } else\r\n            {\r\n                Console.WriteLine(\"False\");\r\n            }\r\n\r\n            // while\r\n            do\r\n            {\r\n                Console.WriteLine(\"True\");\r\n            } while(true);\r\n            \r\n            // catch/finally\r\n            try\r\n            {\r\n                Console.WriteLine(\"True\");\r\n            } catch(Exception ex)\r\n            {\r\n                Console.WriteLine(\"Exception\");\r\n            } finally\r\n            {\r\n                Console.WriteLine(\"Finally\");\r\n            }\r\n        }\r\n    }\r\n}"), FSharpList<Tuple<string, string>>.Empty));
            // Volatile.Write keeps the dictionary assignment above from being reordered after this
            // store. A thread that reads the state with a volatile read and sees 3 therefore also
            // sees the populated map.
            System.Threading.Volatile.Write(ref DevExpress.SolriNex.Formatting.Core.OtherOptionsRepository.InitializationState, 3);
        }
    }
}
