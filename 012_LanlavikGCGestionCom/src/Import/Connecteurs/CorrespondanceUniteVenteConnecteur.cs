using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Maps one external sale unit to a GC code for one connector.
    /// </summary>
    [DataContract]
    public class CorrespondanceUniteVenteConnecteur: ICorrespondanceConnecteurBase
    {
        /// <summary>
        /// Obtient ou définit l'id 
        /// </summary>
        [Key, DataMember]
        public Guid Id
        {
            // Id of the mapping row itself. It is not the connector id.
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
            // GC code that the external key is translated to.
            get;
            set;
        }
        /// <summary>
        /// Obtient ou définit le libellé externe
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
            // The value matched against the data coming from the connector. LibelleExterne is only
            // its label.
            get;
            set;
        }


    }
}
