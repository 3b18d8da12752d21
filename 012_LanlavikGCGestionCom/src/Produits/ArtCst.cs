using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Description du type de contenu d'une ArtList.
    /// </summary>
    public enum ArtListKind
    {

        /// <summary>
        /// Quelque chose qui ne s'utilise pas.
        /// </summary>
        None,

        /// <summary>
        /// Commercial, totaux et commentaires.
        /// </summary>
        alkCommercTotauxCommen,

        /// <summary>
        /// Commercial, non commercial, totaux et commentaires.
        /// </summary>
        alkCommercNonCommercTotauxCommen,

        /// <summary>
        /// Articles uniquement.
        /// </summary>
        alkArticles,

        /// <summary>
        /// Articles avec type.
        /// </summary>
        alkArticlesWithType,

        /// <summary>
        /// Commercial/Pied
        /// </summary>
        alkCom_Pieds,

        /// <summary>
        /// Commentaires.
        /// </summary>
        alkCommentaires,

        /// <summary>
        /// Totaux.
        /// </summary>
        alkTotal,

        /// <summary>
        /// ArticleAvecType et Capsule.
        /// </summary>
        alkSelectType,

        /// <summary>
        /// ArticleDeStock, ArticleNonCapsule et Capsule.
        /// </summary>
        alkStockSelectTypeCaps,

        /// <summary>
        /// ArticleStandard et ArticleNonStandard et Commentaire.
        /// </summary>
        alkArtCommerciaux,

        /// <summary>
        /// ArticleStandard avec que des lignes de stock.
        /// </summary>
        alkArtStocks,

        /// <summary>
        /// Liste des articles emballages et conditionnements.
        /// </summary>
        alkArt_Embal_Condi_Caps,

        /// <summary>
        /// Colis composés.
        /// </summary>
        alkColisComposes,

        /// <summary>
        /// Articles commerciaux avec les articles de type Colis Composé.
        /// </summary>
        alkArtComm_ColiComp,

        /// <summary>
        /// Liste des articles Palettes Std.
        /// </summary>
        alkPalettesStd,

        /// <summary>
        /// Liste des articles Palettes.
        /// </summary>
        alkPalettes,

        /// <summary>
        /// ArticleAvecType, ArticleNonCapsule et Capsule.
        /// </summary>
        alkSelectTypeCaps,

        /// <summary>
        /// Liste des articles type prestation.
        /// </summary>
        alkPrestation,

        /// <summary>
        /// Liste des articles emballages et conditionnements.
        /// </summary>
        alkArt_Embal_Condi,

        /// <summary>
        /// Articles de Type GC_Cuve.
        /// </summary>
        alkArtGCCuve,

        /// <summary>
        /// Articles de Type de stocks cuves.
        /// </summary>
        alkArtCuve,
		
		/// <summary>
		/// ArticleDeStock, ArticleNonCapsule et Capsule 
		/// </summary>
		alkStockSelectTypeCapsSaufAdditionnel,
		
		/// <summary>
		/// ArticleDeStock, ArticleNonCapsule, Capsule et Additionnel
		/// </summary>
		alkStockSelectTypeCapsEtAdditionnel,
        // named by the mixing entry's product lookup (no list restriction): no list kind under another name
        Indifferent = None,
        // named by the till settings' preferred-product choice (every family); no file shows its code
        ListeArticleLookupToutesFamilles = 24,
        // named by the other-article purchase entry (015: the container purchase articles of the tank software, the other purchase
        // articles); no file shows their codes: the next free values
        CONTENANT_ACHAT_SF_VRAC = 25,
        AUTRES_ACHAT_SF_VRAC = 26,
    }

    /// <summary>
    /// Constantes pour gérer l'héritage.
    /// </summary>
    /// <remarks>
    /// Grouper dans cette classe permet de rendre les constantes plus facilement accessibles.
    /// </remarks>
    public static class CapsuleListeCst
    {
        /// <summary>
        /// Enumération servant pour préciser le type d'une capsule-Liste.
        /// </summary>
        [DataContractAttribute]
        [Flags]
        public enum TypeCapsuleListeEnum
        {
            /// <summary>
            /// Capsule Liste personnalisée.
            /// </summary>
            [EnumMember]
            Personnalisee = 0x01,

            /// <summary>
            /// Capsule Liste Banalisée.
            /// </summary>
            [EnumMember]
            Banalisee = 0x02,

            /// <summary>
            /// Capsule Liste Neutre.
            /// </summary>
            [EnumMember]
            Neutre = 0x04,

            /// <summary>
            /// Capsule Liste Banalisée Acquittée.
            /// </summary>
            [EnumMember]
            BanaliseeAcquitte = 0x08,
            // Appended: no file shows the flag values of the members below (CapsuleRules reads them).
            [EnumMember]
            CapsuleFournisseurBanale = (1 << 4),
            [EnumMember]
            CapsuleFournisseurPersonnalisee = (1 << 5),
            [EnumMember]
            CapsuleClientPersonnalisee = (1 << 6),
            [EnumMember]
            CapsuleSortie = (1 << 7),
            // Appended: no file shows the flag values of the members below (RegistreCaveVenteRules reads them); Tous selects every kind.
            [EnumMember]
            RetraitPossibleCapsBanalNeutreOuNeutre = (1 << 8),
            [EnumMember]
            RetraitPossibleCapsuleOuverte = (1 << 9),
            // Appended: no file shows the flag values of the members below (ProduitDAL of part 014 reads them; Null, no flag, selects every capsule).
            [EnumMember]
            Null = 0,
            [EnumMember]
            SansCapsule = (1 << 10),
            [EnumMember]
            Commune = (1 << 11),
            [EnumMember]
            Bouchon = (1 << 12),
            [EnumMember]
            Recipient = (1 << 13),
            // named by callers; no file shows its code: every capsule, as Null
            [EnumMember]
            AvecPorteesDisparusIntermediaires = Null,
            [EnumMember]
            Tous = Personnalisee | Banalisee | Neutre | BanaliseeAcquitte | CapsuleFournisseurBanale | CapsuleFournisseurPersonnalisee | CapsuleClientPersonnalisee | CapsuleSortie | RetraitPossibleCapsBanalNeutreOuNeutre | RetraitPossibleCapsuleOuverte,
            // named by callers; no file shows its code (the whole list of the domain's capsules, as Null selects it)
            COMPLETE = Null,
            // named by callers; no file shows its code: every capsule kind, as Tous
            [EnumMember]
            Capsules = Tous,
            // named by callers (part 005's DRM print screen); no file shows its code: the capsule kinds of excise accounting (chosen: the four customs kinds)
            CapsulesComptaMat = Personnalisee | Banalisee | Neutre | BanaliseeAcquitte,
            // named by the regional settings entry; no file shows their codes: each the next free flag
            [EnumMember] CIVC = 1 << 14,
            [EnumMember] CIEL = 1 << 15,
            [EnumMember] Personalisee = 1 << 16,
            [EnumMember] CochePasDeCapsule = 1 << 17,
            // named by the re-entry line (015): the capsules under CRD (the customs kinds other than the neutral one) and those with the neutral
            // ones; no file shows their codes
            [EnumMember] SousCRD = Personnalisee | Banalisee | BanaliseeAcquitte,
            [EnumMember] NeutreEtSousCRD = SousCRD | Neutre,
            // named by the capsule-type update screen (its default origin and destination); no file shows its code: the next free flag
            [EnumMember] Stock = 1 << 18,
            // named by the family tasting entry (015); no file shows their codes: the next free flags
            ListeParTypeConditionnement = 524288, CapsulePasDeCRD = 1048576, ListeParTypeConditionnementAvecPasse = 2097152,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes (the next free flags)
            [EnumMember] SansPlafond = 4194304,
            [EnumMember] ParametreInterne = 8388608,
            // named by the cellar register sales entry (015); no file shows their codes: the next free flags
            CapsuleSap = 67108864, CapsuleRCC = 134217728,
            // named by the contract-work entry (015): capsules under CRD and without, as SousCRD and Neutre
            AvecCRD = SousCRD, SansCRD = Neutre, Acquittee = BanaliseeAcquitte,
            // named by the contract-work entry (015); no file shows their codes: the next free flags
            Utilisable = 16777216, Objectif = 33554432,
            // named by the dressing line (015): the capsules of a CRD apposition (those under CRD), and those put on the product
            // otherwise; no file shows the latter's flag: the next free bit
            CRD = SousCRD, AppositionSurProduit = 268435456,
        }
    }
}
