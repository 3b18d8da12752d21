using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe contenant les éléments du contrôle d'intégrité
    /// </summary>
    [DataContract]
    public abstract class ControleIntegrite
    {
        #region Variables

        /// <summary>
        /// Date système
        /// </summary>
        [DataMember(Name = "DtSysteme")]
        public DateTime DtSysteme { get; set; }

        /// <summary>
        /// Empreinte du produit
        /// </summary>
        [DataMember(Name = "Empreinte")]
        public String Empreinte { get; set; }

        /// <summary>
        /// EMpreinte Precedente
        /// </summary>
        [DataMember(Name = "EmpreintePrecedente")]
        public String EmpreintePrecedente { get; set; }

        /// <summary>
        /// Numéro de l'enregistrement
        /// </summary>
        [DataMember(Name = "NrEnregistrement")]
        public Int32 NrEnregistrement { get; set; }
        
        /// <summary>
        /// SEL Statique
        /// </summary>
        [DataMember(Name = "SelStatique")]
        public String SelStatique { get; set; }

        /// <summary>
        /// SEL Variable
        /// </summary>
        [DataMember(Name = "SelVariable")]
        public String SelVariable { get; set; }

        #endregion
    }
}
