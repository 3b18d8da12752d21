using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Informations supplémentaires sur les mouvements extraits pour le calcul du stock
    /// </summary>
    [DataContract]
    public class CalculStockResultatCompl : CalculStockResultat
    {
        /// <summary>
        /// Quantité en vrac comptabilisé dans la table des mouvements entrée
        /// </summary>
        [DataMember]
        public Double QtEntree { set; get; }

        /// <summary>
        /// Quantité en vrac comptabilisé dans la table des mouvements Sortie
        /// </summary>
        [DataMember]
        public Double QtSortie { set; get; }

        /// <summary>
        /// Quantité en Commande
        /// </summary>
        [DataMember]
        public Double QtCommande { set; get; }

         /// <summary>
        /// Quantité en commande d'achat
        /// </summary>
        [DataMember]
        public Double QtCommandeAchat { set; get; }

        /// <summary>
        /// Quantité en Reserve
        /// </summary>
        [DataMember]
        public Double QtReservee { set; get; }

        /// <summary>
        /// Quantité en stock au début
        /// </summary>
        [DataMember]
        public Double QtStockDebut { set; get; }

        /// <summary>
        /// Quantité Disponible
        /// </summary>
        [DataMember]
        public Double QtDisponible { set; get; }

        /// <summary>
        /// Volume disponible au vrac
        /// </summary>
        [DataMember]
        public Double VolDisponible { set; get; }
    }
}
