// Stands in for the framework's Lanlavik.Data.RTFHelper (RTF text fields turned into plain text).
using System.Text;

namespace Lanlavik.Data
{
    public static partial class RTFHelper
    {
        public static bool IsRtf(string text)
        {
            return text != null && text.TrimStart().StartsWith(@"{\rtf", System.StringComparison.Ordinal);
        }

        /// <summary>Plain text of an RTF text, its paragraphs and line breaks as "\n"; a non-RTF text is returned as is.</summary>
        public static string RTFToTextWithLineTags(string rtf)
        {
            if (!IsRtf(rtf)) return rtf;
            var sb = new StringBuilder();
            int depth = 0, skipDepth = int.MaxValue;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { depth++; continue; }
                if (c == '}') { if (depth-- <= skipDepth) skipDepth = int.MaxValue; continue; }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\') { if (depth < skipDepth) sb.Append(c); continue; }
                char n = i + 1 < rtf.Length ? rtf[i + 1] : ' ';
                if (n == '\\' || n == '{' || n == '}') { if (depth < skipDepth) sb.Append(n); i++; continue; }
                if (n == '\'') { if (depth < skipDepth) sb.Append(Encoding.GetEncoding(1252).GetString(new[] { System.Convert.ToByte(rtf.Substring(i + 2, 2), 16) })); i += 3; continue; }
                if (n == '*') { skipDepth = System.Math.Min(skipDepth, depth); i++; continue; }
                int s = i + 1;
                while (s < rtf.Length && char.IsLetter(rtf[s])) s++;
                string word = rtf.Substring(i + 1, s - i - 1);
                int p = s;
                if (p < rtf.Length && rtf[p] == '-') p++;
                while (p < rtf.Length && char.IsDigit(rtf[p])) p++;
                string param = rtf.Substring(s, p - s);
                i = p < rtf.Length && rtf[p] == ' ' ? p : p - 1;
                if (depth >= skipDepth) continue;
                switch (word)
                {
                    case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": skipDepth = depth; break;
                    case "par": case "line": sb.Append('\n'); break;
                    case "tab": sb.Append('\t'); break;
                    case "u": sb.Append((char)(short)int.Parse(param)); if (i + 1 < rtf.Length && rtf[i + 1] != '\\') i++; break;
                }
            }
            return sb.ToString().TrimEnd('\n');
        }
    }
}
