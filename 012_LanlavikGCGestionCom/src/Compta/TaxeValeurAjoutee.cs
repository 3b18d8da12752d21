using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Entité TaxeValeurAjoutee.
    /// </summary>
    [DataContract]
    public class TaxeValeurAjoutee
    {
        /// <summary>
        /// Code de la TVA.
        /// </summary>
        [DataMember(Name = "A")]
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Date de début de la tva.
        /// </summary>
        [DataMember(Name = "H")]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la tva.
        /// </summary>
        [DataMember(Name = "I")]
        public DateTime? DateFin { get; set; }

        /// <summary>
        /// Indique si cette TVA est soumise à l'autoliquidation.
        /// </summary>
        [DataMember(Name = "F")]
        public bool EstTVAAutoliquidation { get; set; }

        /// <summary>
        /// Indique si cette TVA est soumise à l'étalonnement.
        /// </summary>
        [DataMember(Name = "E")]
        public bool EstTVAEtalon { get; set; }

        /// <summary>
        /// L'exercice pour laquelle cette tva est valide.
        /// </summary>
        [DataMember(Name = "C")]
        public int Exercice { get; set; }

        /// <summary>
        /// Informations d'identification de la TVA.
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public IdentificationTaxeValeurAjoutee Identification { get; set; }

        /// <summary>
        /// Indique si cette TVA est soumise à l'autoliquidation.
        /// </summary>
        [DataMember(Name = "G")]
        public bool NecessiteAutoLiquidation { get; set; }

        /// <summary>
        /// Identifiant interne de la société de cette tva.
        /// </summary>
        [DataMember(Name = "B")]
        public Guid Societe { get; set; }
    }
}
