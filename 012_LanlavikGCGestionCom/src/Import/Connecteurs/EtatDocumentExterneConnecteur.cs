using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Description de l'état d'un document externe
    /// </summary>
    [DataContractAttribute()]
    public class EtatDocumentExterneConnecteur
    {
        #region Property

        /// <summary>
        /// Code de l'état pour un systeme externe
        /// </summary>
        [DataMemberAttribute()]
        public string Code { get; set; }

        /// <summary>
        /// Identifiant du connecteur associé à l'état d'un document
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Identifiant unique de l'état d'un document attribué par le systeme externe
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid Id { get; set; }
        
        /// <summary>
        /// Libellé de l'état d'un document pour un systeme externe
        /// </summary>
        [DataMemberAttribute()]
        public string Libelle { get; set; }
        #endregion
    }
}
