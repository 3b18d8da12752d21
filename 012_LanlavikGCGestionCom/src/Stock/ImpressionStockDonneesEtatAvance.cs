/*
 * Holds the descriptive side of an advanced stock print row. It covers company, depot, article
 * family, INAO fields, article, packaging, cuvée, lot, fiscal state and stock unit, plus nine
 * characteristic pairs. It also carries the movement's date, piece, client and supplier, and
 * capsule and lot commercialisation details. ImpressionStockIterationARTICLE exposes it as
 * DonneesEtatAvance next to the figure blocks, so this class carries codes and labels while the
 * totals live in the other blocks. Most members are strings, with each code and its label kept
 * side by side.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Members carry no Name or Order, so serialized names are the property names and
    /// DataContractSerializer writes them in alphabetical order. Renaming a property changes the
    /// data exchanged with any client of this contract.
    /// </summary>
    [DataContract]
    public class ImpressionStockDonneesEtatAvance
    {
        #region Public Properties

        [DataMember]
        public string CodeSociete { get; set; }

        [DataMember]
        public string LibSociete { get; set; }

        [DataMember]
        public string CodeDepot { get; set; }

        [DataMember]
        public string LibDepot { get; set; }

        [DataMember]
        public string FamArtCode { get; set; }

        [DataMember]
        public string FamArtLib { get; set; }

        [DataMember]
        public string FamVACode { get; set; }

        [DataMember]
        public string FamVALib { get; set; }

        [DataMember]
        public string FamVACouleur { get; set; }

        [DataMember]
        public string INAOAppel { get; set; }

        [DataMember]
        public string INAODenom { get; set; }

        [DataMember]
        public string ArtCode { get; set; }

        [DataMember]
        public string ArtLibCourt { get; set; }

        [DataMember]
        public string ArtLibLong { get; set; }

        [DataMember]
        public string CondiCode { get; set; }

        [DataMember]
        public string CondiLib { get; set; }

        [DataMember]
        public string CuveeLib { get; set; }

        [DataMember]
        public string CuveeCodeCompo { get; set; }

        [DataMember]
        public string LotCode { get; set; }

        [DataMember]
        public string EtatFiscLib { get; set; }

        [DataMember]
        public string EtatFiscCode { get; set; }

        [DataMember]
        public string DetDroitLib { get; set; }

        [DataMember]
        public string DetDroitCode { get; set; }

        [DataMember]
        public string UniteStockLib { get; set; }

        [DataMember]
        public string UniteStockCode { get; set; }

        /// <summary>
        /// Car1 to Car9 are nine parallel Code/Lib string pairs. A tenth characteristic needs both
        /// a Code and a Lib member to keep the pattern.
        /// </summary>
        [DataMember]
        public string Car1Code { get; set; }

        [DataMember]
        public string Car1Lib { get; set; }

        [DataMember]
        public string Car2Code { get; set; }

        [DataMember]
        public string Car2Lib { get; set; }

        [DataMember]
        public string Car3Code { get; set; }

        [DataMember]
        public string Car3Lib { get; set; }

        [DataMember]
        public string Car4Code { get; set; }

        [DataMember]
        public string Car4Lib { get; set; }

        [DataMember]
        public string Car5Code { get; set; }

        [DataMember]
        public string Car5Lib { get; set; }

        [DataMember]
        public string Car6Code { get; set; }

        [DataMember]
        public string Car6Lib { get; set; }

        [DataMember]
        public string Car7Code { get; set; }

        [DataMember]
        public string Car7Lib { get; set; }

        [DataMember]
        public string Car8Code { get; set; }

        [DataMember]
        public string Car8Lib { get; set; }

        [DataMember]
        public string Car9Code { get; set; }

        [DataMember]
        public string Car9Lib { get; set; }

        [DataMember]
        public string NatureMvtLibMvt { get; set; }

        [DataMember]
        public string CommentaireMvt { get; set; }

        /// <summary>
        /// DateMvt and DtSystemeMvt are both non-nullable, so a row without a movement still
        /// carries DateTime.MinValue in each.
        /// </summary>
        [DataMember]
        public DateTime DateMvt { get; set; }

        [DataMember]
        public DateTime DtSystemeMvt { get; set; }

        [DataMember]
        public string RefPieceMvt { get; set; }

        [DataMember]
        public string CodeClientMvt { get; set; }

        [DataMember]
        public string NomClientMvt { get; set; }

        [DataMember]
        public string CodeFournisseurMvt { get; set; }

        [DataMember]
        public string NomFournisseurMvt { get; set; }

        [DataMember]
        public string Emplacement { get; set; }

        /// <summary>
        /// Centilisation is decimal, like the volume figures elsewhere in these classes, whereas
        /// the capsule block holds its VolumeCapsule as a string.
        /// </summary>
        [DataMember]
        public decimal Centilisation { get; set; }

        [DataMember]
        public string CouleurCapsule { get; set; }

        /// <summary>
        /// TypeCapsule here is the ParametreCst enum, while ImpressionStockDonneesEtatCapsules
        /// stores its TypeCapsule as a string, so moving the value between the two blocks needs a
        /// conversion. DataContractSerializer writes enum values by member name, so renaming an
        /// enum member changes the serialized data.
        /// </summary>
        [DataMember]
        public ParametreCst.TypeCapsuleEnum TypeCapsule { get; set; }

        /// <summary>
        /// LotDtTirage is nullable, so null means no such date is held for the lot.
        /// </summary>
        [DataMember]
        public DateTime? LotDtTirage { get; set; }

        /// <summary>
        /// Both commercialisation members use the same nullable StockCst enum. They are set
        /// independently, and either one can be null while the other has a value.
        /// </summary>
        [DataMember]
        public StockCst.TypeCommercialisation? LotTypeCommercialisationId { get; set; }

        [DataMember]
        public StockCst.TypeCommercialisation? LotTypeCommercialisationComptaMatADate { get; set; }

        #endregion Public Properties
    }
}
