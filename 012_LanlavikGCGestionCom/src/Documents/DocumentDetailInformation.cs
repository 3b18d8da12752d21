/*
 * Data-contract record of the quantities, packaging, prices, weights and classification values of
 * one document line, linked to it by DocumentId and DocumentDetailId. Quantities and weights are
 * double while prices and Volume are decimal, so arithmetic that mixes them needs an explicit
 * cast. Nullable members can hold "absent" distinct from zero or Guid.Empty; the plain int and
 * double members cannot, and default to 0.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentDetailInformation
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid DocumentDetailId { get; set; }

        [DataMember]
        public Double Quantite { get; set; }

        /// <summary>
        /// Nullable, so an absent reference is null rather than Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid? EmballageId { get; set; }

        [DataMember]
        public Guid? NomenclatureId { get; set; }

        /// <summary>
        /// Volume is the only nullable decimal; null is distinct from a volume of zero.
        /// </summary>
        [DataMember]
        public Decimal? Volume { get; set; }

        [DataMember]
        public Double QuantiteUnitaire { get; set; }

        [DataMember]
        public Double QuantiteEnUniteStock { get; set; }

        [DataMember]
        public Int32 NbColis { get; set; }

        [DataMember]
        public Double QtParColis { get; set; }

        [DataMember]
        public String UniteVenteCode { get; set; }

        [DataMember]
        public Decimal PrixUnitaireHT { get; set; }

        [DataMember]
        public Decimal PrixUnitaireTTC { get; set; }

        [DataMember]
        public Guid? GratuiteId { get; set; }

        [DataMember]
        public Guid? TiersLivreId { get; set; }

        [DataMember]
        public double Quantite2 { get; set; }

        [DataMember]
        public double PoidsNet { get; set; }

        [DataMember]
        public double PoidsBrut { get; set; }

        [DataMember]
        public string TypeComposition { get; set; }

        [DataMember]
        public Guid? ConditionnementId { get; set; }

        /// <summary>
        /// int?, so "no value" is null rather than 0.
        /// </summary>
        [DataMember]
        public int? NrLigneParent { get; set; }

        [DataMember]
        public string DesignationLongueLigne { get; set; }

        /// <summary>
        /// These plain int members default to 0 when unset, so 0 cannot be told apart from "not
        /// provided".
        /// </summary>
        [DataMember]
        public int LibarId { get; set; }

        [DataMember]
        public int ArtAssEnId { get; set; }

        [DataMember]
        public int NrOrdre { get; set; }

        [DataMember]
        public string ZlListe1 { get; set; }

        [DataMember]
        public string ZlListe2 { get; set; }

        [DataMember]
        public bool EstArticleStat { get; set; }

        /// <summary>
        /// Tare affectée à la ligne.
        /// </summary>
        [DataMember]
        public Double Tare { get; set; }
    }
}
