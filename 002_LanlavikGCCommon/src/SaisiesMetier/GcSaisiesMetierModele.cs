using Lanlavik.Data;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Tiers;
using System;

namespace Lanlavik.GC.Common.SaisiesMetier
{
    /// <summary>
    /// Both TAV values are required while sugar content and generated volume may be absent.
    /// </summary>
    public interface IChaptalisation
    {    
        Guid Id { get; set; }
        decimal TavApresChapta { get; set; }
        decimal TavAvantChapta { get; set; }
        Nullable<decimal> TeneurEnSucre { get; set; }
        Nullable<decimal> VolumeGenereFonteSucre { get; set; }
        /// <summary>
        /// Reference product given as a string identifier, unlike the Guid Id.
        /// </summary>
        String ProduitReferenceChaptalisationId { get; set; }
    }

    public interface ILotPdtDetail
    {
        Nullable<Guid> DepotId { get; set; }
        Nullable<Guid> LotId { get; set; }
        /// <summary>
        /// Depot and lot are optional, so a quantity can be recorded without either.
        /// </summary>
        decimal Quantite { get; set; }
    }

    /// <summary>
    /// Stored codes come from the second argument; values follow declaration order, so Aucun is 3,
    /// not 0.
    /// </summary>
    [EnumDescriptionAttribute("ReferenceResources.Commun.TypeAddition")]
    public enum TypeAdditionEnum
    {
         // Liqueur de tirage
        [EnumValueDescriptionAttribute("LIQUE", "LIQUE")]
        Liqueur,
    // Moût concentré rectifié
          [EnumValueDescriptionAttribute("MCR", "MCR")]
        MCR,
     // Sucre
        [EnumValueDescriptionAttribute("SUCRE", "SUCRE")]
        Sucre,

        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescriptionAttribute("AUCUN", "AUCUN")]
        Aucun,
         // No file shows the codes of the members below: their names stand as their codes.
         [EnumValueDescriptionAttribute("PoidsVolume", "PoidsVolume")] PoidsVolume,
         [EnumValueDescriptionAttribute("Volume", "Volume")] Volume,
         // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
         [EnumValueDescription("ProduitAdditionnel", "ProduitAdditionnel")] ProduitAdditionnel,
         // named by the chaptalisation entry (015: an addition of sugar, of alcohol, or not yet known); no file shows their codes:
         // their names stand as their codes, each the next free value
         [EnumValueDescription("AddSucre", "AddSucre")] AddSucre = 7,
         [EnumValueDescription("AddAlcool", "AddAlcool")] AddAlcool = 8,
         [EnumValueDescription("Inconnue", "Inconnue")] Inconnue = 9,
         // named by the disgorging entry (015): no addition, under its names; a grouped addition (liqueur and MCR), MCR only,
         // liqueur only; no file shows their codes: their names stand as their codes, each the next free value
         [EnumValueDescription("AUCUN", "AUCUN")] Aucune = Aucun, [EnumValueDescription("AUCUN", "AUCUN")] Pas = Aucun, [EnumValueDescription("AUCUN", "AUCUN")] AucuneAddition = Aucun,
         [EnumValueDescription("Groupee", "Groupee")] Groupee = 10,
         [EnumValueDescription("MCRSeule", "MCRSeule")] MCRSeule = 11,
         [EnumValueDescription("LiqueurSeule", "LiqueurSeule")] LiqueurSeule = 12,
         // named by the bottling screen (015) for the two addition kinds: the liqueur and the additional products under other names
         AdditionLiqueur = Liqueur, AdditionProduitAdditionnel = ProduitAdditionnel, Produit = ProduitAdditionnel,
    };
}
