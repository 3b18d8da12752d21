/*
 * Serializable supply line owned by a NomencConsoLigne: a product taken from a depot with
 * quantity, Pmpa, stock unit and available quantity. It has optional location, lot, supplier,
 * Millesime, cuvee and Condi ids, plus the string codes EtatFiscalLogeId and DetentionDroitId.
 * Degre, VolAlcPur and VolUtilise are optional too.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class NomencConsoFourniture
    {
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public double Qt { get; set; }

        [DataMember]
        public double Pmpa { get; set; }

        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public Guid? EmplacementId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }

        [DataMember]
        public double QtDispo { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }

        [DataMember]
        public Guid? CondiId { get; set; }

        [DataMember]
        public string EtatFiscalLogeId { get; set; }

        [DataMember]
        public string DetentionDroitId { get; set; }

        /// <summary>
        /// Degre is a nullable double, but VolAlcPur and VolUtilise are nullable decimals; null
        /// means "not given", distinct from zero.
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }

        [DataMember]
        public decimal? VolAlcPur { get; set; }

        [DataMember]
        public decimal? VolUtilise { get; set; }
    }
}
