using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représentant l'historique des synchronisations des erreurs d'un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class HistoriqueErreurConnecteur
    {
        #region Property
        /// <summary>
        /// Code du connecteur d'envoi
        /// </summary>
        [DataMemberAttribute()]
        public string CodeConnecteur { get; set; }

        /// <summary>
        /// Code du tiers externe
        /// </summary>
        [DataMemberAttribute()]
        public string CodeTiersExterne { get; set; }

        /// <summary>
        /// Identifiant du connecteur d'envoi de l'erreur
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Détail de l'erreur de synchroniation
        /// </summary>
        [DataMemberAttribute()]
        public string DetailErreur { get; set; }

        /// <summary>
        /// Date et heure de l'apparition de l'erreur
        /// </summary>
        [DataMemberAttribute()]
        public DateTime DtErreur { get; set; }

        /// <summary>
        /// Date et heure du traitement de l'erreur
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtTraitementManuel { get; set; }

        /// <summary>
        ///  Identifiant unique de l'enregistrement d'historique
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid Id { get; set; }
        /// <summary>
        /// Justification de l'erreur
        /// </summary>
        [DataMemberAttribute()]
        public string Justification { get; set; }

        /// <summary>
        /// Nom externe de l'erreur du document
        /// </summary>
        [DataMemberAttribute()]
        public string NomExterne { get; set; }

        /// <summary>
        /// Numéro du document connecteur
        /// </summary>
        [DataMemberAttribute()]
        public string NrDocumentExterne { get; set; }

        /// <summary>
        /// Prénom externe de l'erreur du document
        /// </summary>
        [DataMemberAttribute()]
        public string PrenomExterne { get; set; }

        /// <summary>
        /// Type de donnée synchronisée possédant l'erreur
        /// </summary>
        [DataMemberAttribute()]
        public TypeDonneesSynchroConnecteurEnum TypeDonneeSynchroConnecteur { get; set; }

        /// <summary>
        /// Détail du type d'erreur synchronisée
        /// </summary>
        [DataMemberAttribute()]
        public TypeErreurSynchroConnecteurEnum TypeErreurSynchroConnecteur { get; set; }

        /// <summary>
        /// Type de l'erreur de la synchronisation
        /// </summary>
        [DataMemberAttribute()]
        public TypeSynchroConnecteurEnum TypeSynchroConnecteur { get; set; }

        #endregion
    }
}
