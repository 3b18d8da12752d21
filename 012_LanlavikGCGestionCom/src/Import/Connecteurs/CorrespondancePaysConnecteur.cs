using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Maps one external country to a GC code for one connector.
    /// </summary>
    [DataContract]
    public class CorrespondancePaysConnecteur : ICorrespondanceConnecteurBase
    {
        /// <summary>
        /// Obtient ou définit l'id 
        /// </summary>
        [Key, DataMember]
        public Guid Id
        {
            // Id of the mapping row, not a country id.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId
        {
            get;
            set;
        }
        /// <summary>
        /// Obtient ou définit le code dans GC
        /// </summary>
        [DataMember]
        public string CodeGC
        {
            // GC country code that the external key is translated to.
            get;
            set;
        }
        /// <summary>
        /// Obtient ou définit le libellé dans le connecteur
        /// </summary>
        [DataMember]
        public string LibelleExterne
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la clé externe
        /// </summary>
        [DataMember]
        public string IdentifiantExterne
        {
            // The key matched against incoming data. LibelleExterne is its label only.
            get;
            set;
        }
    }
}
