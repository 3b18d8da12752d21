using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Commercial action with its periods. Its visibility flag is exposed through
    /// IVisibiliteEntite.
    /// </summary>
    [DataContract]
    public class ActionCommerciale : IVisibiliteEntite
    {
        #region Membre privé

        /// <summary>
        /// The initializer does not run on deserialization. A list missing from the message comes
        /// back null.
        /// </summary>
        private List<PeriodeGRC> _listePeriodesGRC = new List<PeriodeGRC>();

        #endregion

        #region Accesseurs

        /// <summary>
        /// Id de l'action commerciale [DataMember]
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Code de l'action commerciale [DataMember]
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Libelle de l'action commerciale [DataMember]
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
        /// <summary>
        /// Numero de l'action commerciale [DataMember]
        /// </summary>
        [DataMember]
        public int NumeroActionCommerciale { get; set; }
        /// <summary>
        /// Indique si l'action commerciale est periodique [DataMember]
        /// </summary>
        [DataMember]
        public bool EstPeriodique { get; set; }
        /// <summary>
        /// Visibilité de l'entité [DataMember]
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }
        /// <summary>
        /// Liste des périodes de l'action commerciale [DataMember]
        /// </summary>
        [DataMember]
        public List<PeriodeGRC> ListePeriodesGRC
        {
            get { return this._listePeriodesGRC; }
            // The private setter is for the serializer. Callers add periods to the existing list.
            private set { this._listePeriodesGRC = value; }
        }
        #endregion
    }
}
