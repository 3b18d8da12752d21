// Missing from the first commit, written from its caller (part 015's ClientFournisseurTransformation, which keeps a
// record's notes unless they are RTF markup with no text): tells RTF from plain text and finds whether an RTF text shows
// anything once its control words, control symbols and non-text groups (font, colour and style tables, document
// information, destinations marked \*) are set aside.
using System;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static class GCRtfHelper
    {
        private static readonly string[] GroupesSansTexte =
        {
            "fonttbl", "colortbl", "stylesheet", "info", "listtable", "listoverridetable", "rsidtbl", "generator",
            "pict", "object", "themedata", "colorschememapping", "latentstyles", "datastore", "xmlnstbl", "filetbl",
        };

        /// <summary>True when the text is an RTF document (it opens with the group {\rtf).</summary>
        public static bool IsRTF(string texte)
        {
            return texte != null && texte.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal);
        }

        /// <summary>True when the RTF text shows no character but white space.</summary>
        public static bool IsRTFCompletelyEmpty(string texte)
        {
            return string.IsNullOrWhiteSpace(ExtraireTexte(texte));
        }

        /// <summary>The characters an RTF text shows.</summary>
        private static string ExtraireTexte(string rtf)
        {
            var texte = new StringBuilder();
            if (string.IsNullOrEmpty(rtf))
            {
                return string.Empty;
            }

            // depth of the group being skipped (0: none)
            int profondeur = 0;
            int profondeurIgnoree = 0;
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    profondeur++;
                    i++;
                }
                else if (c == '}')
                {
                    if (profondeurIgnoree == profondeur)
                    {
                        profondeurIgnoree = 0;
                    }
                    profondeur--;
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length)
                    {
                        break;
                    }
                    char suivant = rtf[i];
                    if (char.IsLetter(suivant))
                    {
                        int debut = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i]))
                        {
                            i++;
                        }
                        string motCle = rtf.Substring(debut, i - debut);
                        string parametre = string.Empty;
                        int debutParametre = i;
                        if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                        {
                            i++;
                            while (i < rtf.Length && char.IsDigit(rtf[i]))
                            {
                                i++;
                            }
                            parametre = rtf.Substring(debutParametre, i - debutParametre);
                        }
                        if (i < rtf.Length && rtf[i] == ' ')
                        {
                            i++;
                        }
                        if (profondeurIgnoree == 0)
                        {
                            if (Array.IndexOf(GroupesSansTexte, motCle) >= 0)
                            {
                                profondeurIgnoree = profondeur;
                            }
                            else if (motCle == "par" || motCle == "line" || motCle == "tab")
                            {
                                texte.Append(' ');
                            }
                            else if (motCle == "u" && parametre.Length > 0)
                            {
                                int code;
                                if (int.TryParse(parametre, out code))
                                {
                                    texte.Append((char)(code < 0 ? code + 65536 : code));
                                }
                            }
                        }
                    }
                    else if (suivant == '*')
                    {
                        // a destination that readers unaware of it skip: no text
                        if (profondeurIgnoree == 0)
                        {
                            profondeurIgnoree = profondeur;
                        }
                        i++;
                    }
                    else if (suivant == '\'')
                    {
                        // a character given by its hexadecimal code
                        if (profondeurIgnoree == 0 && i + 2 < rtf.Length)
                        {
                            int code;
                            if (int.TryParse(rtf.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out code))
                            {
                                texte.Append((char)code);
                            }
                        }
                        i += 3;
                    }
                    else
                    {
                        // an escaped character (\\, \{, \}) or a control symbol (\~ a non-breaking space)
                        if (profondeurIgnoree == 0)
                        {
                            if (suivant == '\\' || suivant == '{' || suivant == '}')
                            {
                                texte.Append(suivant);
                            }
                            else if (suivant == '~')
                            {
                                texte.Append(' ');
                            }
                        }
                        i++;
                    }
                }
                else
                {
                    if (profondeurIgnoree == 0 && c != '\r' && c != '\n')
                    {
                        texte.Append(c);
                    }
                    i++;
                }
            }
            return texte.ToString();
        }
    }
}
