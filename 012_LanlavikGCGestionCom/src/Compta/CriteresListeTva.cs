using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Critères de recherche de la liste des TVA.
    /// </summary>
    [DataContract]
    public class CriteresListeTva
    {
        /// <summary>
        /// Date de réference pour laquelle sont recherchées les TVA.
        /// </summary>
        [DataMember(Name = "E")]
        public DateTime? DateReference { get; set; }

        /// <summary>
        /// Exercice pour lequel sont recupérées les informations de TVA.
        /// Paramètre obligatoire.
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public ExoComptaSocie Exercice { get; set; }

        /// <summary>
        /// Entreprice pour laquelle sont recupérées les informations de TVA.
        /// Si propriété non renseignée, les valeurs de TVA de toutes les entreprises sont recherchées.
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public EntrepriseFacturante Societe { get; set; }

        /// <summary>
        /// Indique si la requête de recherche des TVA retourne uniquement les TVA étalonnable.
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public bool TVAEtalon { get; set; }

        /// <summary>
        ///  Enumérateur des types de Tva.
        /// </summary>
        [DataMember(Name = "C")]
        public TypeTVA TypeTva { get; set; }
    }
}
