/*
 * Describes one row of a document list: identity, company, type, number, date, client, TTC total,
 * site, seller and its detail lines. Every property is marked for XmlSerializer and as a
 * DataMember, and Id carries the Key attribute.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentListe
    {
        /// <summary>
        /// Initialised here, so DocumentDetailListe starts empty rather than null. It has only a
        /// getter, so callers fill it in place. XmlSerializer can also fill such a get-only list by
        /// adding to it.
        /// </summary>
        private List<DocumentDetailListe> _DocumentDetailListe = new List<DocumentDetailListe>();

        [Key]
        [XmlElement]
        [DataMember]
        public Guid Id { get; set; }

        [XmlElement]
        [DataMember]
        public string SocieteCode { get; set; }

        [XmlElement]
        [DataMember]
        public string TypeDocument { get; set; }

        [XmlElement]
        [DataMember]
        public string NrDocument { get; set; }

        [XmlElement]
        [DataMember]
        public DateTime Dt { get; set; }

        [XmlElement]
        [DataMember]
        public string ClientCode { get; set; }

        [XmlElement]
        [DataMember]
        public string ClientNomPrenom { get; set; } //chaine concaténée Nom/Prenom

        [XmlElement]
        [DataMember]
        public Guid TiersId { get; set; }

        /// <summary>
        /// decimal here, whereas the same amount in DocenBaseRGIteration's MontantTTC field is
        /// typed double.
        /// </summary>
        [XmlElement]
        [DataMember]
        public decimal MontantTTC { get; set; } //à récupérer pour les écarts règlement

        [XmlElement]
        [DataMember]
        public string SiteCode { get; set; }

        [XmlElement]
        [DataMember]
        public Guid VendeurId { get; set; }

        [XmlElement]
        [DataMember]
        public List<DocumentDetailListe> DocumentDetailListe
        {
            get
            {
                return _DocumentDetailListe;
            }

        }

        [XmlElement]
        [DataMember] //souvent un champ supp est remplit quand on lie ex Bl et Factures. permet de savoir si C'est le cas.
        public bool EstLienBalanceUtilise { get; set; }

    }
}
