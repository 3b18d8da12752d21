using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Enuméré de visibilité dans le panel des visibilités
    /// </summary>
    [DataContract]
    public enum VisibiliteComptaMatEnum
    {
        /// <summary>
        /// Visibilité du panel des communes de production
        /// </summary>
        [EnumMember]
        CommunesProduction,
        /// <summary>
        /// Visibilité du panel millésime appliqué
        /// </summary>
        [EnumMember]
        Millesime,
        /// <summary>
        /// Visibilité du panel alcool fort
        /// </summary>
        [EnumMember]
        AlcoolFort,
        /// <summary>
        /// Visibilité du panel entreprise fiscale
        /// </summary>
        [EnumMember]
        EntrFisc,
        /// <summary>
        /// Visibilité du panel détention fiscale
        /// </summary>
        [EnumMember]
        DetentionDroit,
        /// <summary>
        /// Visibilité du panel capsule
        /// </summary>
        [EnumMember]
        Capsule,
        /// <summary>
        /// Visibilité du panel des paiement des droits
        /// </summary>
        [EnumMember]
        PaiementDroit,
        /// <summary>
        /// Visibilité du panel des paramètres de démat
        /// </summary>
        [EnumMember]
        DematDRM,
        // named by callers; no file shows its code
        Alcool_Pur,
        DPolice,
        VIN_ALCOOL,
        // named by callers (the stock print generator); no file shows its code
        LAP_Cron2,
        // named by callers (part 005's DRM closing, liquidation and INAO screens); no file shows its code
        Parametre,
        Liquidation,
        Concept,
        // named by the stock operation screens (blocked wine, product in stock); no file shows its code
        VisibiliteProduitVinAlcool,
        VisibMillesimeProduit,
        // named by callers (part 005's DRM print screen); no file shows its code (the preparation of declarations)
        PrepDeclaration = 100,
        // named by the inventory entry and its rules; no file shows their codes
        QteInventaireMillesime = 101,
        Degre = 102,
        GChamp_Is_Mil = 103,
        GChamp_Is_Alc = 104,
        // named by the register print (the tax-warehouse type panel, the spirits' entries/exits register); no file shows their codes
        PanelEntrFiscType = 105,
        ImpressionRegistreAlcoolFortEntreeSortie = 106,
        // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
        [EnumMember] ImpressionParfois = 107,
        [EnumMember] ComptaMatGC = 108,
        [EnumMember] CommentaireParametreRegional = 109,
        // named by the re-entry (015: the third-party CRD accounting); no file shows its code: the next free value
        [EnumMember] ComptaTiersCRD = 110,
        // named by the wine and alcohol family entry (the favourite and wine/alcohol lists); no file shows their codes (free values)
        [EnumMember] VisiListeFavori = 111,
        [EnumMember] VisiListeVinAlc = 112,
        // named by the blend entry (015: the vintages); no file shows its code: the next free value
        Millesimes = 113,
        // named by the declassification entry (015: the declared wines and alcohols); no file shows its code: the next free value
        VinsEtAlcoolsDeclaratifs = 114,
        // named by the family tasting entry (015); no file shows their codes: the next free values
        PaiementCRD = 115, CapsulesDegustationFamille = 116, PaiementDroitDegustationFamille = 117,
        // Appended: named by the bottling and consumption screens (015); no file shows their values: the next free numbers.
        Millésime = Millesimes, // the vintages, under the blend entry's name
        [EnumMember] DegreAlcool = 118,
        [EnumMember] NumDetentionDroit = 119,
        // the name the cellar register (015's SaisieRegistreCaveModule) gives the fiscal warehouse's visibility
        VISIBLE_COMPTAMAT_ENTRFISC = EntrFisc,
        // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its code
        [EnumMember] ArticleDroitsTaxes = 120,
        // named by the advanced stock print (015's ImpressionStockAvanceeModule); no file shows their codes
        [EnumMember] EstAppliFranceVisible = 121,
        [EnumMember] TotalAlcoolVTVTVisible = 122,
        // named by the cellar register sales entry (015); no file shows its code: the next free value
        DegreAlcoolFort = 125,
        // named by the contract-work entry (015); no file shows their codes: the next free values
        D = 126, ParametreCompta = 127, ParametreComptaFonctionGeneraleDroit = 128,
        // named by the miscellaneous movements entry (015); no file shows their codes: the next free values
        ComptaTypeDroitPaiement = 129, ComptaAfficherMillesime = 123, ComptaVolPur = 124,
        // named by the invoicing company module (015: the notice sent once its fiscal warehouses changed); no file shows its code: the next free value
        [EnumMember] Visible = 130,
    }
}
