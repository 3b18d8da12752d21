/*
 * Data contract for one row of a DRM balance. Its fields cover the line nature and sort order,
 * movement details (date, circulation mode, references, quantity, direction) and entry and exit
 * volumes in effective and AP terms. Many descriptive fields cover the VinAlc, its INAO labels,
 * capsules, countries, tax status, dematerialisation codes and the title recipient. Nullable
 * members tell an absent value apart from a default one. Non-nullable members fall back to
 * MinValue, 0 or the enum's zero member when unset.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Both attributes apply. Runtime serialization through Serializable covers every field, while
    /// DataContractSerializer writes only the DataMember members under their short names.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DRMBalanceIterationBALAN
    {
        #region Propriétés

        /// <summary>
        /// Each short Name is the element name on the wire, not the property name. Renaming a
        /// property leaves the format unchanged, but changing a Name breaks it, and every Name must
        /// stay unique across the class.
        /// </summary>
        [DataMember(Name = "A")]
        public DeclarationCst.NatureLigneDRMBalance NatureLigne { get; set; }

        [DataMember(Name = "B")]
        public int OrdreTri { get; set; }

        [DataMember(Name = "C")]
        public string Millesime { get; set; }

        [DataMember(Name = "D")]
        public string DetentionDroit { get; set; }

        [DataMember(Name = "E")]
        public string NatureMvt { get; set; }

        /// <summary>
        /// Dt, ReferenceDt and TitreDt are non-nullable, so a row that never sets them carries
        /// DateTime.MinValue. MoisDRM and DateAcquittement, by contrast, can be null.
        /// </summary>
        [DataMember(Name = "F")]
        public DateTime Dt { get; set; }

        [DataMember(Name = "G")]
        public ParametreCst.ModeCirculation ModeCircu { get; set; }

        [DataMember(Name = "H")]
        public string RefTitre { get; set; }

        [DataMember(Name = "I")]
        public string NrContratAchat { get; set; }

        [DataMember(Name = "J")]
        public string NrBordRetir { get; set; } 

        [DataMember(Name = "K")]
        public string TypeMvtProduit { get; set; }

        [DataMember(Name = "L")]
        public string ProduitDeriveLib { get; set; }

        [DataMember(Name = "M")]
        public string ProduitDerive { get; set; }

        [DataMember(Name = "N")]
        public decimal Centilisation { get; set; }

        [DataMember(Name = "O")]
        public string Distillerie { get; set; }

        [DataMember(Name = "P")]
        public string Relogement { get; set; }

        [DataMember(Name = "Q")]
        public string ReferencePiece { get; set; } 

        [DataMember(Name = "R")]
        public DateTime ReferenceDt { get; set; }

        [DataMember(Name = "S")]
        public string ReferencePieceAnnexe { get; set; }

        /// <summary>
        /// Quantite and Degre are double while the volumes are decimal. Combining them needs an
        /// explicit cast and brings in binary rounding.
        /// </summary>
        [DataMember(Name = "T")]
        public double Quantite { get; set; }

        /// <summary>
        /// Sens is a free string. Nothing in this class ties it to which of the entry or exit
        /// volume fields below is filled.
        /// </summary>
        [DataMember(Name = "U")]
        public string Sens { get; set; }

        [DataMember(Name = "V")]
        public decimal VolEffEntree { get; set; }

        [DataMember(Name = "W")]
        public decimal VolEffSortie { get; set; }

        [DataMember(Name = "X")]
        public decimal VolAPEntree { get; set; }

        [DataMember(Name = "Y")]
        public decimal VolAPSortie { get; set; }

        [DataMember(Name = "Z")]
        public string TypeContenant { get; set; }

        /// <summary>
        /// With no Order set, DataContractSerializer writes members in ordinal order of these
        /// Names, not in declaration order. The sequence runs A, AB, AC through AZ, then B, BA and
        /// so on; for example, AB comes after A and before B.
        /// </summary>
        [DataMember(Name = "AB")]
        public string EtatFiscal { get; set; }

        [DataMember(Name = "AC")]
        public string SortieTaxable { get; set; }

        [DataMember(Name = "AD")]
        public DateTime TitreDt { get; set; }

        [DataMember(Name = "AE")]
        public double Degre { get; set; }

        /// <summary>
        /// VinAlcId is nullable, so a row can exist without one. The VinAlc code and label strings
        /// can be null as well.
        /// </summary>
        [DataMember(Name = "AF")]
        public Guid? VinAlcId { get; set; }

        [DataMember(Name = "AG")]
        public string VinAlcCode { get; set; }

        [DataMember(Name = "AH")]
        public string VinAlcLib { get; set; }

        [DataMember(Name = "AI")]
        public string InaoAppellation { get; set; }

        /// <summary>
        /// Each INAO label has an int code beside it. An unset code reads 0, which cannot be told
        /// apart from a code that really is 0.
        /// </summary>
        [DataMember(Name = "AJ")]
        public int InaoAppellationCode { get; set; }

        [DataMember(Name = "AK")]
        public string InaoDenomination { get; set; }

        [DataMember(Name = "AL")]
        public int InaoDenominationCode { get; set; }

        [DataMember(Name = "AM")]
        public string InaoProduit { get; set; }

        [DataMember(Name = "AN")]
        public int InaoProduitCode { get; set; }

        [DataMember(Name = "AO")]
        public string CVI { get; set; }

        [DataMember(Name = "AP")]
        public string CodeInterprof { get; set; }

        [DataMember(Name = "AQ")]
        public string QualiteVin { get; set; }

        [DataMember(Name = "AR")]
        public string TypeVinAlc { get; set; }

        [DataMember(Name = "AS")]
        public string RevendicationCru { get; set; }

        [DataMember(Name = "AT")]
        public string SeparerCepage { get; set; }

        [DataMember(Name = "AU")]
        public string VinMillesime { get; set; }

        [DataMember(Name = "AV")]
        public string TypeVinMousseux { get; set; }

        [DataMember(Name = "AW")]
        public string TypeVinTranquille { get; set; }

        [DataMember(Name = "AX")]
        public string TypeVinDouxNaturel { get; set; }

        [DataMember(Name = "AY")]
        public string TypeAlcool { get; set; }

        [DataMember(Name = "AZ")]
        public string TypeProduitIntermediaire { get; set; }

        [DataMember(Name = "BA")]
        public string TypeCPHPetillant { get; set; }

        [DataMember(Name = "BB")]
        public string TypeRhumAntilles { get; set; }

        [DataMember(Name = "BC")]
        public string TypeBiereInf28 { get; set; }

        [DataMember(Name = "BD")]
        public string TypeBiereSup28 { get; set; }

        [DataMember(Name = "BE")]
        public string Couleur { get; set; }

        [DataMember(Name = "BF")]
        public string PaysTaxation { get; set; }

        [DataMember(Name = "BH")]
        public string PaysUE { get; set; }

        [DataMember(Name = "BI")]
        public string CPVente { get; set; }

        [DataMember(Name = "BJ")]
        public string RaisonSocialeTiersDoc { get; set; }

        [DataMember(Name = "BK")]
        public string SituationTVA { get; set; }

        [DataMember(Name = "BL")]
        public int NbMvtVinAlc { get; set; }

        [DataMember(Name = "BM")]
        public decimal MontantDocument { get; set; }

        [DataMember(Name = "BN")]
        public bool FinCampagne { get; set; }

        /// <summary>
        /// TypeCapsule, PrixVente and StatutMvtAcciseClient are nullable, so an absent value stays
        /// distinct from the enum's zero member or a price of 0.
        /// </summary>
        [DataMember(Name = "BO")]
        public ParametreCst.TypeCapsuleEnum? TypeCapsule { get; set; }


        [DataMember(Name = "BP")]
        public decimal? PrixVente { get; set; }

        [DataMember(Name = "BQ")]
        public ParametreCst.StatutMvtAcciseClient? StatutMvtAcciseClient { get; set; }

        [DataMember(Name = "BR")]
        public string TitreMvtEtCRD { get; set; }

        [DataMember(Name = "BS")]
        public string ProduitCode { get; set; }

        [DataMember(Name = "BT")]
        public bool EstVenteDirecte { get; set; }

        [DataMember(Name = "BU")]
        public string ProduitLib { get; set; }

        [DataMember(Name = "BV")]
        public int VentilationDMRCorse { get; set; }

        /// <summary>
        /// Both movement ids are nullable, so a row need not point to a movement or to a movement
        /// detail.
        /// </summary>
        [DataMember(Name = "BW")]
        public Guid? MvtComptaMatId { get; set; }

        [DataMember(Name = "BX")]
        public Guid? MvtComptaMatDetailId { get; set; }

        /// <summary>
        /// RegistreId is a non-nullable enum, so a row that never sets it carries that enum's zero
        /// value.
        /// </summary>
        [DataMember(Name = "BY")]
        public ParametreCst.Registre RegistreId { get; set; }

        [DataMember(Name = "BZ")]
        public Guid? ProduitId { get; set; }

        [DataMember(Name = "CA")]
        public DateTime? MoisDRM { get; set; }

        [DataMember(Name = "CB")]
        public string CodeAppInterprof { get; set; }

        [DataMember(Name = "CC")]
        public string CodeAppINAO { get; set; }

        [DataMember(Name = "CD")]
        public string VignetteSecu { get; set; }

        //Description du pays d'origine des produits
        [DataMember(Name = "CE")]
        public string PaysOrigine { get; set; }

        [DataMember(Name = "CF")]
        public string ProduitCouleurCaps { get; set; }

        //Code du pays d'origine des produits
        [DataMember(Name = "CG")]
        public string PaysOrigineCode { get; set; }

        //Indique si le pays d'origine est un pays UE ou non
        [DataMember(Name = "CH")]
        public string PaysOrigineUE { get; set; }

        /// <summary>
        /// CodeBalise and its twin CodeBalise2 share one nullable enum type, so a row can hold two
        /// codes, one or none.
        /// </summary>
        [DataMember(Name = "CI")]
        public Dematerialisation.CodeBaliseEnum? CodeBalise { get; set; }

        [DataMember(Name = "CJ")]
        public string LibelleCIEL { get; set; }

        [DataMember(Name = "CK")]
        public bool AvecCompensation { get; set; }

        [DataMember(Name = "CL")]
        public DateTime? DateAcquittement { get; set; }

        /// <summary>
        /// OrdreTriDemat is a second sort key, separate from OrdreTri; both read 0 when unset.
        /// </summary>
        [DataMember(Name = "CM")]
        public int OrdreTriDemat { get; set; }

        [DataMember(Name = "CN")]
        public string LibFiscal { get; set; }

        [DataMember(Name = "CO")]
        public TypeConditionnementEnum? TypeConditionnement { get; set; }

        [DataMember(Name = "CP")]
        public string Observations { get; set; }

        [DataMember(Name = "CQ")]
        public Dematerialisation.CodeBaliseEnum? CodeBalise2 { get; set;}

        [DataMember(Name = "CR")]
        public int TravailAFaconNbCapsules { get; set; }

        [DataMember(Name = "CS")]
        public decimal TravailAFaconCentilisationCapsule { get; set; }

        /// <summary>
        /// DegreDemat is nullable beside the non-nullable Degre, so it can stay empty while Degre
        /// reads 0.
        /// </summary>
        [DataMember(Name = "CT")]
        public double? DegreDemat { get; set; }

        [DataMember(Name = "CU")]
        public bool EstCRDTiers { get; set; }

        [DataMember(Name = "CV")]
        public string DestNrAcciseTitre { get; set; }

        [DataMember(Name = "CW")]
        public bool EstReserve { get; set; }

        [DataMember(Name = "CX")]
        public string TypeRegistreESChampagne { get; set; }

        /// <summary>
        /// TypeCommercialisation and VentilationChampagne are non-nullable enums, unlike
        /// TypeConditionnement. Every row therefore carries a value for them, their zero member
        /// when unset.
        /// </summary>
        [DataMember(Name = "CY")]
        public TypeCommercialisationEnum TypeCommercialisation { get; set; }

        [DataMember(Name = "CZ")]
        public Dematerialisation.Champagne.DRMDematChampagneCst.DestinationVentilationEnum VentilationChampagne { get;set; }

        [DataMember(Name = "DA")]
        public string DestNomTitre { get; set; }
        
        [DataMember(Name = "DB")]
        public string DestPrenomTitre { get; set; }

        #endregion
    }
}
