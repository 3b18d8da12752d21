using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité qui contient les données de:
    /// - Contact / Informations EDI et automatisation.
    /// </summary>
    [DataContract(Name = "InformationsEDI")]
    public class InformationsEDI
    {
        /// <summary>
        /// Id de fictifs outils fictif, de type Guid
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Les factures sont dématérialisées (Oui/Non)
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public bool DematerialisationFactures { get; set; }

        /// <summary>
        /// Nom de l'impression par défaut qui deviendra la forme de l'étiquette du colis
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string FormeEtiquetteColis { get; set; }

        /// <summary>
        /// Nom de l'impression par défaut qui deviendra la forme de l'étiquette de la palette
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string FormeEtiquettePalette { get; set; }

        /// <summary>
        /// Global Localisation Number (GLN) de Centralisation GLN_CME ou GLN_CNV
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string GLNCommande { get; set; }

        /// <summary>
        /// Global Localisation Number (GLN) de Facturation GLN_FME ou GLN_FAC
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public string GLNFacturation { get; set; }

        /// <summary>
        /// Global Localisation Number (GLN) de Lieu de livraison GLN_CLI
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public string GLNLivraison { get; set; }

        /// <summary>
        /// Exemplaires / Etiquette colis (saisie uniquement vis à vis du type d'impression associée soit en version fixe ou dynamique)
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int? NbExemplairesEtiquetteColis { get; set; }

        /// <summary>
        /// Exemplaires / Etiquette palette (saisie uniquement vis à vis du type d'impression associée soit en version fixe ou dynamique)
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int? NbExemplairesEtiquettePalette { get; set; }
    }
}
