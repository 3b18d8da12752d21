// Missing from the first commit: the product constants that the GestionCom entities type their
// properties with. The members are the names their callers (parts 009, 013, 014, 015) use; no file
// shows their stored codes (EnumHelper.GetDataValue, PdxStruc.TypeElement), so each name is its code.
// Spellings of the same notion are one member (characteristic N: Caracteristique1..9).
namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        /// <summary>Notion that an element of a product code composition stands for.</summary>
        public enum CompoCodeNotion
        {
            Aucun,
            Caracteristique1,
            Caracteristique2,
            Caracteristique3,
            Caracteristique4,
            Caracteristique5,
            Caracteristique6,
            Caracteristique7,
            Caracteristique8,
            Caracteristique9,
            Famille,
            FamilleComm,
            ContientFamille,
            CpArticleFamilleVinAlc,
            CCArticle,
            Produit,
            TypeArticle,
            Cuvee,
            Millesime,
            Annee,
            Date,
            Chrono,
            Lot,
            Conditionnement,
            CondiProduit,
            CondiSite,
            Emballage,
            EmballageAchat,
            MvtStockConditionnement,
            Couleur,
            Aspect,
            Cepage,
            Classe,
            Espece,
            Genre,
            Nuance,
            Taille,
            Modele,
            Molette,
            Presentation,
            Etiquetage,
            AuxilTechni,
            QualiteTraiteInto,
            ReproductionBovine,
            ElevageMax,
            Section,
            ZoneGeo,
            OriginePrincipale,
            OriginePrincipale2,
            OriginePrincipale3,
            PremierDescriptif,
            DeuxiemeDescriptif,
            TroisiemeDescriptif,
            CategorieSaisie,
            EstPublieBalance,
            TAXGEST_FAMILLE,
            NONUTILISE,
            // named by callers; no file shows its code
            CinquiemeCaracteristique,
            DeuxiemeCaracteristique,
            PremiereCaracteristique,
            QuatriemeCaracteristique,
            TroisiemeCaracteristique,
            // named by callers (the product characteristics control): the same notions as Caracteristique1 to 9
            Carac1 = Caracteristique1, Carac2 = Caracteristique2, Carac3 = Caracteristique3, Carac4 = Caracteristique4, Carac5 = Caracteristique5,
            Carac6 = Caracteristique6, Carac7 = Caracteristique7, Carac8 = Caracteristique8, Carac9 = Caracteristique9,
            // named by callers (the stock printouts): the same notions as Caracteristique1 to 9
            CARAC1 = Caracteristique1, CARAC2 = Caracteristique2, CARAC3 = Caracteristique3, CARAC4 = Caracteristique4, CARAC5 = Caracteristique5, CARAC6 = Caracteristique6, CARAC7 = Caracteristique7, CARAC8 = Caracteristique8, CARAC9 = Caracteristique9, Car1 = Caracteristique1, Car2 = Caracteristique2, Car3 = Caracteristique3, Car4 = Caracteristique4, Car5 = Caracteristique5, Car6 = Caracteristique6, Car7 = Caracteristique7, Car8 = Caracteristique8, Car9 = Caracteristique9,
            // named by callers (the till catalogue's rules): the vat (cuvée) notion, as Cuvee
            Cuv = Cuvee,
        }

        /// <summary>Where a bill of materials is taken out.</summary>
        public enum NomencSortie
        {
            Conditionnement,
            Unitaire,
            Multi,
            MultiContenance,
            Mixte,
            Contenance,
            Lot,
            ProduitFini,
            ProduitPrepare,
            ProduitOeno,
            Traitement,
            Degorgement,
            Destruction,
            Ensachage,
            NomencHabillage,
            POUR_HABILLAGE,
            TAVin,
            TYPE_PRODUIT,
            Client,
            FicheTiers,
            Transporteur,
            Gestion,
            Saisie,
            SaisiePg,
            SaisieMyPlanning,
            SortieDepotExpedition,
            SortieReceptionCde,
            SortieStockDiv,
        }
    }
}
