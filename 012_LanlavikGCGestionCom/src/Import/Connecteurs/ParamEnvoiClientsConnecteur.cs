using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Paramètre d'un connecteur pour l'envoi de clients
    /// </summary>
    [DataContractAttribute()]
    public class ParamEnvoiClientsConnecteur
    {
        #region Property

        /// <summary>
        /// Code du filtre client
        /// </summary>
        [DataMemberAttribute()]
        public string CodeFiltre { get; set; }

        /// <summary>
        /// Identifiant du filtre à filtrer
        /// </summary>
        [DataMemberAttribute()]
        public Guid? IdFiltre { get; set; }

        /// <summary>
        /// Si vrai, les informations des contacts du client sont aussi envoyées
        /// </summary>
        [DataMemberAttribute()]
        public bool EnvoyerContacts { get; set; }

        /// <summary>
        /// Selection sur les clients
        /// </summary>
        [DataMemberAttribute()]
        public TypeSelectionEnvoiConnecteurEnum? SelectionClient { get; set; }
        #endregion
    }
}
