using System;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class InfosAppli - Container pour les infos de l'appli GC
    /// En paramètre pour l'activation
    /// </summary>
    [DataContract]
    public class InfoAppli
    {
        /// <summary>
        /// Property TypeImageFond
        /// </summary>
        /// <value>
        /// The type image fond.
        /// </value>
        [DataMember]
        public int TypeImageFond { get; set; }

        /// <summary>
        /// Property ImageFond
        /// </summary>
        /// <value>
        /// The image fond.
        /// </value>
        [DataMember]
        public string ImageFond { get; set; }

        /// <summary>
        /// Property LangueDefaut
        /// </summary>
        /// <value>
        /// The langue defaut.
        /// </value>
        [DataMember]
        public string LangueDefaut { get; set; }

        /// <summary>
        /// Property ApplicationGC
        /// </summary>
        /// <value>
        /// The application GC.
        /// </value>
        [DataMember]
        public CommonCst.LogicielGC ApplicationGC { get; set; }

        /// <summary>
        /// Property EstLogicielViticole
        /// </summary>
        /// <value>
        /// <c>true</c> if [est logiciel viticole]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstLogicielViticole { get; set; }

        /// <summary>
        /// Property VersionDEV
        /// </summary>
        /// <value>
        /// <c>true</c> if [version dev]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool VersionDEV { get; set; }

        /// <summary>
        /// Property EstModeCQL
        /// </summary>
        /// <value>
        /// <c>true</c> if [est mode CQL]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstModeCQL { get; set; }

        /// <summary>
        /// Property ModeNoReindexation
        /// </summary>
        /// <value>
        /// <c>true</c> if [mode no reindexation]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ModeNoReindexation { get; set; }

        /// <summary>
        /// Property ModeTraduction
        /// </summary>
        /// <value>
        /// <c>true</c> if [mode traduction]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ModeTraduction { get; set; }

        /// <summary>
        /// Property MultiProcess
        /// </summary>
        /// <value>
        ///   <c>true</c> if [multi process]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool MultiProcess { get; set; }

        /// <summary>
        /// Property PaysAppli
        /// Fournit le pays ou l'appli se trouve
        /// </summary>
        /// <value>
        /// The pays appli.
        /// </value>
        [DataMember]
        public string PaysAppli { get; set; }

        /// <summary>
        /// Property CopyRightClient
        /// </summary>
        /// <value>
        /// The copy right client.
        /// </value>
        [DataMember]
        public string CopyRightClient { get; set; }

        /// <summary>
        /// est Appli France
        /// </summary>
        /// <value>
        ///   <c>true</c> if [est appli france]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstAppliFrance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is appli italie.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is appli italie; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstAppliItalie { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is appli espagne.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is appli espagne; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstAppliEspagne { get; set; }

        /// <summary>
        /// est Appli hors France
        /// </summary>
        /// <value>
        ///   <c>true</c> if [est appli hors france]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EstAppliHorsFrance { get; set; }

        /// <summary>
        /// Accesseur permettant de renseigner le fait que la saisie des apurements est ouverte.
        /// </summary>
        /// <value>The acc saisie apurement est ouverte.</value>
        [DataMember]
        public bool SaisieApurementEstOuverte { get; set; }

        /// <summary>
        /// Accesseur permettant de renseigner le fait que la saisie des titres de mouvement est ouverte.
        /// </summary>
        /// <value>The acc saisie titre mouvement est ouverte.</value>
        [DataMember]
        public bool SaisieTitreMouvementEstOuverte { get; set; }

        /// <summary>
        /// Accesseur permettant de renseigner le fait que le logiciel soit en mode cuve
        /// </summary>
        /// <value>The acc logiciel cuve.</value>
        [DataMember]
        public bool EstLogicielCuve { get; set; }
      
        /// <summary>
        /// Indique s'il s'agit d'une application dont le pays est en Belgique
        /// </summary>
        [DataMember]
        public bool EstAppliBelge { get; set; }

        /// <summary>
        /// Indique la version majeure de l'application
        /// </summary>
        /// <value>
        /// The version majeure.
        /// </value>
        [DataMember]
        public string VersionMajeure { get; set; }
    }
}
