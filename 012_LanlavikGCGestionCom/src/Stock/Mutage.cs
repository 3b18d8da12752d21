/*
 * Holds one mutage entry as a data contract. It carries the movement header (date, system date,
 * depot, company, piece number, optional client, comment) and links to a stock movement and an
 * accounting movement. Then come three groups of values: the alcohol used (volume, PMPA,
 * container), the must (product, volume, lot, PMPA, container) and the article made (degree,
 * losses, cost price, container, ProduitFabrique). ProduitUtilise and a list of MutageFourniture
 * lines complete it. Each member is written under a two-letter name and left out when it holds its
 * type's default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Mutage : IEnteteMvt
    {
        /// <summary>
        /// DataContractSerializer writes members that have no Order in ordinal order of their Name.
        /// ClientId, named BB, therefore comes after Fournitures, named BA, and renaming a code
        /// changes both the wire name and the member's position.
        /// </summary>
        [Key, DataMember(Name = "AA", EmitDefaultValue = false)]
        public Guid Id { get; set; }

        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public DateTime Dt { get; set; }

        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public DateTime DtSysteme { get; set; }

        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public Guid? ClientId { get; set; }

        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public string Commentaire { get; set; }

        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public Guid DepotId { get; set; }

        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public Guid SocieteId { get; set; }

        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public int NrPiece { get; set; }

        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public Guid MvtComptaMatId { get; set; }

        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public Guid MvtStockId { get; set; }

        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public Guid? NomenclatureId { get; set; }

        /// <summary>
        /// Volumes are non-nullable decimals, so a zero volume is omitted and reads back as zero.
        /// The PMPA members are nullable doubles, where null, not zero, marks a missing value.
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public decimal VolumeAlcoolUtilise { get; set; }

        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public double? PMPAAlcoolUtilise { get; set; }

        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public Guid? ContenantAlcoolUtiliseId { get; set; }

        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public Guid ProduitMoutId { get; set; }

        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public decimal VolumeMout { get; set; }

        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public Guid? LotMoutId { get; set; }

        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public double? PMPAMout { get; set; }

        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public Guid? ContenantMoutId { get; set; }

        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public double DegreArticleFabrique { get; set; }

        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public decimal? Pertes { get; set; }

        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public decimal? PrixRevientArticleFabrique { get; set; }

        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public Guid? ContenantArticleFabriqueId { get; set; }

        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public Lanlavik.GC.GestionCom.Produits.StockProduit ProduitFabrique { get; set; }

        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public Lanlavik.GC.GestionCom.Produits.StockProduit ProduitUtilise { get; set; }

        /// <summary>
        /// The setter is private, so callers add lines through the getter; a Mutage built with new
        /// starts with an empty list.
        /// </summary>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public List<MutageFourniture> Fournitures { get { return _fournitures; } private set { _fournitures = value; } }
        List<MutageFourniture> _fournitures = new List<MutageFourniture>();
    }
}
