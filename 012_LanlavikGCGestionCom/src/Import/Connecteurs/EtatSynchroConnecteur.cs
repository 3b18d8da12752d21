using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Représente l'état de la synchronisation d'un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class EtatSynchroConnecteur
    {
        #region Property

        /// <summary>
        /// Booleen qui determine si le connecteur est en attente de reception ou non
        /// </summary>
        [DataMemberAttribute()]
        public bool AttenteReception { get; set; }

        /// <summary>
        /// Date de dernier envoi du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtDernierEnvoi { get; set; }

        /// <summary>
        /// Date de dernière reception du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtDerniereReception { get; set; }

        /// <summary>
        /// Type d'état de synchronisation d'un connecteur (exemple : en cours de reception...)
        /// </summary>
        [DataMemberAttribute()]
        public TypeEtatSynchroConnecteurEnum TypeEtatSynchro { get; set; }

        #endregion
    }
}
