using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour les classes de l'interface (non stockées en table)
    /// </summary>
    [DataContract]
    public class DRMDeclotureUI
    {
        #region PROPRIÉTÉS
        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of CampagneId property here.
        /// </summary>
        [DataMember]
        public Guid CampagneId { get; set; }

        /// <summary>
        /// Write a description of MoisDecloture property here.
        /// </summary>
        [DataMember]
        public DateTime MoisDecloture { get; set; }

        /// <summary>
        /// Write a description of Acceptation property here.
        /// </summary>
        [DataMember]
        public bool Acceptation { get; set; }

        /// <summary>
        /// Write a description of Commentaire property here.
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// The list is created only by the constructor path. A deserialized instance whose payload
        /// lacks Declotures keeps this field null, because the serializer skips field initializers.
        /// </summary>
        List<DRMDecloture> _Declotures = new List<DRMDecloture>();
        /// <summary>
        /// Write a description of Declotures property here.
        /// </summary>
        [DataMember]
        public List<DRMDecloture> Declotures { get { return _Declotures; } private set { _Declotures = value; } }
        #endregion
    }
}
