using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Entité permettant l'affichage du registre de cave
    /// </summary>
    [DataContract]
    public class RegistreCaveUI
    {
        #region Propriétés

        /// <summary>
        /// Initialised at construction, so Tables is never null for callers even when serialization
        /// supplies nothing.
        /// </summary>
        private List<CorresDetail> _Tables = new List<CorresDetail>();
        /// <summary>
        /// Table des correspondances
        /// </summary>
        [DataMember]
        public List<CorresDetail> Tables
        {
            get { return _Tables; }
            // Private setter so the serializer can replace the list while callers can only change
            // its contents.
            private set { _Tables = value; }
        }

        /// <summary>
        /// Same pattern as Tables: never null, and replaced only during deserialization.
        /// </summary>
        private List<RegCaveHisto> _Historique = new List<RegCaveHisto>();
        /// <summary>
        /// Historique des exports
        /// </summary>
        [DataMember]
        public List<RegCaveHisto> Historique
        {
            get { return _Historique; }
            private set { _Historique = value; }
        }

        /// <summary>
        /// Chemin de l'export
        /// </summary>
        [DataMember]
        public string CheminExport { get; set; }
        /// <summary>
        /// Mois sur lequel on exporte
        /// </summary>
        [DataMember]
        public DateTime MoisCourant { get; set; }
        #endregion

    }
}
