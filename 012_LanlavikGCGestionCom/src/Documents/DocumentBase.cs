/*
 * Data-contract form of a commercial document. It holds header fields, nested sub-objects for
 * synthesis, stock accounting, information, third party, addresses, delivery and EDI data, and
 * lists of detail lines. DataContractSerializer carries only members marked DataMember, so Lignes
 * travels with the document while Consignes, Ristournes and Ports stay in memory only. All four
 * lists start empty when the object is built with new, so a caller can add to them without a null
 * check, though any setter can still replace a list with null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Comptabilite.MatiereStock;

namespace Lanlavik.GC.GestionCom.Documents
{

    [DataContract]
    public class DocumentBase
    {
        [Key, DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public String NrDocument { get; set; }

        [DataMember]
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DocumentSynthese DocumentSynthese { get; set; }

        [DataMember]
        public DocumentStockComptaMat DocumentStockComptaMat { get; set; }

        [DataMember]
        public DocumentInformation DocumentInformation { get; set; }

        [DataMember]
        public List<DocumentDetailBase> Lignes { get { return _Lignes; } set { _Lignes = value; } }
        private List<DocumentDetailBase> _Lignes = new List<DocumentDetailBase>();

        /// <summary>
        /// This list is not a DataMember. DataContractSerializer skips constructors and field
        /// initializers when it deserializes, so after a data-contract round trip this list is
        /// null, not empty.
        /// </summary>
        public List<DocumentDetailBase> Consignes { get { return _Consignes; } set { _Consignes = value; } }
        private List<DocumentDetailBase> _Consignes = new List<DocumentDetailBase>();

        public List<DocumentDetailBase> Ristournes { get { return _Ristournes; } set { _Ristournes = value; } }
        private List<DocumentDetailBase> _Ristournes = new List<DocumentDetailBase>();

        [DataMember]
        public DocumentTiers DocumentTiers { get; set; }

        [DataMember]
        public DocumentAdresse AdresseFacturation { get; set; }

        [DataMember]
        public DocumentAdresse AdresseLivraison { get; set; }

        public List<DocumentDetailBase> Ports { get { return _Ports; } set { _Ports = value; } }
        private List<DocumentDetailBase> _Ports = new List<DocumentDetailBase>();

        [DataMember]
        public DocumentLivraison DocumentLivraison { get; set; }

        /// <summary>
        /// Nullable, so "not specified" (null) stays distinct from an explicit false.
        /// </summary>
        [DataMember]
        public bool? EstAdresseLivraisonParDefaut { get; set; }

        [DataMember]
        public bool? EstAdresseFacturationParDefaut { get; set; }

        [DataMember]
        public DocumentInformationEDI DocumentInformationEDI { get; set; }
    }
}
