using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.EntreeApplication
{
    /// <summary>
    /// Paramètre pour controle à l'entrée de l'application
    /// </summary>
    [DataContract]
    public class ControleEntreeApplicationParam
    {
        /// <summary>
        /// Code de l'entreprise facturante
        /// </summary>
        [DataMember]
        public string EntrepriseFacturanteCode { get; set; }

        /// <summary>
        /// Id de l'entreprise facturante
        /// </summary>
        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Indique si Isacompta est accessible.
        /// </summary>
        [DataMember]
        public bool EstIsacomptaAccessible { get; set; }

        /// <summary>
        /// Indique si le module super dossier est actif
        /// </summary>
        [DataMember]
        public bool EstModuleSDActif { get; set; }

        /// <summary>
        /// Indique si le dossier est ouvert sur un site central
        /// </summary>
        [DataMember]
        public bool EstSurUnSiteCentral { get; set; }

        /// <summary>
        /// Contient Id du site dans lequel est l'utilisateur
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Indique si le dossier est ouvert sur un logiciel de cuve
        /// </summary>
        [DataMember]
        public bool EstLogicielCuve { get; set; }
    }
}
