using System;
using System.Collections.Generic;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Holds the selection passed to the quantity discount spreading; an empty list means every
    /// incoming document line is spread.
    /// </summary>
    public class ParamRepartitionRemiseQuantitative
    {
        public ParamRepartitionRemiseQuantitative()
        {
            // Starts empty so callers can add ids without a null check; the setter is private, so
            // the list instance is never replaced.
            ListeDocumentEntrantId = new List<Guid>();
        }

        /// <summary>
        /// Liste des ID des lignes documents entrants sélectionnées.
        /// Si aucune sert pour toutes les répartir
        /// </summary>
        public List<Guid> ListeDocumentEntrantId
        {
            get;
            private set;
        }

    }
}
