namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data;
	
    /// <summary>
    /// Informations d'un domaine
    /// </summary>
    [DataContract(Namespace = "")]
    public class InfosDomaine
    {
        /// <summary>
        /// Identifiant technique de la société du domaine
        /// </summary>
        [DataMember(Order = 0), Key()]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Identifiant technique du dépôt du domaine
        /// </summary>
        [DataMember(Order = 1), Key()]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Identifiant technique de l'entreprise fiscale rattachée à la société du domaine (*Ne pas utiliser. Déprécié au profit de EntrepriseFacturante.Id*)
        /// </summary>
        [DataMember(Order = 4)]
        public Guid? EntrFiscId { get; set; }

        /// <summary>
        /// Paramètres standards associés aux documents
        /// </summary>
        [DataMember(Order = 5)]
        public ParametresDocuments ParamDocuments { get; set; }
    }
}
