/*
 * Describes a VAT rate identified jointly by SocieteId, Exercice and CodeTVA, carrying a label and
 * a double Taux.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class TVA
    {
        /// <summary>
        /// All three [Key] properties together form the identity. Exercice is a string, not a date.
        /// </summary>
        [DataMember]
        [Key]
        public Guid SocieteId { get; set; }
        [DataMember]
        [Key]
        public string Exercice { get; set; }
        [DataMember]
        [Key]
        public string CodeTVA { get; set; }
        [DataMember]
        public string Libelle { get; set; }
        [DataMember]
        public double Taux { get; set; }

        public TVA()
        {

        }
    }
}
