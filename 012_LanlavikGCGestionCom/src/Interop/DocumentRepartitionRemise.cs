using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
	/// Classe regroupant la répartition des remises n'appartenant pas à un document (pour le catalogue ou la workflow)
	/// </summary>
    public class DocumentRepartitionRemise
    {
        /// <summary>
        /// Référence du document
        /// </summary>
        [ Key ]
        [ DataMember ]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Montant de la remise pour les documents
        /// </summary>
        [ DataMember ]
        public decimal RemiseHT { get; set; }

        /// <summary>
        /// Montant de la remise pour les documents
        /// </summary>
        [ DataMember ]
        public decimal RemiseTTC { get; set; }
    }
}
