using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Information la fenêtre HistoriqueSynchroConnecteur
    /// </summary>
    [DataContractAttribute()]
    public class InfoFenetreHistoriqueSynchroConnecteur
    {
        #region Property

        /// <summary>
        /// Identifiant du connecteur concerné
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Code du connecteur pour le titre de la fenêtre
        /// </summary>
        [DataMemberAttribute()]
        public string CodeConnecteur { get; set; }

        #endregion
    }
}
