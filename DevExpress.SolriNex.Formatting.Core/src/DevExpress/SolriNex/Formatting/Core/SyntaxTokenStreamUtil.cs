/*
 * Measures the visual column width of text by expanding tabs, tests text for line breaks or tabs,
 * and maps tokens to their list positions. Each column method folds characters with one rule: a
 * tab moves to the next multiple of tabSize, and any other character adds one. The methods are
 * independent and share no state.
 */
using Microsoft.CodeAnalysis;
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis.Text;
using System.Linq;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static class SyntaxTokenStreamUtil
    {
        /// <summary>
        /// A lone '\r' counts as a line break too, as does a lone '\n'.
        /// </summary>
        public static bool hasEol(IEnumerable<char> text) => 
            text.Any(ch => ch == '\r' || ch == '\n');

        public static bool hasTab(IEnumerable<char> text) => 
            text.Any(ch => ch == '\t');

        /// <summary>
        /// The fold starts at column so that tab stops line up with the absolute position, and
        /// column is then subtracted to return only the added width. For example, with column 3,
        /// tabSize 4 and text "\ta", the tab goes from 3 to 4 and 'a' goes to 5, so the result is
        /// 2.
        /// </summary>
        public static int tabToSpace(string text, int tabSize, int column, int pos) {
            var subseq = text.Take(pos);
            var index = 
                subseq.Aggregate(column, (acc, elem) => {
                    switch (elem) {
                        case '\t': return acc + tabSize - (acc % tabSize);
                        default: return acc + 1;
                    }});
            return index - column;
        }

        public static int GetTextColumn(string text, int tabSize, int column)
        {
            // take the text after the last line break
            var final = text?.LastIndexOf('\n') is int pos && pos >= 0 ? text.Substring(pos + 1) : text;

            // With no '\n', the text continues the current line, so the fold starts at column and
            // returns an absolute column. Otherwise only the last line is measured, starting from
            // 0.
            if(string.Equals(final, text)) {
                int fn(int acc, char elem) {
                    switch (elem) {
                        case '\t': return acc + tabSize - (acc % tabSize);
                        default: return acc + 1;
                    }
                };
                var len = text.Length;
                var subseq = text.Take(len);
                var index = subseq.Aggregate(column, fn);
                return index - column + column;
            } else {
                int fn(int acc, char elem) {
                    switch (elem) {
                        case '\t': return acc + tabSize - (acc % tabSize);
                        default: return acc + 1;
                    }
                };
                var len = final.Length;
                var subseq = final.Take(len);
                var index = subseq.Aggregate(0, fn);
                return index - 0;
            }
        }

        /// <summary>
        /// A pos beyond the string's length measures the whole string.
        /// </summary>
        public static int getStrColumnFromLineOffset(string str, int pos, int tabSize) {
            int fn(int acc, char elem) {
                switch (elem)
                {
                    case '\t': return acc + tabSize - (acc % tabSize);
                    default: return acc + 1;
                }
            };
            var subseq = str.Take(pos);
            var index = subseq.Aggregate(0, fn);
            return index - 0;
        }

        /// <summary>
        /// The offset is counted from the start of the line, which is taken as column 0.
        /// </summary>
        public static int getColumnFromLineOffset(TextLine line, int offset, int tabSize) {
            int fn(int acc, char elem) {
                switch (elem) {
                    case '\t': return acc + tabSize - (acc % tabSize);
                    default: return acc + 1;
                }
            };
            var line0 = line.ToString();
            var subseq = line0.Take(offset);
            var index = subseq.Aggregate(0, fn);
            return index - 0;
        }

        /// <summary>
        /// Dictionary.Add throws if two equal tokens appear in the list.
        /// </summary>
        public static Dictionary<SyntaxToken, int> createTokenIndexMap(List<SyntaxToken> tokens) {
            var map = new Dictionary<SyntaxToken, int>(tokens.Count);
            for (var idx = 0; idx < tokens.Count; idx++) map.Add(tokens[idx], idx);
            return map;
        }
    }
}
