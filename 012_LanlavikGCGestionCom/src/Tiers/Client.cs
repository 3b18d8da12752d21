using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Représente un client.
    /// Permet de gérer les montants de remise ligne et pied qui sont exprimés en pourcentage.
    /// </summary>
    public class Client
    {
        /// <summary>
        ///  Identifiant du tiers
        /// </summary>
        [DataMember, Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Code du tiers client
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nom du client
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Nom complet du client
        /// </summary>
        [DataMember]
        public string NomComplet { get; set; }

        /// <summary>
        /// Indique si l'element est inutilisable
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Identifiant de l'adresse de facturation du client
        /// </summary>
        [DataMember]
        public Guid AdrFactId { get; set; }

        /// <summary>
        /// Identifiant de l'adresse de livraison du client
        /// </summary>
        [DataMember]
        public Guid AdrLivId { get; set; }

        /// <summary>
        /// Identifiant de la famille du tiers 
        /// </summary>
        [DataMember]
        public Guid FamilleTiersId { get; set; }
        
        /// <summary>
        /// Numéro de TVA intra-communautaire
        /// </summary>
        [DataMember]
        public string NrTva { get; set; }

        /// <summary>
        ///	Date de création
        /// </summary>
        [DataMember]
        public DateTime DtCre { get; set; }
        
        /// <summary>
        ///	Code du pays de taxation
        /// </summary>
        [DataMember]
        public string PaysTxId { get; set; }

        /// <summary>
        ///	Points de fidélité du client
        /// </summary>
        [DataMember]
        public int PtsFidelite { get; set; }

        /// <summary>
        /// Famille du tiers
        /// </summary>
        [DataMember]
        public FamilleTiers FamilleTiers { get; set; }

        /// <summary>
        /// AdressePostale
        /// </summary>
        [DataMember]
        public AdressePostale AdrFact { get; set; }

        /// <summary>
        /// AdressePostale
        /// </summary>
        [DataMember]
        public AdressePostale AdrLiv { get; set; }


        /// <summary>
        /// Pourcentage de remise pied
        /// </summary>
        [DataMember]
        public double RemisePied { get; set; }

        /// <summary>
        /// Pourcentage de remise ligne
        /// </summary>
        [DataMember]
        public double RemiseLigne { get; set; }

        /// <summary>
        /// Indique si ce client gère entièrement la dématérialisation de ses factures
        /// </summary>
        [DataMember]
        public bool GereDematerialisationFacture { get; set; }

        #region Champs complémentaires
        
        /// <summary>
        /// Catégorie tarifaire du client
        /// </summary>
        [DataMember]
        public string CategorieTarifaire { get; set; }
        
    	/// <summary>
        /// Numéro d'entrepeneur de transports
        /// </summary>
        [DataMember]
        public string NumUT { get; set; }

        /// <summary>
        /// numéro d'accise pour le client
        /// </summary>
        [DataMember]
        public string NrAccise { get; set; }

        /// <summary>
        /// Numéro CIF/NIF
        /// </summary>
        [DataMember]
        public string CifNif { get; set; }
        
        /// <summary>
        /// Type d'identification
        /// </summary>
        [DataMember]
        public int TypeIdentification { get; set; }

        /// <summary>
        /// Autre identification
        /// </summary>
        [DataMember]
        public string AutreIdentification { get; set; }

        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [DataMember]
        public string NrIdentification { get; set; }

        /// <summary>
        /// Pour un client, indique si on souhaite lui envoyer un mail automatique de synthèse de la vente dans le cadre d'une vente TPV.
        /// </summary>
        [DataMember]
        public bool EnvoyerMailDocTPV { get; set; }

        #endregion
    }
}
