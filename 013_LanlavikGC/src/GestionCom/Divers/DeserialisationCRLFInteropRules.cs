namespace Lanlavik.GC.GestionCom.Divers
{
    public static class DeserialisationCRLFInteropRules
    {
        /// <summary>
        /// Remplace les LF par des CRLF sachant que les CODE_ASCII 10 ont tendance à disparaître à la lecture-enregistrement des textes en base SQL server.
        /// </summary>
        /// <param name="texte">Texte source à modifier.</param>
        /// <returns>Texte passé en paramètre avec les LF remplacés par des CRLF.</returns>
        public static string RemplacerLFParCRLF(string texte)
        {
            // Null or empty input is returned as is.
            if (!string.IsNullOrEmpty(texte))
            {
                // Existing CRLF pairs become CR CR LF here; the next replace folds them back, so
                // "a\r\nb" stays "a\r\nb".
                texte = texte.Replace("\n", "\r\n");
                // Evite d'avoir des CR CR LF dans certains cas de remplacement.
                texte = texte.Replace("\r\r", "\r");
            }
            return texte;
        }


        /// <summary>
        /// Any brace counts as rich text, so plain text containing a brace keeps its bare LF line
        /// endings unchanged.
        /// </summary>
        public static string RemplacerLFParCRLFSaufRTF(string texte)
        {
            if (!string.IsNullOrEmpty(texte) && texte.IndexOf("{", System.StringComparison.OrdinalIgnoreCase) == -1)
            {
                texte = RemplacerLFParCRLF(texte);

            }
            return texte;
        }
    }
}
