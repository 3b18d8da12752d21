// Stands in for members of the maker's framework that part 004's e-declaration rules call: a business
// result's violations of one kind, the emptiness check of EnumerableHelper, RTF to plain text, and the removal of a text's occurrences from a string.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class EnumerableHelper
    {
        /// <summary>True for null or for a sequence (or string) with no item.</summary>
        public static bool IsEmpty(IEnumerable values)
        {
            return Data.EnumerableHelper.IsEmpty(values);
        }
    }
}

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        /// <summary>The violations of this kind, in a list of their own (the result may be changed while it is read).</summary>
        public BusinessViolationCollection AllViolations(int errorKind)
        {
            return new BusinessViolationCollection(Violations.Where(v => v.ErrorKind == errorKind));
        }
    }

    public static partial class EnumerableHelper
    {
        /// <summary>True for null or for a sequence (or string) with no item.</summary>
        public static bool IsEmpty(IEnumerable values)
        {
            return values == null || !values.Cast<object>().Any();
        }
    }

    public static partial class RTFHelper
    {
        /// <summary>Plain text of an RTF text (a non-RTF text is returned as is).</summary>
        public static string RTFToText(string rtf)
        {
            return RTFToTextWithLineTags(rtf);
        }
    }

    public static partial class StringExtensions
    {
        /// <summary>The text with every occurrence of pattern removed.</summary>
        public static string RemoveTextPatternOccurences(this string text, string pattern)
        {
            return string.IsNullOrEmpty(pattern) ? text : text.Replace(pattern, string.Empty);
        }
    }
}
