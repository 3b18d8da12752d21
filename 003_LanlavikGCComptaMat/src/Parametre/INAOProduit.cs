/*
 * Holds one INAO product as a data contract whose properties are all marked DataMember, so every
 * one of them is serialized. Id is the integer key, marked with the Key attribute.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class INAOProduit
    {
        /// <summary>
        /// Code interprofession
        /// </summary>
        [DataMember]
        public string CodeInterprofession { get; set; }

        /// <summary>
        /// fk couleur
        /// </summary>
        [DataMember]
        public string CouleurId { get; set; }

        /// <summary>
        /// Pk INAOProduit
        /// </summary>
        [DataMember]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// This is an integer reference, while CouleurId, RevendicationCruId and ZoneViticoleId are
        /// strings.
        /// </summary>
        [DataMember]
        public int InaoDenominationId { get; set; }

        [DataMember]
        public string InaoProduitVarianteVariante { get; set; }

        /// <summary>
        /// Libelle INAO
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string RevendicationCruId { get; set; }

        [DataMember]
        public string ZoneViticoleId { get; set; }

        /// <summary>
        /// This object is set separately from CouleurId. Nothing in this class keeps the object and
        /// the id in step.
        /// </summary>
        [DataMember]
        public Couleur Couleur { get; set; }

        [DataMember]
        public RevendicCru RevendiCru { get; set; }
    }
}
