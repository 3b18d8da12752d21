#region using
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe Lot
    /// </summary>
    [DataContract]
    public class Lot
    {
        #region prop
        /// <summary>
        /// Id de la ligne
        /// </summary>
        [DataMember()]
        [Data.KeyAttribute]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Numéro de lot
        /// </summary>
        [DataMember]
        public string NrLot
        {
            get;
            set;
        }

        /// <summary>
        /// Date de création
        /// </summary>
        [DataMember]
        public DateTime DateCreation
        {
            // DateCreation is not nullable. If it is never set it stays at DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// Date limite d'utilisation optimale
        /// </summary>
        [DataMember]
        public DateTime? DLUO
        {
            // DLUO and DLC are nullable because a lot may have neither date.
            get;
            set;
        }

        /// <summary>
        /// Date limite de consommation
        /// </summary>
        [DataMember]
        public DateTime? DLC
        {
            get;
            set;
        }

        /// <summary>
        /// Visibilité
        /// </summary>
        [DataMember]
        public int Visibilite
        {
            // Visibility is carried as a plain int.
            get;
            set;
        }

        /// <summary>
        /// Type de commercialisation
        /// </summary>
        [DataMember]
        public Stock.StockCst.TypeCommercialisation TypeCommercialisation
        {
            // Typed with the stock enum here, whereas LotInterop carries the same notion as an
            // int.
            get;
            set;
        }

        /// <summary>
        /// Date de tirage
        /// </summary>
        [DataMember]
        public DateTime? DtTirage
        {
            // The draw date is optional on a lot.
            get;
            set;
        }

        /// <summary>
        /// Indique si l'on doit écrire ce lot dans une table spécifique au fichier Externe de MAT.
        /// </summary>
        [DataMember]
        public bool EstInscritComptaMatCommercialisation
        {
            get;
            set;
        }
        #endregion

        #region ctor
        /// <summary>
        /// Ctor par défaut.
        /// </summary>
        public Lot() { }
        #endregion
    }
}
