using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
	/// Classe regroupant la répartition des remises n'appartenant pas à un document (pour le catalogue ou la workflow)
	/// </summary>
    public class DocumentRepartitionRemiseInterop
    {
        /// <summary>
        /// Référence du document
        /// </summary>
        [ XmlElement ]
        public string DocumentId { get; set; }

        /// <summary>
        /// Montant de la remise pour les documents
        /// </summary>
        [ XmlElement ]
        public double RemiseHT { get; set; }

        /// <summary>
        /// Montant de la remise pour les documents
        /// </summary>
        [ XmlElement ]
        public double RemiseTTC { get; set; }
    }
}
