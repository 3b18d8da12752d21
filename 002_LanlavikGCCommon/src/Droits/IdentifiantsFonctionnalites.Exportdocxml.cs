namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Export document xml"


        /// <summary>
        /// Codes for XML document exports. The plural entry code and the singular entry code are
        /// distinct rights.
        /// </summary>
        public static class Exportdocxml
        {
            public static readonly string ExportsDocumentXml = "EXPORTSDOCXML";
            public static readonly string ExportDocumentXml = "EXPORTDOCXML";

            public static readonly string ExportDocumentXmlCreation = "EXPORTDOCXMLCRE";
            public static readonly string ExportDocumentXmlModification = "EXPORTDOCXMLMOD";
            public static readonly string ExportDocumentXmlSupression = "EXPORTDOCXMLSUP";
            public static readonly string ExportDocumentXmlConsultation = "EXPORTDOCXMLCON";
            public static readonly string ExportDocumentXmlEdition = "EXPORTDOCXMLEDI";

        }
        #endregion


    }
}
