using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de facturation de clients
    /// </summary>
    [DataContract]
    public class ClientBaseFacturation
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        public Guid ClientId { get; set; }

        /// <summary>
        /// Situation TVA
        /// </summary>
        [DataMember]
        public string SituationTVA { get; set; }

        /// <summary>
        /// Taux de ristourne de pied de document
        /// </summary>
        [DataMember]
        public double RistournePied { get; set; }

        /// <summary>
        /// Taux de réduction des lignes de document
        /// </summary>
        [DataMember]
        public double RemiseLigne { get; set; }

        /// <summary>
        /// Indicateur HT/TTC
        /// </summary>
        [DataMember]
        public TypeFacturation HtTtc { get; set; }

        /// <summary>
        /// Montant maximum d'encours autorisé, null si non défini (illimité)
        /// </summary>
        [DataMember]
        public double? MontantEncoursAutorise { get; set; }

        /// <summary>
        /// Catégorie tarifaire associée
        /// </summary>
        [DataMember]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        /// Site internet
        /// </summary>
        [DataMember]
        public string SiteInternet { get; set; }

        /// <summary>
        /// Numéro de TVA
        /// </summary>
        [DataMember]
        public string NrTva { get; set; }

        /// <summary>
        /// Numéro d'accise
        /// </summary>
        [DataMember]
        public string NrAccise { get; set; }
    }
}
