using System;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Filtre des documents italiens.
    /// </summary>
    public class ParamDocItalieDocumentFilter
    {
        /// <summary>
        /// Date de début de période
        /// </summary>
        public Nullable<DateTime> DtDebut { get; set; }
        /// <summary>
        /// Date de fin de période
        /// </summary>
        public Nullable<DateTime> DtFin { get; set; }
        /// <summary>
        /// Indique si l'on souhaite inclure les documents déjà traités (génération effectué)
        /// </summary>
        public Boolean InclureDocumentsTraites { get; set; }        
    }
}
