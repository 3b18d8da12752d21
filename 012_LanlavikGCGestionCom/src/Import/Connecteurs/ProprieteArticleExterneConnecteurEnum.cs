using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Les différentes propriétés d'un article pouvant être récupéré par le connecteur.
    /// </summary>
    [Flags]
    [EnumDescription("ReferenceResources.GCGestCom.ProprieteArticleExterneConnecteur")]
    public enum ProprieteArticleExterneConnecteurEnum
    {
        /// <summary>
        /// Pour la réference de l'article
        /// </summary>
        [EnumValueDescription("Reference", "REFER")]
        Reference = 0x01,

        /// <summary>
        /// Pour le nom de l'article
        /// </summary>
        [EnumValueDescription("Nom", "NOM")]
        Nom = 0x02,

        /// <summary>
        /// Pour le resumé de l'article
        /// </summary>
        [EnumValueDescription("Resume", "RESUM")]
        Resume = 0x04,

        /// <summary>
        /// Pour le poids de l'article
        /// </summary>
        [EnumValueDescription("Poids", "POIDS")]
        Poids = 0x08,

        /// <summary>
        /// Pour le prix d'achat HT de l'article
        /// </summary>
        [EnumValueDescription("PrixAchatHT", "PRACH")]
        PrixAchatHT = 0x10,

        /// <summary>
        /// Pour la quantité de l'article
        /// </summary>
        [EnumValueDescription("Quantite", "QTE")]
        Quantite = 0x20,

        /// <summary>
        /// Pour la description de l'article
        /// </summary>
        [EnumValueDescription("Description", "DESCR")]
        Description = 0x40,

        /// <summary>
        /// Pour les images de l'article
        /// </summary>
        [EnumValueDescription("Images", "IMAGE")]
        Images = 0x80,

        /// <summary>
        /// Pour le prix de vente HT de l'article
        /// </summary>
        [EnumValueDescription("PrixVenteHT", "PRVEN")]
        PrixVenteHT = 0x100,

        /// <summary>
        /// Pour la largeur de l'article
        /// </summary>
        [EnumValueDescription("Largeur", "LARGE")]
        Largeur = 0x200,

        /// <summary>
        /// Pour la hauteur de l'article
        /// </summary>
        [EnumValueDescription("Hauteur", "HAUTE")]
        Hauteur = 0x400,

        /// <summary>
        /// Pour la profondeur de l'article
        /// </summary>
        [EnumValueDescription("Profondeur", "PRONF")]
        Profondeur = 0x800,

        /// <summary>
        /// Pour la référence fournisseur de l'article
        /// </summary>
        [EnumValueDescription("ReferenceFour", "REFFO")]
        ReferenceFour = 0x1000,

        /// <summary>
        /// Pour le fournisseur de l'article
        /// </summary>
        [EnumValueDescription("Fournisseur", "FOUR")]
        Fournisseur = 0x2000,

        /// <summary>
        /// Pour le fabricant de l'article
        /// </summary>
        [EnumValueDescription("Fabricant", "FABRI")]
        Fabricant = 0x4000,

        /// <summary>
        /// Pour l'ean 13 de l'article
        /// </summary>
        [EnumValueDescription("Ean13", "EAN13")]
        Ean13 = 0x8000,

        /// <summary>
        /// Pour l'UPC de l'article
        /// </summary>
        [EnumValueDescription("UPC", "UPC")]
        UPC = 0x10000,

        /// <summary>
        /// Pour la meta description de l'article
        /// </summary>
        [EnumValueDescription("MetaDescription", "MTDES")]
        MetaDescription = 0x20000,

        /// <summary>
        /// Pour la balise titre de l'article
        /// </summary>
        [EnumValueDescription("BaliseTitre", "BATTR")]
        BaliseTitre = 0x40000,

        /// <summary>
        /// Pour la date de dispo de l'article
        /// </summary>
        [EnumValueDescription("DateDispo", "DTDIS")]
        DateDispo = 0x80000,

        /// <summary>
        /// Pour la date d'ajout de l'article
        /// </summary>
        [EnumValueDescription("DateAjout", "DTAJT")]
        DateAjout = 0x100000,
        // Named by the connector rules (part 013); no file shows its code.
        [EnumValueDescription("Id", "Id")] Id = 0x200000,
        // named by callers (PrestashopRules, under the shop's field names); no file shows its code
        [EnumValueDescription("Keywords", "Keywords")] Keywords = 0x400000,
        [EnumValueDescription("Active", "Active")] Active = 0x800000,
        [EnumValueDescription("Online_only", "Online_only")] Online_only = 0x1000000,
        [EnumValueDescription("Visibability", "Visibability")] Visibability = 0x2000000,
        // Named by PrestashopRules (part 013), whose conversion switches on these names and on the names above for the other
        // properties: the same properties under the shop's field names, so the same values and codes.
        [EnumValueDescription("Resume", "RESUM")] DescriptionShort = Resume,
        [EnumValueDescription("Poids", "POIDS")] Weight = Poids,
        [EnumValueDescription("PrixAchatHT", "PRACH")] WholesalePrice = PrixAchatHT,
        [EnumValueDescription("Quantite", "QTE")] Quantity = Quantite,
        [EnumValueDescription("PrixVenteHT", "PRVEN")] Price = PrixVenteHT,
        [EnumValueDescription("Largeur", "LARGE")] Width = Largeur,
        [EnumValueDescription("Hauteur", "HAUTE")] Height = Hauteur,
        [EnumValueDescription("Profondeur", "PRONF")] Depth = Profondeur,
        [EnumValueDescription("ReferenceFour", "REFFO")] SupplierReference = ReferenceFour,
        [EnumValueDescription("UPC", "UPC")] Upc = UPC,
        [EnumValueDescription("BaliseTitre", "BATTR")] ListeBaliseTitre = BaliseTitre
    }
}
