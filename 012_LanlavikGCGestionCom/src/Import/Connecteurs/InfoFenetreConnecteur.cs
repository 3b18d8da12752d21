using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Information générique du connecteur envoyé par le metier 
    /// </summary>
    [DataContractAttribute()]
    public class InfoFenetreConnecteur
    {
        #region Property
        /// <summary>
        /// Connecteur concerné
        /// </summary>
        [DataMemberAttribute()]
        public Connecteur Connecteur { get; set; }

        /// <summary>
        /// Identifiant du connecteur pour lequel ouvrir la fenêtre
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Indique si la fenêtre doit être ouverte avec les informations du connecteur concerné
        /// </summary>
        [DataMemberAttribute()]
        public bool Dupliquer { get; set; }

        /// <summary>
        /// Indique si la modification du connecteur est temporaire
        /// </summary>
        [DataMemberAttribute()]
        public bool EstModificationTemporaire { get; set; }
        #endregion
    }
}
