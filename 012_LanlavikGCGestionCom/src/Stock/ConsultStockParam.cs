using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Paramètres d'affichage et d'impression de la consultation de stock
    /// </summary>
    [DataContract]
    public class ConsultStockParam
    {
        /// <summary>
        /// Id de l'UniteStock sélectionné
        /// </summary>
        [DataMember]
        public string UniteStockId { get; set; }

        /// <summary>
        /// Created empty for objects built in code. Deserialization skips this initializer, and the
        /// private setter takes the list from the message. Other code can add or remove sort
        /// criteria but cannot replace the list.
        /// </summary>
        private List<ConsultStockCritere> _CriteresTri = new List<ConsultStockCritere>();
        
        /// <summary>
        /// Criteria for the sort of query
        /// </summary>
        [DataMember]
        public List<ConsultStockCritere> CriteresTri
        {
            get { return this._CriteresTri; }
            private set { this._CriteresTri = value; }
        }


        /// <summary>
        /// Mode of calcul of sums for grouping levels.
        /// </summary>
        [DataMember]
        public ConsultStockModeCalcul ConsultStockModeCalcul { get; set; }

        /// <summary>
        /// Width of the colums to print
        /// </summary>
        [DataMember]
        public int LargeurColonnes { get; set; }

        /// <summary>
        /// Indique si il faut imprimer les commandes dans le Carnet de commande
        /// </summary>
        [DataMember]
        public bool ImprimerCommandesCarnetCmd { get; set; }

        /// <summary>
        /// Indique si il faut imprimer les réservations dans le Carnet de commande
        /// </summary>
        [DataMember]
        public bool ImprimerReservationsCarnetCmd { get; set; }

        /// <summary>
        /// Nombre de chiffres après la virgule à afficher pour les quantité
        /// </summary>
        [DataMember]
        public int NbrChiffres { get; set; }
    }
}
