using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using IW;

namespace Lanlavik.GC.Common
{
    /// <summary> 
    /// Classe représentant la table gc_Journal
    /// </summary>
    [DataContract]
    public class Journal
    {
        #region Variables 

        /// <summary>
        /// Commentaire de l'action
        /// </summary>
        [DataMember]       
        public String Commentaire { get; set; }

        /// <summary>
        /// Date de création de l'action
        /// </summary>
        [DataMember]
        public DateTime DtCreation { get; set; }
        
        /// <summary>
        /// Identifiant de l'élément Journal
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Type de l'action
        /// </summary>
        [DataMember]
        public CommonCst.TypeEvenementJnalEnum TypeEvenementJnalId { get; set; }

        #endregion
    }
}
