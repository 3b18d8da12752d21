using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe contenant les infos relatives au nouveau dossier
    /// </summary>
    [DataContract]
    public class InfoNouveauDossier
    {
        #region Variables

        /// <summary>
        /// Code du nouveau dossier
        /// </summary>
        [DataMember]
        public String Code { get; set; }

        /// <summary>
        /// Code du dossier de référence
        /// </summary>
        [DataMember]
        public String CodeDossierReference { get; set; }

        /// <summary>
        /// Code du dossier compta
        /// </summary>
        [DataMember]
        public String CodeDossierCompta { get; set; }

        /// <summary>
        /// DataSource de la base de données du nouveau dossier
        /// </summary>
        [DataMember]
        public String DataSource { get; set; }

        /// <summary>
        /// Raison sociale du nouveau dossier
        /// </summary>
        [DataMember]
        public String RaisonSociale { get; set; }

        /// <summary>
        /// Type de logiciel pour initialisation du dossier comptable
        /// </summary>
        [DataMember]
        public CommonCst.LogicielGC TypeLogiciel { get; set; }

        /// <summary>
        /// Activité du dossier (= pays winsig du nouveau dossier)
        /// </summary>
        [DataMember]
        public String Activite { get; set; }

        /// <summary>
        /// Chemin du SVG (pour dossier gestion)
        /// </summary>
        [DataMember]
        public String CheminSVGCompta { get; set; }

        #endregion
    }
}
