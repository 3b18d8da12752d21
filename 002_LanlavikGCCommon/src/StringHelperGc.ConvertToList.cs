// Missing from the first commit, written from its caller (DocumentInteropService: the document types the native
// side sends as one text, "FA;AV").
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text's parts between the separators, empty parts left out; null for a null text.</summary>
        public static List<string> ConvertToList(string texte, string separateur)
        {
            return texte?.Split(new[] { separateur }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
