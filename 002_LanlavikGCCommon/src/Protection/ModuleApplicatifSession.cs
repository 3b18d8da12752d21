namespace Lanlavik.GC.Common.Protection
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Le jeton d'un module applicatif (unique pour un utilisateur, sur un site)
    /// </summary>
    [DataContract]
    public class ModuleApplicatifSession
    {
        #region Proprietes
        /// <summary>
        /// Obtient ou définit la date du dernier renouvellement (Heure UTC)
        /// </summary>
        [DataMember]
        public DateTime DateDernierRenouvellement { get; set; }

        /// <summary>
        /// Obtient ou définit le jeton qui authentifie un pc client dans l'application
        /// </summary>
        [DataMember]
        public int Jeton { get; set; }

        /// <summary>
        /// Obtient ou définit le nom du module applicatif
        /// </summary>
        [DataMember]
        public string ModuleCode { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du site
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'utilisateur connecté
        /// </summary>
        [DataMember]
        public Guid UtilisateurId { get; set; }
        #endregion
    }
}
