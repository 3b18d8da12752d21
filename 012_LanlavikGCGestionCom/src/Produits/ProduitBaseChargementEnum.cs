using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Info de chargement pour un produit
    /// </summary>
    [Flags]
    public enum ProduitBaseChargementEnum
    {
        /// <summary>
        /// Flags enum: members combine with |, and None, 0, sets no bit. InfosDisposCoteNET
        /// (1+2+4+128+512+4096 = 4743) and InfosDisposCoteInterop (8+16+32+64+256+1024+2048 = 3448)
        /// share no bit and together cover all thirteen single flags, 8191. A flag added later
        /// belongs to neither set until it is listed in one of them.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Infos de ProduitGC
        /// </summary>
        [EnumMember]
        ProduitInfos = 1,

        /// <summary>
        /// Infos de la table produit_id
        /// </summary>
        [EnumMember]
        ProduitIdentification = 2,

        /// <summary>
        /// Infos de la table produit_carac
        /// </summary>
        [EnumMember]
        ProduitCaracteristique = 4,

        /// <summary>
        /// Image du produit
        /// </summary>
        [EnumMember]
        ProduitImage = 8,

        /// <summary>
        /// Description du produit
        /// </summary>
        [EnumMember]
        ProduitDescription = 16,

        /// <summary>
        /// Infos de la table produit_tarif
        /// </summary>
        [EnumMember]
        ProduitTarif = 32,

        /// <summary>
        /// Infos de la table produit_param_fiscal et produit_param_depense
        /// </summary>
        [EnumMember]
        ProduitInfosComptables = 64,

        /// <summary>
        /// Infos de la table produit_stock
        /// </summary>
        [EnumMember]
        Stock = 128,

        /// <summary>
        /// Infos provenant de la table lot
        /// </summary>
        [EnumMember]
        Lot = 256,

        /// <summary>
        /// Info publication
        /// </summary>
        [EnumMember]
        ProduitPublication = 512,

        /// <summary>
        /// Valeurs associées aux zones libres articles
        /// </summary>
        [EnumMember]
        ProduitZonesLibres = 1024,

        /// <summary>
        /// Infos spécifiques échanges Interop
        /// </summary>
        [EnumMember]
        ProduitComplementIterop = 2048,

        /// <summary>
        /// Infos de la table produit_stock
        /// </summary>
        [EnumMember]
        ProduitParamStockEtLot = 4096,
        // named by the connector's sending summary; no file shows them: chosen, the product's header and codes are its
        // information and identification, its accounting taxes, free values and movement complements the blocks of those names
        EnTetes = ProduitInfos,
        Codes = ProduitIdentification,
        TaxeComptables = ProduitInfosComptables,
        Valeurs = ProduitZonesLibres,
        ProduitMouvementCompl = ProduitParamStockEtLot,

        /// <summary>
        /// Ensemble des informations à renseigner sur le Net
        /// ProduitInfos +
        /// ProduitIdentification +
        /// ProduitCaracteristique +
        /// Stock +
        /// ProduitPublication +
        /// ProduitParamStockEtLot
        /// </summary>
        [EnumMember]
        InfosDisposCoteNET = ProduitInfos | ProduitIdentification | ProduitCaracteristique | Stock | ProduitPublication | ProduitParamStockEtLot,

        /// <summary>
        /// Ensemble des informations à renseigner côté Interop
        /// </summary>
        [EnumMember]
        InfosDisposCoteInterop = ProduitImage | ProduitDescription | ProduitTarif | ProduitInfosComptables | Lot | ProduitZonesLibres | ProduitComplementIterop,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        [EnumMember] Tout,
        // Appended: no file shows its code (ProduitBaseUIService reads it); chosen: the next free bit.
        [EnumMember]
        LesModulesIdentification = 8192,
        // Appended: no file shows its code (ArticleService reads it); chosen: the next free bit.
        [EnumMember]
        CHARGER_COMPLEMENT_GAMME = 16384,
        // Appended (ProduitBaseDAL reads them as flags; no file shows their values): the next free bits.
        [EnumMember] DepotDefaut = 32768,
        [EnumMember] Palette = 65536,
        [EnumMember] Proprietes = 131072,
        [EnumMember] CompositionNomenclature = 262144,
        // named by callers; no file shows its code
        AUCUN = None,
        INFOS_IDENTIFICATION_PRODUIT_BASE = 1048576,
        INFOS_PROPRIETES_ARTICLE = 2097152,
        ListeDescriptionsPourUnProduit = 4194304,
        ProduitSimple = 8388608,
        Simple = 16777216,
        // named by callers; no file shows its code: the next free bit
        [EnumMember] Configuration = 33554432,
        [EnumMember] ChargeCompletMemeSupprime = 67108864,
        // named by callers (the preferred-products list); no file shows their codes: chosen, the base product's
        // information and publication are other names of ProduitInfos and ProduitPublication, the mother product's id the next free bit
        ProduitBase = ProduitInfos,
        Publication = ProduitPublication,
        [EnumMember] ProduitMotherId = 134217728,
        // named by callers (the campaign statistics' product load); no file shows their codes: chosen, the base is the
        // product's information (ProduitInfos), its detail and its supplier references the next free bits
        [EnumMember] Base = ProduitInfos,
        [EnumMember] Detail = 268435456,
        [EnumMember] DetailReferenceFournisseur = 536870912,
        // named by the shipment's mixing entry: nothing and the characteristics under other names
        Aucun = None,
        CaracteristiquesProduit = ProduitCaracteristique,
        // named by the manufacturing order's print (ImprimerOrdreFabrication); no file shows its code: the next free bit
        [EnumMember] InfosComplementeInterop = 1073741824,
        // names the shipment prints give the same loads: stock and lot settings, none, free zones (and their list values), characteristics
        ParamStockEtLot = ProduitParamStockEtLot, SansChargement = None, ZonesLibres = ProduitZonesLibres, ZoneLibreListe = ProduitZonesLibres,
        Caracteristique = ProduitCaracteristique, Caracteristiques = ProduitCaracteristique,
        // named by the associated-articles print (the packagings); no file shows its value: the next free bit
        CONDI = 1 << 31,
        // named by the shipment entry and its dialogs; no file shows their codes: chosen, the blocks they name under other names
        Entete = ProduitInfos, Fiche = ProduitInfos | ProduitIdentification, Standard = ProduitInfos | ProduitIdentification,
        Clients = ProduitInfos, DonneesCommerciales = ProduitInfos | ProduitTarif,
        InfosComptables = ProduitInfosComptables, ProduitInfosTarifTvaUnite = ProduitInfos | ProduitTarif | ProduitInfosComptables,
        ProduitComplemente = ProduitInfos | ProduitComplementIterop,
        ProduitDominanteInfosUnites = ProduitInfos | ProduitCaracteristique,
        FicheLogistique = ProduitInfos | ProduitParamStockEtLot, ProduitEmballage = ProduitParamStockEtLot, ProduitConditionnement = ProduitParamStockEtLot,
        PaletteDefinitionGenerale = Palette,
        // named by the till's quick catalogue (its product list and sheet); no file shows their codes: chosen, the blocks they
        // name under other names (main data, purchase and sale prices, stock, the descriptions that hold the nutritional values)
        Principaux = ProduitInfos | ProduitIdentification | ProduitCaracteristique, Achat = ProduitTarif, Vente = ProduitTarif,
        Stocks = Stock | ProduitParamStockEtLot, SituationStock = Stock, ValeurNutritionnelles = ProduitDescription,
        // named by the till ticket; no file shows their codes and no bit is free: the blocks they name under other names (the
        // prices and the maximum discount in the price block, the sale unit and the slow-seller marks with the product's
        // information, and the stock of a product sold, which its cache drops after a sale)
        Prix = ProduitTarif, ChargerProduitRemiseMaximum = ProduitTarif, ChargerUniteVente = ProduitInfos,
        ChargerRalentisseurs = ProduitInfos, ProduitNonGerable = Stock,
    }
}
