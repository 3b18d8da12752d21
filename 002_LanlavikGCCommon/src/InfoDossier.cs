using System.Runtime.Serialization;
using System.ServiceModel;
using System;

namespace Lanlavik.GC.Common
{

    /// <summary>
    /// Classe d'infos pour AppelObjetServiceWMNet
    /// </summary>
	[DataContract]
    public class InfoDossier
    {
        #region Variables
        
        /// <summary>
        /// Possède un module stocks actif dans le Dossier
        /// </summary>
        [DataMember]
        public bool PossedeModuleStocksActif { get; set; }
        
        /// <summary>
        /// Possède l'option 'Apporteurs' activée 
        /// </summary>
        [DataMember]
        public bool PossedeOptionApporteursActive { get; set; }

        /// <summary>
        /// Possède un module pile barrique actif
        /// </summary>
        [DataMember]
        public bool PossedeModulePileBarriquesActif { get; set; }

        /// <summary>
        /// Possède un module entretiens actif
        /// </summary>
        [DataMember]
        public bool PossedeModuleEntretiensActif { get; set; }

        /// <summary>
        /// Possède un module effervescents actif
        /// </summary>
        [DataMember]
        public bool PossedeModuleEffervescentsActif { get; set; }

        /// <summary>
        /// Possède Gestion Relation Tiers actif
        /// </summary>
        [DataMember]
        public bool PossedeGestionRelationTiers { get; set; }

        /// <summary>
        /// Est Tiers Mainteneur Lanlavik configuré
        /// </summary>
        [DataMember]
        public bool EstTiersMainteneurLanlavik { get; set; }

        /// <summary>
        /// Dossier - Registre de cave activé
        /// </summary>
        [DataMember]
        public bool EstRegistreDeCave { get; set; }
        
        /// <summary>
        /// Dossier - Mode hébergé SAAS
        /// </summary>
        [DataMember]
        public bool PossedeModuleModeHebergeSAASActif { get; set; }

        /// <summary>
        /// Date de travail
        /// </summary>
        [DataMember]
        public DateTime DateTravail { get; set; }

        /// <summary>
        /// Langue par defaut du dossier
        /// </summary>
        [DataMember]
        public string LangueDefaut { get; set; }

        #endregion
    }
}
