/*
 * Holds one company's share of a till day. It is marked by three Key properties (till, company and
 * day ids) and carries the company object, its cash movements, and the theoretical opening and
 * counted closing amounts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVJourneeCaisseSociete
    {
        #region Properties

        [Key()]
        [DataMember()]
        public Guid CaisseId { get; set; }

        [Key()]
        [DataMember()]
        public Guid SocieteId { get; set; }

        [Key()]
        [DataMember()]
        public Guid JourneeCaisseId { get; set; }

        [DataMember()]
        public EntrepriseFacturante Societe { get; set; }

        [DataMember()]
        public List<TPVMvtEspece> ListeMvtEspece
        {
            get { return _listeMvtEspece; }
            private set { _listeMvtEspece = value; }
        }

        /// <summary>
        /// Both amounts are nullable decimals, so a missing amount stays null instead of reading as
        /// 0.
        /// </summary>
        [DataMember()]
        public decimal? MtOuvertureTheorique { get; set; }

        [DataMember()]
        public decimal? MtClotureConstate { get; set; }

        /// <summary>
        /// This list starts empty for instances made with new, and its private setter means callers
        /// add movements to it rather than replace it.
        /// </summary>
        private List<TPVMvtEspece> _listeMvtEspece = new List<TPVMvtEspece>();


        #endregion
    }
}
