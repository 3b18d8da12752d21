/*
 * Collects integrity-check results, one typed list per kind of record, and sends them as one data
 * contract. Each list starts empty and is exposed through a property with a private setter, so
 * callers fill it with Add instead of replacing it, while the data-contract serializer can still
 * assign it. No member sets Order, so members are serialized in alphabetical order of name. Field
 * initializers do not run when that serializer creates the object, so a list missing from the
 * incoming data is null after reading.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Divers.Integrite;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
    [DataContract(Name = "ControleIntegriteGlobal")]
    public class ControleIntegriteGlobal
    {
        /// <summary>
        /// Created at construction, so a new instance writes every list as empty rather than null.
        /// </summary>
        List<ControleIntegriteRapportDeTraitement> _listeControleIntegriteRapportDeTraitement = new List<ControleIntegriteRapportDeTraitement>();
        /// <summary>
        /// This list and the next one share an element type; the list an entry sits in is the only
        /// thing that separates the two sets of entries.
        /// </summary>
        List<ControleIntegriteHistoriqueOperationSurPropriete> _listeControleIntegriteHistoriqueOperationSurPropriDocument = new List<ControleIntegriteHistoriqueOperationSurPropriete>();
        List<ControleIntegriteHistoriqueOperationSurPropriete> _listeControleIntegriteHistoriqueOperationSurPropriDocDetail = new List<ControleIntegriteHistoriqueOperationSurPropriete>();
        List<ControleIntegriteJournalisationFusionClient> _listeControleIntegriteJournalisationFusionClient = new List<ControleIntegriteJournalisationFusionClient>();
        List<ControleIntegriteTPVRemboursement> _listeControleIntegriteTPVRemboursement = new List<ControleIntegriteTPVRemboursement>();
        /// <summary>
        /// Ordinary documents and deleted documents have separate lists and element types, so a
        /// deleted document goes in the list below, not in this one.
        /// </summary>
        List<ControleIntegriteDocument> _listeControleIntegriteDocument = new List<ControleIntegriteDocument>();
        List<ControleIntegriteDocumentSupprime> _listeControleIntegriteDocumentSupprime = new List<ControleIntegriteDocumentSupprime>();
        List<ControleIntegriteTPVMvtEspece> _listeControleIntegriteTPVMvtEspece = new List<ControleIntegriteTPVMvtEspece>();
        List<ControleIntegriteHistoriqueOperationDocument> _listeControleIntegriteHistoriqueOperationDocument = new List<ControleIntegriteHistoriqueOperationDocument>();
        List<ControleIntegriteHistoriqueOperationDocDetail> _listeControleIntegriteHistoriqueOperationDocDetail = new List<ControleIntegriteHistoriqueOperationDocDetail>();
        List<ControleIntegriteReglement> _listeControleIntegriteReglement = new List<ControleIntegriteReglement>();
        List<ControleIntegriteSyncEn> _listeControleIntegriteSyncEn = new List<ControleIntegriteSyncEn>();
        List<ControleIntegriteSyncLi> _listeControleIntegriteSyncLi = new List<ControleIntegriteSyncLi>();
        /// <summary>
        /// The getter returns the live list, so entries added through it are the ones written out.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteRapportDeTraitement> ListeControleIntegriteRapportDeTraitement
        {
            get { return _listeControleIntegriteRapportDeTraitement; }
            private set { _listeControleIntegriteRapportDeTraitement = value; }
        }

        /// <summary>
        /// Same element type as the next list; add each entry to the list that matches its source.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteHistoriqueOperationSurPropriete> ListeControleIntegriteHistoriqueOperationSurPropriDocument
        {
            get { return _listeControleIntegriteHistoriqueOperationSurPropriDocument; }
            private set { _listeControleIntegriteHistoriqueOperationSurPropriDocument = value; }
        }

        /// <summary>
        /// Counterpart of the previous list, for the detail-level entries.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteHistoriqueOperationSurPropriete> ListeControleIntegriteHistoriqueOperationSurPropriDocDetail
        {
            get { return _listeControleIntegriteHistoriqueOperationSurPropriDocDetail; }
            private set { _listeControleIntegriteHistoriqueOperationSurPropriDocDetail = value; }
        }

        [DataMember()]
        public List<ControleIntegriteJournalisationFusionClient> ListeControleIntegriteJournalisationFusionClient
        {
            get { return _listeControleIntegriteJournalisationFusionClient; }
            private set { _listeControleIntegriteJournalisationFusionClient = value; }
        }

        [DataMember()]
        public List<ControleIntegriteTPVRemboursement> ListeControleIntegriteTPVRemboursement
        {
            get { return _listeControleIntegriteTPVRemboursement; }
            private set { _listeControleIntegriteTPVRemboursement = value; }
        }

        [DataMember()]
        public List<ControleIntegriteDocument> ListeControleIntegriteDocument
        {
            get { return _listeControleIntegriteDocument; }
            private set { _listeControleIntegriteDocument = value; }
        }

        /// <summary>
        /// Holds ControleIntegriteDocumentSupprime records, each with the deletion date and amounts
        /// of the removed document.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteDocumentSupprime> ListeControleIntegriteDocumentSupprime
        {
            get { return _listeControleIntegriteDocumentSupprime; }
            private set { _listeControleIntegriteDocumentSupprime = value; }
        }

        /// <summary>
        /// Cash-movement records, each marked by its own Id key and tied to a till, a till day and
        /// a site.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteTPVMvtEspece> ListeControleIntegriteTPVMvtEspece
        {
            get { return _listeControleIntegriteTPVMvtEspece; }
            private set { _listeControleIntegriteTPVMvtEspece = value; }
        }

        [DataMember()]
        public List<ControleIntegriteHistoriqueOperationDocument> ListeControleIntegriteHistoriqueOperationDocument
        {
            get { return _listeControleIntegriteHistoriqueOperationDocument; }
            private set { _listeControleIntegriteHistoriqueOperationDocument = value; }
        }

        [DataMember()]
        public List<ControleIntegriteHistoriqueOperationDocDetail> ListeControleIntegriteHistoriqueOperationDocDetail
        {
            get { return _listeControleIntegriteHistoriqueOperationDocDetail; }
            private set { _listeControleIntegriteHistoriqueOperationDocDetail = value; }
        }

        /// <summary>
        /// Payment records, each marked by its ReglementId key.
        /// </summary>
        [DataMember()]
        public List<ControleIntegriteReglement> ListeControleIntegriteReglement
        {
            get { return _listeControleIntegriteReglement; }
            private set { _listeControleIntegriteReglement = value; }
        }

        [DataMember()]
        public List<ControleIntegriteSyncEn> ListeControleIntegriteSyncEn
        {
            get { return _listeControleIntegriteSyncEn; }
            private set { _listeControleIntegriteSyncEn = value; }
        }

        [DataMember()]
        public List<ControleIntegriteSyncLi> ListeControleIntegriteSyncLi
        {
            get { return _listeControleIntegriteSyncLi; }
            private set { _listeControleIntegriteSyncLi = value; }
        }
    }
}
