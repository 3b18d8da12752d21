using System;
using System.Runtime.Serialization;
using IW.Data.Criteria;
using System.Collections.Generic;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Informations sur une ligne du tableau du controle stock
    /// </summary>
    [DataContract]
    public class ConsultStockElement
    {
        /// <summary>
        /// Code Technique du produit, millesime ... selon la colonne
        /// </summary>
        [DataMember]
        public Guid? IdTechnique { get; set; }

        /// <summary>
        /// Id sous forme de string pour le produit, le client ... selon la colonne
        /// </summary>
        [DataMember]
        public string IdString { get; set; }

        /// <summary>
        /// Libelle à afficher dans la ligne
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Id de l'UniteStock sélectionné
        /// </summary>
        [DataMember]
        public string UniteStockId { get; set; }

        /// <summary>
        /// Quantité en stock
        /// </summary>
        [DataMember]
        public double QteStock { get; set; }
        
        /// <summary>
        /// Quantité en commande
        /// </summary>
        [DataMember]
        public double QteCommande { get; set; }

        /// <summary>
        /// Quantité reservé
        /// </summary>
        [DataMember]
        public double QteReserve { get; set; }
        
        /// <summary>
        /// Quantité commande achat
        /// </summary>
        [DataMember]
        public double QteCommandeAchat { get; set; }

        /// <summary>
        /// Volume du Stock dans l’unité du nombre d’unités choisies en critère
        /// </summary>
        [DataMember]
        public double VolStock { get; set; }

        /// <summary>
        /// Volume de Commandes dans l’unité du nombre d’unités choisies en critère
        /// </summary>
        [DataMember]
        public double VolCommande { get; set; }

        /// <summary>
        /// Volume Reservé dans l’unité du nombre d’unités choisies en critère
        /// </summary>
        [DataMember]
        public double VolReserve { get; set; }

        /// <summary>
        /// Volume Commande Achat dans l’unité du nombre d’unités choisies en critère
        /// </summary>
        [DataMember]
        public double VolCommandeAchat { get; set; }

        /// <summary>
        /// Critère représenté pas la ligne (null si ligne totale)
        /// </summary>
        [DataMember]
        public ConsultStockCritere ConsultStockCritere { get; set; }

        /// <summary>
        /// Type de produit représenté par la ligne opur la consultation stock viticole
        /// </summary>
        [DataMember]
        public ConsultStockTypeProduit ConsultStockTypeProduit { get; set; }

        /// <summary>
        /// Lists start empty for objects built in code. On deserialization the initializers do not
        /// run, and each list comes from the message through its private setter. Outside code can
        /// add items but cannot swap a list.
        /// </summary>
        private List<ConsultStockDetailDocument> _Commandes = new List<ConsultStockDetailDocument>();

        /// <summary>
        /// Liste des commandes vente correspondantes
        /// </summary>
        [DataMember]
        public List<ConsultStockDetailDocument> Commandes
        {
            get { return this._Commandes; }
            private set { this._Commandes = value; }
        }
        /// <summary>
        /// Informations viticoles pour la consultation des stocks viticoles
        /// </summary>
        [DataMember]
        public ConsultStockInfosViti ConsultStockInfosViti { get; set; }
        /// <summary>
        /// Detail holds ConsultStockDetail rows, one per emplacement. Details further down holds
        /// nested ConsultStockElement rows. The names differ by one letter, so check which one is
        /// meant.
        /// </summary>
        private List<ConsultStockDetail> _Detail = new List<ConsultStockDetail>();

        /// <summary>
        /// Collection de detail par emplacement
        /// </summary>
        [DataMember]
        public List<ConsultStockDetail> Detail
        {
            get { return this._Detail; }
            private set { this._Detail = value;}
        }

        private List<ConsultStockDetailDocument> _Reservations = new List<ConsultStockDetailDocument>();

        /// <summary>
        /// Liste des réservations
        /// </summary>
        [DataMember]
        public List<ConsultStockDetailDocument> Reservations
        {
            get { return this._Reservations; }
            private set { this._Reservations = value;}
        }

        /// <summary>
        /// Elements nest, since each child can carry its own Details, Detail and documents. The
        /// serializer writes the tree as given, so an element must not appear among its own
        /// descendants or serialization fails on the cycle.
        /// </summary>
        private List<ConsultStockElement> _Details = new List<ConsultStockElement>();
        /// <summary>
        /// Liste des details (pour le filtre par lot entre autre)
        /// </summary>
        [DataMember]
        public List<ConsultStockElement> Details
        {
            get { return this._Details; }
            private set { this._Details = value;}
        }

        /// <summary>
        /// Indique si on est sur une ligne de type lot de la consultation de stock 
        /// </summary>
        [DataMember]
        public bool GestionStockLot { get; set; }
    }
}
