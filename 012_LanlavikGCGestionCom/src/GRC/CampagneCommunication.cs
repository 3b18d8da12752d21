using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Campagne de communication
    /// </summary>
    [DataContract]
    public class CampagneCommunication
    {
        /// <summary>
        /// Id de la période de l'action commerciale associée à la campagne de communication
        /// </summary>
        [DataMember]
        public Nullable<Guid> ActionCommercialePeriodeId { get; set; }

        /// <summary>
        /// Canal d'envoi
        /// </summary>
        [DataMember]
        public CanalEnvoiEnum CanalEnvoi { get; set; }

        /// <summary>
        /// Code Odyssey en mode mailing
        /// </summary>
        [DataMember]
        public string CodeOdyssey { get; set; }

        /// <summary>
        /// Date de création
        /// </summary>
        [DataMember]
        public DateTime DtCreation { get; set; }

        /// <summary>
        /// Date de l'envoi
        /// </summary>
        [DataMember]
        public Nullable<DateTime> DtEnvoi { get; set; }

        /// <summary>
        /// Email de l'émetteur
        /// </summary>
        [DataMember]
        public string EmailEmetteur { get; set; }

        /// <summary>
        /// Email de réponse
        /// </summary>
        [DataMember]
        public string EmailReponse { get; set; }

        /// <summary>
        /// Id de l'entreprise
        /// </summary>
        [DataMember]
        public Guid EntrepriseId { get; set; }

        /// <summary>
        /// passée à true si l'envoi a déjà été effectué
        /// </summary>
        [DataMember]
        public bool EstEnvoyee { get; set; }

        /// <summary>
        /// Flag indiquant si la campagne est terminée ou pas
        /// </summary>
        [DataMember]
        public bool EstTerminee { get; set; }

        /// <summary>
        /// Passé à true si visible
        /// </summary>
        [DataMember]
        public bool EstVisible { get; set; }

        /// <summary>
        /// Etape dans la création de la campagne de communication
        /// </summary>
        [DataMember]
        public EtapeCreationEnum EtapeCreation { get; set; }

        /// <summary>
        /// Id du filtre de sauvegarde
        /// </summary>
        [DataMember]
        public Nullable<Guid> FiltreSauvegardeId { get; set; }

        /// <summary>
        /// Option destinataires GRC
        /// </summary>
        [DataMember]
        public bool GRCDestinataire { get; set; }

        /// <summary>
        /// Destinataires GRC ouverts
        /// </summary>
        [DataMember]
        public bool GRCDestinataireOuvert { get; set; }

        /// <summary>
        /// Clé primaire
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Nb de destinataires (nb tiers du lot)
        /// </summary>
        [DataMember]
        public Nullable<int> NbDestinataires { get; set; }

        /// <summary>
        /// Nb de destinataires (nb tiers du lot) récupéré automatiquement pour scanmail
        /// </summary>
        [DataMember]
        public Nullable<int> NbDestinatairesPrecedent { get; set; }

        /// <summary>
        /// Nom de la campagne de communication
        /// </summary>
        [DataMember]
        public string NomCampagne { get; set; }

        /// <summary>
        /// Nom de l'émetteur
        /// </summary>
        [DataMember]
        public string NomEmetteur { get; set; }

        /// <summary>
        /// Type de tiers
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

    }
}
