using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.EntreeApplication
{
    /// <summary>
    /// These flags tell the service which checks to run when a folder is opened.
    /// </summary>
    [DataContract]
    public class FiltreEntreeDossier
    {
        /// <summary>
        /// Indique si le dossier s'ouvre sur un logiciel de cuve.
        /// </summary>
        [DataMember]
        public bool EstLogicielCuve { get; set; }

        /// <summary>
        /// Indique si le dossier est ouvert sur un site central.
        /// </summary>
        [DataMember]
        public bool EstSurUnSiteCentral { get; set; }

        /// <summary>
        /// Indique si le dossier dispose du module bon de livraison ou commande.
        /// </summary>
        [DataMember]
        public bool PossedeModuleBonLivraisonOuCommande { get; set; }

        /// <summary>
        /// Indique si le dossier dispose du connecteur import/export.
        /// </summary>
        [DataMember]
        public bool PossedeModuleImportExportConnecteur { get; set; }
        /// <summary>
        /// Indique si le dossier dispose du connecteur import clients
        /// </summary>
        [DataMember]
        public bool PossedeModuleImportClientsConnecteur { get; set; }

        /// <summary>
        /// Indique si le dossier dispose du module ERP.
        /// </summary>
        [DataMember]
        public bool PossedeModuleERP { get; set; }

        /// <summary>
        /// Indique si le dossier est ouvert sur un logiciel registre de cave.
        /// </summary>
        [DataMember]
        public bool EstRegistreDeCave { get; set; }

        /// <summary>
        /// Date du jour ouvrable.
        /// </summary>
        [DataMember]
        public DateTime DateTravailEntreeAppli { get; set; }
    }
}
