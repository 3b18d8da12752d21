using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Depot lookup criteria; SocieteId narrows to a single company, LstSocietesId to several.
    /// </summary>
    [DataContract]
    public class DepotLookupFilter
    {
        /// <summary>
        /// Code de la Société à utiliser dans le filtre
        /// </summary>
        [DataMember]
        public Guid? SocieteId { get; set; }

        /// <summary>
        /// Never null; an empty list adds no restriction.
        /// </summary>
        private List<Guid> _lstSocietesId = new List<Guid>();
        /// <summary>
        /// Code des Sociétés à utiliser dans le filtre
        /// </summary>
        [DataMember]
        public List<Guid> LstSocietesId
        {
            get { return _lstSocietesId; }
            private set { _lstSocietesId = value; }
        }

        /// <summary>
        /// Mode de la Société Dépôt Emplacement
        /// </summary>
        [DataMember]
        public CommonCst.ModeSocieDepotEmpltEnum? Mode { get; set; }

        /// <summary>
        /// Liste des Dépôts Id à afficher
        /// </summary>
        private List<Guid> _lstDepotsIdAAfficher = new List<Guid>();
        /// <summary>
        /// Empty by default; fills only when callers add depot ids.
        /// </summary>
        [DataMember()]
        public List<Guid> LstDepotsIdAAfficher
        {
            get { return _lstDepotsIdAAfficher; }
            private set { _lstDepotsIdAAfficher = value; }
        }
    }
}
