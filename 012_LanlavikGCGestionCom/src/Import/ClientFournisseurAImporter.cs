/*
 * Fields shared by client and supplier records during import, built on TiersAImporter: billing,
 * accounting, excise and GRC information, delivery addresses, taxes and document settings. Each is
 * exposed as a data-contract member.
 */
using System;
using System.Collections.Generic;

using Lanlavik.CFGIP.General.Tiers;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class ClientFournisseurAImporter : TiersAImporter
    {
		[DataMember]
		public GestionMultiAdressesEnum LivrerAAdresseFact { get; set; }

        [DataMember]
        public InformationsGRC InformationsGRC { get; set; }

        /// <summary>
        /// ListeTaxes starts as an empty list when the instance is made with new;
        /// DataContractSerializer skips field initialisers, so after deserialization it holds the
        /// list from the payload, or null if that member is absent.
        /// </summary>
        [DataMember]
        public List<Taxe> ListeTaxes
        {
            get { return _listeTaxes; }
            private set { _listeTaxes = value; }
        }

        [DataMember]
        public InformationsFacturation  InformationsFacturation { get; set; }

        [DataMember]
        public bool TypeFacturationPresent { get; set; }

        [DataMember]
        public InformationsAccises InformationsAccises { get; set; }


        [DataMember]
        public InformationsComptables InformationsComptables { get; set; }

        /// <summary>
        /// Same private-setter pattern as ListeTaxes: callers can add to the list of delivery
        /// addresses but cannot swap it for another list.
        /// </summary>
        [DataMember]
        public List<AdresseLivraison> AdressesLivraisons
        {
            get { return _adressesLivraisons; }
            private set { _adressesLivraisons = value; }
        }

        [DataMember]
        public RegroupementsTransfertsDocuments RegroupementsTransfertsDocuments { get; set; }

        [DataMember]
        public ListeFormesDocuments ListeFormesDocuments { get; set; }

        #region attributs privés

        private List<Taxe> _listeTaxes = new List<Taxe>();
        private List<AdresseLivraison> _adressesLivraisons = new List<AdresseLivraison>();
        #endregion
    }
}
