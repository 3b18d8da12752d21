/*
 * Data contract gathering, for one SiteId, five lists of codes, three sets of Guids and an
 * EnvoyerPDF flag. Every collection starts empty on a new instance and has a private setter, so
 * callers fill them in place. Only EnvoyerPDF and SiteId can be assigned directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class SynchroSD
    {
        /// <summary>
        /// The code lists are List&lt;string&gt;, so adding the same code twice keeps both entries,
        /// and insertion order is kept.
        /// </summary>
        private List<string> _codesClientARecup = new List<string>();
        [DataMember]
        public List<string> CodesClientARecup
        {
            get { return _codesClientARecup; }
            private set { _codesClientARecup = value; }
        }

        private List<string> _codesFournisseursARecup = new List<string>();
        [DataMember]
        public List<string> CodesFournisseursARecup
        {
            get { return _codesFournisseursARecup; }
            private set { _codesFournisseursARecup = value; }
        }

        private List<string> _codesTransporteursARecup = new List<string>();
        [DataMember]
        public List<string> CodesTransporteursARecup
        {
            get { return _codesTransporteursARecup; }
            private set { _codesTransporteursARecup = value; }
        }

        private List<string> _codesCollaborateurARecup = new List<string>();
        [DataMember]
        public List<string> CodesCollaborateurARecup
        {
            get { return _codesCollaborateurARecup; }
            private set { _codesCollaborateurARecup = value; }
        }

        private List<string> _codesRepresentantARecup = new List<string>();
        [DataMember]
        public List<string> CodesRepresentantARecup
        {
            get { return _codesRepresentantARecup; }
            private set { _codesRepresentantARecup = value; }
        }

        /// <summary>
        /// The ids use HashSet&lt;Guid&gt;: Add returns false and changes nothing for an id already
        /// present, so each product id is held once, with no order guaranteed.
        /// </summary>
        private HashSet<Guid> _idsProduit = new HashSet<Guid>();
        [DataMember]
        public HashSet<Guid> IdsProduit
        {
            get { return _idsProduit; }
            private set { _idsProduit = value; }
        }

        private List<string> _codesVendeurARecup = new List<string>();
        [DataMember]
        public List<string> CodesVendeurARecup
        {
            get { return _codesVendeurARecup; }
            private set { _codesVendeurARecup = value; }
        }

        private HashSet<Guid> _idsDocument = new HashSet<Guid>();
        [DataMember]
        public HashSet<Guid> IdsDocument
        {
            get { return _idsDocument; }
            private set { _idsDocument = value; }
        }

        /// <summary>
        /// Unlike the collections, this flag has a public setter; it stays false until set.
        /// </summary>
        private bool _envoyerPDF;
        [DataMember]
        public bool EnvoyerPDF
        {
            get { return _envoyerPDF; }
            set { _envoyerPDF = value; }
        }

        private HashSet<Guid> _idsRelation = new HashSet<Guid>();
        [DataMember]
        public HashSet<Guid> IdsRelation
        {
            get { return _idsRelation; }
            private set { _idsRelation = value; }
        }

        /// <summary>
        /// Guid.Empty until assigned, since nothing here initializes it.
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }
    }
}
