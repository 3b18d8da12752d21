using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représentant l'historique des envois d'un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class HistoriqueEnvoiConnecteur
    {
        /// <summary>
        /// Code du connecteur lors de l'envoi
        /// </summary>
        [DataMemberAttribute()]
        public string CodeConnecteur { get; set; }

        /// <summary>
        /// Identifiant du connecteur à l'envoi
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Information sur le détail des données de l'envoi (articles/clients/documents)
        /// </summary>
        [DataMemberAttribute()]
        public string DetailEnvoi { get; set; }

        /// <summary>
        /// Date et heure de l'envoi
        /// </summary>
        [DataMemberAttribute()]
        public DateTime DtEnvoi { get; set; }

        /// <summary>
        /// Identifiant unique de l'entrée d'historique
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid Id { get; set; }

        /// <summary>
        /// Type de données synchronisées avec le connecteur
        /// </summary>
        [DataMemberAttribute()]
        public TypeDonneesSynchroConnecteurEnum TypeDonneeSynchroConnecteur { get; set; }

        /// <summary>
        /// Identifie quel article/client/document sont envoyés lors de la synchronisation 
        /// </summary>
        [DataMemberAttribute()]
        public TypeSelectionEnvoiConnecteurEnum TypeSelectionEnvoiConnecteur { get; set; }
    }
}
