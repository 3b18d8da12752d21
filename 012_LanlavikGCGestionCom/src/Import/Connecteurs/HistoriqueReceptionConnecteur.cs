using System;
using System.Runtime.Serialization;

using Lanlavik.Data;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représentant l'historique des receptions d'un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class HistoriqueReceptionConnecteur
    {
        /// <summary>
        /// Code du connecteur pour la reception
        /// </summary>
        [DataMemberAttribute()]
        public string CodeConnecteur { get; set; }

        /// <summary>
        /// Code du tiers généré
        /// </summary>
        [DataMemberAttribute()]
        public string CodeTiers { get; set; }

        /// <summary>
        /// Code du tiers dans le systeme tiers
        /// </summary>
        [DataMemberAttribute()]
        public string CodeTiersExterne { get; set; }

        /// <summary>
        /// Identifiant du connecteur de reception
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Document généré dans le systeme GrainCulture
        /// </summary>
        [DataMemberAttribute()]
        public Guid? DocumentId { get; set; }

        /// <summary>
        /// Date d'édition du document
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtAchat { get; set; }

        /// <summary>
        /// Date et heure d'insertion du document 
        /// </summary>
        [DataMemberAttribute()]
        public DateTime DtIntegration { get; set; }

        /// <summary>
        /// Identifiant de l'état du document du systeme externe
        /// </summary>
        [DataMemberAttribute()]
        public Guid? EtatDocumentExterneId { get; set; }

        /// <summary>
        /// Identifiant unique de la réception
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid Id { get; set; }

        /// <summary>
        /// Montant TTC du document insérée
        /// </summary>
        [DataMemberAttribute()]
        public double? MontantTTC { get; set; }

        /// <summary>
        /// Nom du tiers généré l'historique de reception
        /// </summary>
        [DataMemberAttribute()]
        public string NomTiers { get; set; }

        /// <summary>
        /// Numéro du document généré
        /// </summary>
        [DataMemberAttribute()]
        public string NrDocument { get; set; }

        /// <summary>
        /// Numéro du document associée du système externe
        /// </summary>
        [DataMemberAttribute()]
        public string NrDocumentExterne { get; set; }

        /// <summary>
        /// Numéro du règlement associé au document
        /// </summary>
        [DataMemberAttribute()]
        public string NrReglement { get; set; }

        /// <summary>
        /// Prénom du tiers généré l'historique de reception
        /// </summary>
        [DataMemberAttribute()]
        public string PrenomTiers { get; set; }

        /// <summary>
        /// Identifiant du tiers généré 
        /// </summary>
        [DataMemberAttribute()]
        public Guid? TiersId { get; set; }

        /// <summary>
        /// Type de document généré
        /// </summary>
        [DataMemberAttribute()]
        public TypeDocumentEnum TypeDocumentGenere { get; set; }

        /// <summary>
        /// Type de donnée récupéré
        /// </summary>
        [DataMemberAttribute()]
        public TypeDonneesSynchroConnecteurEnum TypeDonneeSynchroConnecteur { get; set; }
    }
}
