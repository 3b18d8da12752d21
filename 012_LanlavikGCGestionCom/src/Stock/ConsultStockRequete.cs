using System;
using IW.Data.Criteria;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contient toutes les informations sur une requete MetaStock
    /// </summary>
    [DataContract(Namespace = "")]
    public class ConsultStockRequete
    {
        /// <summary>
        /// Critère principal
        /// </summary>
        [DataMember(Order = 0)]
        public ConsultStockCritere? ConsultStockCritere { get; set; }

        /// <summary>
        /// Informations saisies par l'utilisateur
        /// </summary>
        [DataMember(Order = 1)]
        public ConsultStockCriteresInfo ConsultStockCriteresInfo { get; set; }

        /// <summary>
        /// With Namespace "" and explicit Order values, members are written in Order sequence
        /// without a namespace. Renumbering or renaming them changes the XML the other side
        /// expects. The three lists below start empty in code and are filled from the message
        /// through their private setters.
        /// </summary>
        private GuidCollectionContainer _ListeSocietes = new GuidCollectionContainer();

        /// <summary>
        /// Liste de tous les codes sociétés sélectionnés
        /// </summary>
        [DataMember(Order = 2)]
        public GuidCollectionContainer ListeSocietes
        {
            get { return this._ListeSocietes; }
            private set { this._ListeSocietes = value; }
        }

        private GuidCollectionContainer _ListeDepots = new GuidCollectionContainer();

        /// <summary>
        /// Liste de tous les dépots sélectionnés
        /// </summary>
        [DataMember(Order = 3)]
        public GuidCollectionContainer ListeDepots
        {
            get { return this._ListeDepots; }
            private set { this._ListeDepots = value; }
        }

        private GuidCollectionContainer _ListeEmplacements = new GuidCollectionContainer();

        /// <summary>
        /// Liste de tous les emplacements sélectionnés
        /// </summary>
        [DataMember(Order = 4)]
        public GuidCollectionContainer ListeEmplacements
        {
            get { return this._ListeEmplacements; }
            private set { this._ListeEmplacements = value; }
        }

        /// <summary>Indique si on affiche les lots de stock = 0</summary>
        [DataMember(Order = 5)]
        public bool AfficherLotsStockZero { get; set; }
    }

}
