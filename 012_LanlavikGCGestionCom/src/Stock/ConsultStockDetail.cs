using System;
using System.Runtime.Serialization;
using IW.Data;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Represente une ligne du tableau du controle stock
    /// </summary>
    [DataContract]
    public class ConsultStockDetail
    {
        /// <summary>
        /// Code technique de la société
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Code technique du dépot
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Libelle du dépot
        /// </summary>
        [DataMember]
        public string DepotLibelle { get; set; }

        /// <summary>
        /// Code technique de l'emplacement
        /// </summary>
        [DataMember]
        public Guid EmplacementId { get; set; }

        /// <summary>
        /// Libelle de l'emplacement
        /// </summary>
        [DataMember]
        public string EmplacementLibelle { get; set; }

        /// <summary>
        /// Quantité en stock
        /// </summary>
        [DataMember]
        public double QteStock { get; set; }

        /// <summary>
        /// Quantité de Commandes
        /// </summary>
        [DataMember]
        public double QteCommande { get; set; }

        /// <summary>
        /// Quantité Reservé
        /// </summary>
        [DataMember]
        public double QteReserve { get; set; }

        /// <summary>
        /// Quantité of CommandesAchat
        /// </summary>
        [DataMember]
        public double QteCommandeAchat { get; set; }

        /// <summary>
        /// Stock unit of this row, held as a string Id like UniteStockId elsewhere in the stock
        /// consultation. Rows are gathered in ConsultStockElement.Detail, one per emplacement, and
        /// EmplacementId is not nullable. The Qte members hold the row's quantities, and the Vol
        /// members give the same four figures in the unit chosen as criterion.
        /// </summary>
        [DataMember]
        public string UniteStockId { get; set; }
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
        /// volume of CommandesAchat
        /// </summary>
        [DataMember]
        public double VolCommandeAchat { get; set; }
    }
}
