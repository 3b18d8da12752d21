using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Maps one external VAT code to a GC code and rate for one connector.
    /// </summary>
    [DataContract]
    public class CorrespondanceTVAConnecteur : ICorrespondanceConnecteurBase
    {
        /// <summary>
        /// Obtient ou définit l'id 
        /// </summary>
        [Key, DataMember]
        public Guid Id
        {
            // Id of the mapping row.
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
            // GC VAT code that the external key is translated to.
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
            // The key matched against incoming data.
            get;
            set;
        }
        /// <summary>
        /// Obtient ou définit le taux
        /// </summary>
        [DataMember]
        public decimal Taux
        {
            // A decimal rate. Whether it is written as 20 or 0.20 is not set here, so use the same
            // form as CodeGC's rate.
            get;
            set;
        }
    }
}
