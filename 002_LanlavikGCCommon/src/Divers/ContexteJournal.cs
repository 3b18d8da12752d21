using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers
{
    /// <summary>
    /// Contient les informations à mettre dans le journal.
    /// </summary>
    [DataContract]
    public class ContexteJournal
    {
        /// <summary>
        /// Site
        /// </summary>
        [DataMember]
        public string CodeSite { get; set; }

        /// <summary>
        /// Société
        /// </summary>
        [DataMember]
        public string CodeSociete { get; set; }

        /// <summary>
        /// Nom du poste client.
        /// </summary>
        [DataMember]
        public string ComputerName { get; set; }

        /// <summary>
        /// Indique si elle s'effectue sur une locale sur un site central.
        /// </summary>
        [DataMember]
        public bool EstSurSiteCentral { get; set; }

        /// <summary>
        /// Id du site.
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Id de la société.
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Code de l'utilisateur.
        /// </summary>
        [DataMember]
        public string UserCode { get; set; }

        /// <summary>
        /// Indique si le dossier possède un site central avec plusieurs sociétés
        /// </summary>
        [DataMember]
        public bool PossedePlusieursSocietes { get; set; }
    }
}
