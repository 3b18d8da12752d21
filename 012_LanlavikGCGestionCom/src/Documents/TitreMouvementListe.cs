using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// A lightweight projection used for listings. It carries no DataContract attribute, so it
    /// follows the default serialization rules.
    /// </summary>
    public class TitreMouvementListe
    {
        public TitreMouvementListe() { }

        /// <summary>
        /// Identifiant de document (et du titre de mouvement depuis la V2.0.1.X)
        /// </summary>        
        public Guid Id { get; set; }

        /// <summary>
        /// Date du document.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Type du document.
        /// </summary>
        public string TypeTitreMvt { get; set; }

        /// <summary>
        /// Nr Document.
        /// </summary>
        public string NrDocument { get; set; }
    }

}
