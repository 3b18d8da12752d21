using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Les différentes propriétés d'un article pouvant être envoyé (à cocher) dans le paramètre des connecteurs.
    /// </summary>
    [Flags]
    [EnumDescription("ReferenceResources.GCGestCom.ProprieteArticleConnecteur")]
    // (a long: the properties that the connector screens name need more than 32 bits)
    public enum ProprieteArticleConnecteurEnum : long
    {
        /// <summary>
        /// Pour le code de l'article.
        /// </summary>
        [EnumValueDescription("CodeArticle", "CODAR")]
        CodeArticle = 0x01,

        /// <summary>
        /// Pour le code barre de l'article.
        /// </summary>
        [EnumValueDescription("CodeBarre", "CODBA")]
        CodeBarre = 0x02,

        /// <summary>
        /// Pour le code court de l'article.
        /// </summary>
        [EnumValueDescription("CodeCourt", "CODCO")]
        CodeCourt = 0x04,

        /// <summary>
        /// Pour la description courte de l'article.
        /// </summary>
        [EnumValueDescription("DescriptionCourte", "DECCO")]
        DescriptionCourte = 0x08,

        /// <summary>
        /// Pour la description longue de l'article.
        /// </summary>
        [EnumValueDescription("DescriptionLongue", "DECLO")]
        DescriptionLongue = 0x10,

        /// <summary>
        /// Pour la designation courte de l'article.
        /// </summary>
        [EnumValueDescription("DesignationCourte", "DESCO")]
        DesignationCourte = 0x20,

        /// <summary>
        /// Pour la designation longue de l'article.
        /// </summary>
        [EnumValueDescription("DesignationLongue", "DESLO")]
        DesignationLongue = 0x40,

        /// <summary>
        /// Pour la famille de l'article.
        /// </summary>
        [EnumValueDescription("Famille", "FAMIL")]
        Famille = 0x80,

        /// <summary>
        /// Pour l'image (du produit/article).
        /// </summary>
        [EnumValueDescription("Image", "IMAGE")]
        Image = 0x100,

        /// <summary>
        /// Pour le poids net de l'article.
        /// </summary>
        [EnumValueDescription("PoidsNet", "POINE")]
        PoidsNet = 0x200,

        /// <summary>
        /// Pour le prix HT de l'article.
        /// </summary>
        [EnumValueDescription("PrixHt", "PRIHT")]
        PrixHt = 0x400,

        /// <summary>
        /// Pour le prix de revient de l'article.
        /// </summary>
        [EnumValueDescription("PrixRevient", "PRIRE")]
        PrixRevient = 0x800,

        /// <summary>
        /// Pour la quantité de l'article.
        /// </summary>
        [EnumValueDescription("QtStock", "QTSTO")]
        QtStock = 0x1000,

        /// <summary>
        /// Pour l'unité de vente de l'article.
        /// </summary>
        [EnumValueDescription("UniteVente", "UNVEN")]
        UniteVente = 0x2000,

        /// <summary>
        /// Pour ZAlpha1 (de l'article).
        /// </summary>
        [EnumValueDescription("ZAlpha1", "ZALP1")]
        ZAlpha1 = 0x4000,

        /// <summary>
        /// Pour ZAlpha2 (de l'article).
        /// </summary>
        [EnumValueDescription("ZAlpha2", "ZALP2")]
        ZAlpha2 = 0x8000,

        /// <summary>
        /// Pour ZAlpha3 (de l'article).
        /// </summary>
        [EnumValueDescription("ZAlpha3", "ZALP3")]
        ZAlpha3 = 0x010000,

        /// <summary>
        /// Pour ZAlpha4 (de l'article).
        /// </summary>
        [EnumValueDescription("ZAlpha4", "ZALP4")]
        ZAlpha4 = 0x020000,

        /// <summary>
        /// Pour ZDate1 (de l'article).
        /// </summary>
        [EnumValueDescription("ZDate1", "ZDAT1")]
        ZDate1 = 0x040000,

        /// <summary>
        /// Pour ZDate2 (de l'article).
        /// </summary>
        [EnumValueDescription("ZDate2", "ZDAT2")]
        ZDate2 = 0x080000,

        /// <summary>
        /// Pour ZListe1 (de l'article).
        /// </summary>
        [EnumValueDescription("ZListe1", "ZLIS1")]
        ZListe1 = 0x0100000,

        /// <summary>
        /// Pour ZListe2 (de l'article).
        /// </summary>
        [EnumValueDescription("ZListe2", "ZLIS2")]
        ZListe2 = 0x0200000,

        /// <summary>
        /// Pour ZListe3 (de l'article).
        /// </summary>
        [EnumValueDescription("ZListe3", "ZLIS3")]
        ZListe3 = 0x0400000,

        /// <summary>
        /// Pour ZListe4 (de l'article).
        /// </summary>
        [EnumValueDescription("ZListe4", "ZLIS4")]
        ZListe4 = 0x0800000,

        /// <summary>
        /// Pour ZNum1 (de l'article).
        /// </summary>
        [EnumValueDescription("ZNum1", "ZNUM1")]
        ZNum1 = 0x01000000,

        /// <summary>
        /// Pour ZNum2 (de l'article).
        /// </summary>
        [EnumValueDescription("ZNum2", "ZNUM2")]
        ZNum2 = 0x02000000,

        /// <summary>
        /// Pour ZNum3 (de l'article).
        /// </summary>
        [EnumValueDescription("ZNum3", "ZNUM3")]
        ZNum3 = 0x04000000,

        /// <summary>
        /// Pour ZNum4 (de l'article).
        /// </summary>
        [EnumValueDescription("ZNum4", "ZNUM4")]
        ZNum4 = 0x08000000,
        // Named by the connector rules (part 013); no file shows their codes.
        [EnumValueDescription("TauxTVA", "TauxTVA")] TauxTVA = 0x10000000,
        [EnumValueDescription("PrixVenteTTC", "PrixVenteTTC")] PrixVenteTTC = 0x20000000,
        [EnumValueDescription("PrixExportConnecteur", "PrixExportConnecteur")] PrixExportConnecteur = 0x40000000,
        // Named by PrestashopRules (part 013), whose conversion switches on these names and on the names above for the other
        // properties: the same properties under other names, so the same values and codes.
        [EnumValueDescription("CodeArticle", "CODAR")] Reference = CodeArticle,
        [EnumValueDescription("DesignationCourte", "DESCO")] LibelleCourt = DesignationCourte,
        [EnumValueDescription("DesignationLongue", "DESLO")] LibelleLong = DesignationLongue,
        [EnumValueDescription("PrixHt", "PRIHT")] PrixVenteHt = PrixHt,
        [EnumValueDescription("QtStock", "QTSTO")] QtStockDispo = QtStock,
        [EnumValueDescription("UniteVente", "UNVEN")] CodeUniteVente = UniteVente,
        [EnumValueDescription("ZAlpha1", "ZALP1")] ZlAlpha1 = ZAlpha1,
        [EnumValueDescription("ZAlpha2", "ZALP2")] ZlAlpha2 = ZAlpha2,
        [EnumValueDescription("ZAlpha3", "ZALP3")] ZlAlpha3 = ZAlpha3,
        [EnumValueDescription("ZAlpha4", "ZALP4")] ZlAlpha4 = ZAlpha4,
        [EnumValueDescription("ZDate1", "ZDAT1")] ZlDate1 = ZDate1,
        [EnumValueDescription("ZDate2", "ZDAT2")] ZlDate2 = ZDate2,
        [EnumValueDescription("ZListe1", "ZLIS1")] ZlList1 = ZListe1,
        [EnumValueDescription("ZListe2", "ZLIS2")] ZlList2 = ZListe2,
        [EnumValueDescription("ZListe3", "ZLIS3")] ZlList3 = ZListe3,
        [EnumValueDescription("ZListe4", "ZLIS4")] ZlList4 = ZListe4,
        [EnumValueDescription("ZNum1", "ZNUM1")] ZlNum1 = ZNum1,
        [EnumValueDescription("ZNum2", "ZNUM2")] ZlNum2 = ZNum2,
        [EnumValueDescription("ZNum3", "ZNUM3")] ZlNum3 = ZNum3,
        [EnumValueDescription("ZNum4", "ZNUM4")] ZlNum4 = ZNum4,
        // Named by the connector screens (settings, property lookup); no file shows their codes: the names stand as the codes.
        [EnumValueDescription("ID", "ID")] ID = 0x80000000L,
        [EnumValueDescription("Titre", "Titre")] Titre = 0x100000000L,
        [EnumValueDescription("StockDepot", "StockDepot")] StockDepot = 0x200000000L,
        [EnumValueDescription("Multiconditionnements", "Multiconditionnements")] Multiconditionnements = 0x400000000L,
        [EnumValueDescription("PS_IMAGE_PATH_EXTERNE", "PS_IMAGE_PATH_EXTERNE")] PS_IMAGE_PATH_EXTERNE = 0x800000000L,
        [EnumValueDescription("Propriete1", "Propriete1")] Propriete1 = 0x1000000000L,
        [EnumValueDescription("Propriete2", "Propriete2")] Propriete2 = 0x2000000000L,
        [EnumValueDescription("Propriete3", "Propriete3")] Propriete3 = 0x4000000000L,
        [EnumValueDescription("Propriete4", "Propriete4")] Propriete4 = 0x8000000000L,
        [EnumValueDescription("POINT_ENTREE_PERSONNALISABLE_1", "POINT_ENTREE_PERSONNALISABLE_1")] POINT_ENTREE_PERSONNALISABLE_1 = 0x10000000000L,
        [EnumValueDescription("POINT_ENTREE_PERSONNALISABLE_2", "POINT_ENTREE_PERSONNALISABLE_2")] POINT_ENTREE_PERSONNALISABLE_2 = 0x20000000000L,
        [EnumValueDescription("POINT_ENTREE_PERSONNALISABLE_3", "POINT_ENTREE_PERSONNALISABLE_3")] POINT_ENTREE_PERSONNALISABLE_3 = 0x40000000000L,
        [EnumValueDescription("POINT_ENTREE_PERSONNALISABLE_4", "POINT_ENTREE_PERSONNALISABLE_4")] POINT_ENTREE_PERSONNALISABLE_4 = 0x80000000000L,
        [EnumValueDescription("POINT_ENTREE_REGIME_PRIX_1", "POINT_ENTREE_REGIME_PRIX_1")] POINT_ENTREE_REGIME_PRIX_1 = 0x100000000000L,
        [EnumValueDescription("POINT_ENTREE_REGIME_PRIX_2", "POINT_ENTREE_REGIME_PRIX_2")] POINT_ENTREE_REGIME_PRIX_2 = 0x200000000000L,
        [EnumValueDescription("Boolean_Commentaire_1", "Boolean_Commentaire_1")] Boolean_Commentaire_1 = 0x400000000000L,
        [EnumValueDescription("Boolean_Commentaire_2", "Boolean_Commentaire_2")] Boolean_Commentaire_2 = 0x800000000000L,
        [EnumValueDescription("Boolean_Commentaire_3", "Boolean_Commentaire_3")] Boolean_Commentaire_3 = 0x1000000000000L,
        [EnumValueDescription("Boolean_Commentaire_4", "Boolean_Commentaire_4")] Boolean_Commentaire_4 = 0x2000000000000L,
        // named by the connector's sending summary (the photo's address); no file shows its code: the next free bit, its name as code
        [EnumValueDescription("URLPhoto", "URLPhoto")] URLPhoto = 0x4000000000000L,
        // named by the connector settings screen: the mapping it keeps when the others are removed, the GC's article code
        [EnumValueDescription("CodeArticle", "CODAR")] RefInterneArticle = CodeArticle
    }
}
