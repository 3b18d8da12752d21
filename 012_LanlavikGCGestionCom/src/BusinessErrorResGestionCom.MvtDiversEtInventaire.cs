/*
 * Gathers the string identifiers of resource entries for the business errors of the gestion com
 * module, grouped into one nested static class per entry screen or operation, such as decondi BT,
 * perte, fabrication, vin bloqué, travail à façon, déclassement/repli, mouvement divers, titre de
 * mouvement and the inventory start-up assistant. No field holds changing state and no method
 * runs: each field is a static readonly string assigned once when its nested class is initialized.
 * Most keys follow the shape GestionCom, area, Erreur, group, name; for example
 * GestionCom.Stock.Erreur.Perte.PerteSansDetail puts the entry under the Perte branch of the Stock
 * errors. Some keys point into a form's branch in place of the Erreur segment, and a few field
 * names differ from the last segment of their key, so the string value, not the field name, is
 * what identifies the entry.
 */
using System;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe interne contenant les identifiants de ressources concernant
    /// toutes les erreurs métier que peut déclencher le module gestion com
    /// </summary>
    public static partial class BusinessErrorResGestionCom
    {
        /// <summary>
        /// Erreurs sur la saisie d'un decondi BT
        /// </summary>
        public static class DecondiBt
        {
            /// <summary>
            /// Every DecondiBt field is reached through both class names, as in
            /// BusinessErrorResGestionCom.DecondiBt.QtNegativeOuZero. The fields are static
            /// readonly, not const, so callers read the value from this class at run time. A change
            /// to a key string here therefore reaches code in other assemblies without rebuilding
            /// them, while a const would be copied into each caller. Readonly also forbids any
            /// reassignment once the class initializer has run.
            /// </summary>
            public static readonly String QtNegativeOuZero = "GestionCom.Stock.Erreur.DecondiBt.QtNegativeOuZero";
            public static readonly String VolReelSupVolTheorique = "GestionCom.Stock.Erreur.DecondiBt.VolReelSupVolTheorique";
            public static readonly String VolEcartNegative = "GestionCom.Stock.Erreur.DecondiBt.VolEcartNegative";
            public static readonly String VolEcartSupVolTheorique = "GestionCom.Stock.Erreur.DecondiBt.VolEcartSupVolTheorique";
            public static readonly String QtRemiseStockSupQtDecondi = "GestionCom.Stock.Erreur.DecondiBt.QtRemiseStockSupQtDecondi";
            public static readonly String CondiNeDoitPasEtreVrac = "GestionCom.Stock.Erreur.DecondiBt.CondiNeDoitPasEtreVrac";
            public static readonly String CondiNonRenseigne = "GestionCom.Stock.Erreur.DecondiBt.CondiNonRenseigne";
            /// <summary>
            /// This key and SeuilAlerteDepasse below use the SaisieDecondiBtForm segment where the
            /// other DecondiBt keys use Erreur.DecondiBt. Their entries therefore sit in the form's
            /// branch of the resource tree, and moving or renaming that branch means editing these
            /// two strings only.
            /// </summary>
            public static readonly String QteSuperieureStock = "GestionCom.Stock.SaisieDecondiBtForm.QteSuperieureStock";
            /// <summary>
            /// The name SeuilAlerteDepasse also appears in Perte with the different key
            /// GestionCom.Stock.Erreur.Perte.SeuilAlerteDepasse. Each nested class is its own
            /// scope, so the two never clash. A caller gets the right message only by qualifying
            /// the name with the right class.
            /// </summary>
            public static readonly String SeuilAlerteDepasse = "GestionCom.Stock.SaisieDecondiBtForm.SeuilAlerteDepasse";
            public static readonly String DetentionNeDoitPasEtreAcquitte = "GestionCom.Stock.Erreur.DecondiBt.DetentionNeDoitPasEtreAcquitte";
            public static readonly String LotVracObligatoire = "GestionCom.Stock.Erreur.DecondiBt.LotVracObligatoire";
            public static readonly String AlcoolInterdit = "GestionCom.Stock.Erreur.DecondiBt.AlcoolInterdit";
            public static readonly String ProduitVracObtenuObligatoire = "GestionCom.Stock.Erreur.DecondiBt.ProduitVracObtenuObligatoire";
        }

        /// <summary>
        /// Erreurs sur la saisie d'une perte
        /// </summary>
        public static class Perte
        {
            /// <summary>
            /// Every Perte key starts with GestionCom.Stock.Erreur.Perte. and ends with the field's
            /// own name. A resource entry can thus be traced back to its field by that last
            /// segment, as in NrProcesVerbalObligatoire.
            /// </summary>
            public static readonly String NrProcesVerbalObligatoire = "GestionCom.Stock.Erreur.Perte.NrProcesVerbalObligatoire";
            public static readonly String QtePerdueSupStockDispo = "GestionCom.Stock.Erreur.Perte.QtePerdueSupStockDispo";
            public static readonly String VolPerduSupStockDispo = "GestionCom.Stock.Erreur.Perte.VolPerduSupStockDispo";
            public static readonly String SeuilAlerteDepasse = "GestionCom.Stock.Erreur.Perte.SeuilAlerteDepasse";
            public static readonly String PerteSansDetail = "GestionCom.Stock.Erreur.Perte.PerteSansDetail";
            public static readonly String StockArticleAtteint = "GestionCom.Stock.Erreur.Perte.StockArticleAtteint";
            public static readonly String PerteIssueMiseBtNonSupprimable = "GestionCom.Stock.Erreur.Perte.PerteIssueMiseBtNonSupprimable";
            public static readonly String ObservationObligatoire = "GestionCom.Stock.Erreur.Perte.ObservationObligatoire";
            public static readonly String FamilleBiereNonAutorisee = "GestionCom.Stock.Erreur.Perte.FamilleBiereNonAutorisee";
            public static readonly String PerteIssueDegorgementNonSupprimable = "GestionCom.Stock.Erreur.Perte.PerteIssueDegorgementNonSupprimable";
            /// <summary>
            /// The Fmt ending is part of the key string, the same as in the MillesimeCarac and
            /// MvtDivers keys that end in Fmt. The resource entry has to be named with that ending
            /// for the lookup to match.
            /// </summary>
            public static readonly String TypeCommercialisationIncompatibleFmt = "GestionCom.Stock.Erreur.Perte.TypeCommercialisationIncompatibleFmt";
            public static readonly String ProduitBVDHorsPerteElaboration = "GestionCom.Stock.Erreur.Perte.ProduitBVDHorsPerteElaboration";
        }

        /// <summary>
        /// Erreurs sur la saisie des paramètres d'une consultation de stock
        /// </summary>
        public static class ConsultStockParam
        {
            /// <summary>
            /// ConsultStockParam holds only two keys. UniteStockObligatoire here and in
            /// AchatAutreArticle share a field name but point to different entries, one under each
            /// group's branch.
            /// </summary>
            public static readonly String UniteStockObligatoire = "GestionCom.Stock.Erreur.ConsultStockParam.UniteStockObligatoire";
            public static readonly String CritereTriObligatoire = "GestionCom.Stock.Erreur.ConsultStockParam.CritereTriObligatoire";
        }

        /// <summary>
        /// Erreurs sur la saisie d'une Fabrication
        /// </summary>
        public static class Fabrication
        {
            /// <summary>
            /// Every Fabrication key starts with GestionCom.Stock.Erreur.Fabrication. A check that
            /// needs the Fabrication flavour of a message must use these fields and not those of
            /// same-sounding groups such as DeclassementRepli, whose keys sit elsewhere.
            /// </summary>
            public static readonly String CondiDifferents = "GestionCom.Stock.Erreur.Fabrication.CondiDifferents";
            public static readonly String EtatFiscDifferents = "GestionCom.Stock.Erreur.Fabrication.EtatFiscDifferents";
            public static readonly String DetDroitDifferents = "GestionCom.Stock.Erreur.Fabrication.DetDroitDifferents";
            public static readonly String FourniturePasVinAlc = "GestionCom.Stock.Erreur.Fabrication.FourniturePasVinAlc";
            public static readonly String FourniturePasVracVinAlc = "GestionCom.Stock.Erreur.Fabrication.FourniturePasVracVinAlc";
            public static readonly String ManqueFournitureVinAlcLoge = "GestionCom.Stock.Erreur.Fabrication.ManqueFournitureVinAlcLoge";
            public static readonly String FournitureUtiliseeDoitEtreVrac = "GestionCom.Stock.Erreur.Fabrication.FournitureUtiliseeDoitEtreVrac";
            /// <summary>
            /// The field is named FournitureUtiliseeLogee, but its key ends in
            /// FournitureUtiliseeLogees. The lookup uses the string value, so the resource entry
            /// must carry the ending with the s, and renaming the field alone leaves the key
            /// unchanged.
            /// </summary>
            public static readonly String FournitureUtiliseeLogee = "GestionCom.Stock.Erreur.Fabrication.FournitureUtiliseeLogees";
            public static readonly String EntrFiscObligatoire = "GestionCom.Stock.Erreur.Fabrication.EntrFiscObligatoire";
            public static readonly String EntrFiscDifferents = "GestionCom.Stock.Erreur.Fabrication.EntrFiscDifferents";
            public static readonly String MillesimesDifferents = "GestionCom.Stock.Erreur.Fabrication.MillesimesDifferents";
            public static readonly String VolumeDifferent = "GestionCom.Stock.Erreur.Fabrication.VolumeDifferent";
        }

        /// <summary>
        /// Erreurs sur la saisie d'une capsule suite à destruction
        /// </summary>
        public static class CapsuleDestruction
        {
            /// <summary>
            /// The five CapsuleDestruction keys live under
            /// GestionCom.Stock.Erreur.CapsuleDestruction. SeuilAlerteAtteint also exists in
            /// TravailAFacon with a key under that group, so the two are separate entries.
            /// </summary>
            public static readonly String QuantitePositive = "GestionCom.Stock.Erreur.CapsuleDestruction.QuantitePositive";
            public static readonly String QuantiteObligatoire = "GestionCom.Stock.Erreur.CapsuleDestruction.QuantiteObligatoire";
            public static readonly String QteSupQteDispo = "GestionCom.Stock.Erreur.CapsuleDestruction.QteSupQteDispo";
            public static readonly String CapsuleObligatoire = "GestionCom.Stock.Erreur.CapsuleDestruction.CapsuleObligatoire";
            public static readonly String SeuilAlerteAtteint = "GestionCom.Stock.Erreur.CapsuleDestruction.SeuilAlerteAtteint";
        }

        /// <summary>
        /// Erreurs sur la saisie d'un vin bloqué
        /// </summary>
        public static class VinBloque
        {
            /// <summary>
            /// Every VinBloque key starts with GestionCom.Stock.Erreur.VinBloque. The blank line
            /// before the closing brace of this class carries no meaning.
            /// </summary>
            public static readonly String VolumeSupQteDispoBloquee = "GestionCom.Stock.Erreur.VinBloque.VolumeSupQteDispoBloquee";
            public static readonly String VolumeSupQteDispoStock = "GestionCom.Stock.Erreur.VinBloque.VolumeSupQteDispoStock";
            public static readonly String VolumeZero = "GestionCom.Stock.Erreur.VinBloque.VolumeZero";
            public static readonly String SuppressionBlocageImpossible = "GestionCom.Stock.Erreur.VinBloque.SuppressionBlocageImpossible";
            public static readonly String VolumeModifParAutreUtilisateur = "GestionCom.Stock.Erreur.VinBloque.VolumeModifParAutreUtilisateur";
            public static readonly String DtEcheanceObligatoire = "GestionCom.Stock.Erreur.VinBloque.DtEcheanceObligatoire";
            /// <summary>
            /// The field is spelled DtEchanceSupDt and its key ends in DtEchanceSupDt, both without
            /// the e after Ech. The next field differs, so the two must not be assumed to share a
            /// spelling.
            /// </summary>
            public static readonly String DtEchanceSupDt = "GestionCom.Stock.Erreur.VinBloque.DtEchanceSupDt";
            /// <summary>
            /// The field is spelled DtEchanceInfDt, but the last segment of its key is
            /// DtEcheanceInfDt. Searching the resources by the field name finds nothing for this
            /// entry; search by the key string instead.
            /// </summary>
            public static readonly String DtEchanceInfDt = "GestionCom.Stock.Erreur.VinBloque.DtEcheanceInfDt";
            public static readonly String MoisDRMClotureBlocage = "GestionCom.Stock.Erreur.VinBloque.MoisDRMClotureBlocage";
            public static readonly String MoisDRMClotureDeblocage = "GestionCom.Stock.Erreur.VinBloque.MoisDRMClotureDeblocage";
            /// <summary>
            /// MillesimeObligatoire also appears in AssistantInventaireDemarrage. The two keys
            /// differ by their group segment, so each group resolves its own entry.
            /// </summary>
            public static readonly String MillesimeObligatoire = "GestionCom.Stock.Erreur.VinBloque.MillesimeObligatoire";
            public static readonly String ReferenceObligatoire = "GestionCom.Stock.Erreur.VinBloque.ReferenceObligatoire";

        }

        /// <summary>
        /// Erreurs sur la saisie d'un achat autre article
        /// </summary>
        public static class AchatAutreArticle
        {
            /// <summary>
            /// AchatAutreArticle uses two prefixes. QtePositive, ArticleObligatoire,
            /// EmplacementObligatoire and UniteStockObligatoire start with
            /// GestionCom.Stock.Erreur.AchatAutreArticle. The others start with
            /// GestionCom.Stock.SaisieAchatAutreArticleForm.
            /// </summary>
            public static readonly String QtePositive = "GestionCom.Stock.Erreur.AchatAutreArticle.QtePositive";
            public static readonly String ArticleObligatoire = "GestionCom.Stock.Erreur.AchatAutreArticle.ArticleObligatoire";
            public static readonly String EmplacementObligatoire = "GestionCom.Stock.Erreur.AchatAutreArticle.EmplacementObligatoire";
            /// <summary>
            /// DepotEmplacementNonSaisissable and ArticleVinAlcImpossible,
            /// ArticleCapsuleImpossible, ArticleNonGereEnStockImpossible and AuMoinsUneReception
            /// further down resolve in the form branch. Moving any of them under Erreur means
            /// moving its resource entry as well as editing the string.
            /// </summary>
            public static readonly String DepotEmplacementNonSaisissable = "GestionCom.Stock.SaisieAchatAutreArticleForm.DepotEmplacementNonSaisissable";
            /// <summary>
            /// Back under the Erreur.AchatAutreArticle branch. It stands between two form-branch
            /// keys, so the prefix of each field here must be checked one by one and not assumed
            /// from its neighbours.
            /// </summary>
            public static readonly String UniteStockObligatoire = "GestionCom.Stock.Erreur.AchatAutreArticle.UniteStockObligatoire";
            public static readonly String ArticleVinAlcImpossible = "GestionCom.Stock.SaisieAchatAutreArticleForm.ArticleVinAlcImpossible";
            public static readonly String ArticleCapsuleImpossible = "GestionCom.Stock.SaisieAchatAutreArticleForm.ArticleCapsuleImpossible";
            public static readonly String ArticleNonGereEnStockImpossible = "GestionCom.Stock.SaisieAchatAutreArticleForm.ArticleNonGereEnStockImpossible";
            public static readonly String AuMoinsUneReception = "GestionCom.Stock.SaisieAchatAutreArticleForm.AuMoinsUneReception";
        }

        /// <summary>
        /// Erreurs sur la saisie d'un travail à façon
        /// </summary>
        public static class TravailAFacon
        {
            /// <summary>
            /// TravailAFacon holds 25 keys, all starting with
            /// GestionCom.Stock.Erreur.TravailAFacon. They cover the product, volume and capsule
            /// checks and the rules on prestations for a tiers with CRD.
            /// </summary>
            public static readonly String ProduitObligatoire = "GestionCom.Stock.Erreur.TravailAFacon.ProduitObligatoire";
            public static readonly String VolSupVolDispo = "GestionCom.Stock.Erreur.TravailAFacon.VolSupVolDispo";
            public static readonly String SeuilAlerteAtteint = "GestionCom.Stock.Erreur.TravailAFacon.SeuilAlerteAtteint";
            public static readonly String VolumePositif = "GestionCom.Stock.Erreur.TravailAFacon.VolumePositif";
            public static readonly String VolumeObligatoire = "GestionCom.Stock.Erreur.TravailAFacon.VolumeObligatoire";
            public static readonly String ArticleNonVinAlc = "GestionCom.Stock.Erreur.TravailAFacon.ArticleNonVinAlc";
            public static readonly String ArticleNonVrac = "GestionCom.Stock.Erreur.TravailAFacon.ArticleNonVrac";
            public static readonly String ArticleNonCondi = "GestionCom.Stock.Erreur.TravailAFacon.ArticleNonCondi";
            public static readonly String ArticleRetourDoitEtreAlcool = "GestionCom.Stock.Erreur.TravailAFacon.ArticleRetourDoitEtreAlcool";
            public static readonly String CapsuleQuantiteObligatoire = "GestionCom.Stock.Erreur.TravailAFacon.CapsuleQuantiteObligatoire";
            public static readonly String CapsuleQuantitePositive = "GestionCom.Stock.Erreur.TravailAFacon.CapsuleQuantitePositive";
            /// <summary>
            /// The longest field name in the class matches its key's last segment exactly.
            /// Shortening the field name for readability leaves the key and its resource entry
            /// unchanged.
            /// </summary>
            public static readonly String ArticleDoitEtreVinAlcoolOuCapsuleOuProduitDerive = "GestionCom.Stock.Erreur.TravailAFacon.ArticleDoitEtreVinAlcoolOuCapsuleOuProduitDerive";
            public static readonly String CapsuleInterditeDroitAcquitte = "GestionCom.Stock.Erreur.TravailAFacon.CapsuleInterditeDroitAcquitte";
            public static readonly String PrestationPourUnTiersInterdite = "GestionCom.Stock.Erreur.TravailAFacon.PrestationPourUnTiersInterdite";
            public static readonly String PrestationPourUnTiersEnvoiCRDInterdite = "GestionCom.Stock.Erreur.TravailAFacon.PrestationPourUnTiersEnvoiCRDInterdite";
            public static readonly String PrestationTiersAvecCRDEtTitreMvtInterdite = "GestionCom.Stock.Erreur.TravailAFacon.PrestationTiersAvecCRDEtTitreMvtInterdite";
            public static readonly String CRDTiersNonVinificateurInterdite = "GestionCom.Stock.Erreur.TravailAFacon.CRDTiersNonVinificateurInterdite";
            public static readonly String CRDTiersSansPrestationTiers = "GestionCom.Stock.Erreur.TravailAFacon.CRDTiersSansPrestationTiers";
            public static readonly String CRDTiersEtCapsule = "GestionCom.Stock.Erreur.TravailAFacon.CRDTiersEtCapsule";
            public static readonly String EnSuspensionSousCRDSansCapsule = "GestionCom.Stock.Erreur.TravailAFacon.EnSuspensionSousCRDSansCapsule";
            public static readonly String EnSuspensionNonCRDAvecCapsule = "GestionCom.Stock.Erreur.TravailAFacon.EnSuspensionNonCRDAvecCapsule";
            public static readonly String ProduitCapsuleEtCRDTiers = "GestionCom.Stock.Erreur.TravailAFacon.ProduitCapsuleEtCRDTiers";
            public static readonly String PrestationTiersRetourCRDInterdite = "GestionCom.Stock.Erreur.TravailAFacon.PrestationTiersRetourCRDInterdite";
            public static readonly String PrestationTiersRetourSansClient = "GestionCom.Stock.Erreur.TravailAFacon.PrestationTiersRetourSansClient";
            /// <summary>
            /// ObservationObligatoire also exists in Perte. Here the key is under the TravailAFacon
            /// branch, so the two messages can be worded differently in the resources.
            /// </summary>
            public static readonly String ObservationObligatoire = "GestionCom.Stock.Erreur.TravailAFacon.ObservationObligatoire";
        }

        /// <summary>
        /// Erreurs sur l'ecran du parametrage des millesimes caracteristiques
        /// </summary>
        public static class MillesimeCarac
        {
            /// <summary>
            /// MillesimeCarac is the only group whose keys use the Parametre area in place of Stock
            /// or Documents. Its entries therefore live in a separate branch from every other group
            /// in this class.
            /// </summary>
            public static readonly String CodeCaracteristiqueObligatoire = "GestionCom.Parametre.Erreur.MillesimeCarac.CodeCaracteristiqueObligatoire";
            public static readonly String CodeMillesimeExistant = "GestionCom.Parametre.Erreur.MillesimeCarac.CodeMillesimeExistant";
            public static readonly String CodeCaracteristiqueExistant = "GestionCom.Parametre.Erreur.MillesimeCarac.CodeCaracteristiqueExistant";
            /// <summary>
            /// The Fmt ending is kept in the key. The four MillesimeCarac fields all end their keys
            /// with their own field names.
            /// </summary>
            public static readonly String LongueurCodeMillesimeDifferenteCompoCodeFmt = "GestionCom.Parametre.Erreur.MillesimeCarac.LongueurCodeMillesimeDifferenteCompoCodeFmt";
        }

        /// <summary>
        /// Erreurs sur la saisie d'un déclassement/repli
        /// </summary>
        public static class DeclassementRepli
        {
            /// <summary>
            /// The 15 DeclassementRepli keys start with GestionCom.Stock.Erreur.DeclassementRepli.
            /// DetentionNeDoitPasEtreAcquitte and AlcoolInterdit repeat names used in DecondiBt,
            /// but here they point to entries under the DeclassementRepli branch.
            /// </summary>
            public static readonly String NbrBouteillesSupZero = "GestionCom.Stock.Erreur.DeclassementRepli.NbrBouteillesSupZero";
            public static readonly String ArticleSousCRD = "GestionCom.Stock.Erreur.DeclassementRepli.ArticleSousCRD";
            public static readonly String ConditionnementDifferent = "GestionCom.Stock.Erreur.DeclassementRepli.ConditionnementDifferent";
            public static readonly String ArticleSansIG = "GestionCom.Stock.Erreur.DeclassementRepli.ArticleSansIG";
            public static readonly String CouleurDifferente = "GestionCom.Stock.Erreur.DeclassementRepli.CouleurDifferente";
            public static readonly String CategorieDifferente = "GestionCom.Stock.Erreur.DeclassementRepli.CategorieDifferente";
            public static readonly String MillesimeDifferent = "GestionCom.Stock.Erreur.DeclassementRepli.MillesimeDifferent";
            public static readonly String NonVinAlc = "GestionCom.Stock.Erreur.DeclassementRepli.NonVinAlc";
            public static readonly String RepliImpossible = "GestionCom.Stock.Erreur.DeclassementRepli.RepliImpossible";
            public static readonly String QualiteVinAlcDifferente = "GestionCom.Stock.Erreur.DeclassementRepli.QualiteVinAlcDifferente";
            public static readonly String CategoriePdtImpDifferente = "GestionCom.Stock.Erreur.DeclassementRepli.CategoriePdtImpDifferente";
            public static readonly String GestionEmpImpossible = "GestionCom.Stock.Erreur.DeclassementRepli.GestionEmpImpossible";
            public static readonly String DetentionNeDoitPasEtreAcquitte = "GestionCom.Stock.Erreur.DeclassementRepli.DetentionNeDoitPasEtreAcquitte";
            public static readonly String NonMillesimeVersMillesimeImp = "GestionCom.Stock.Erreur.DeclassementRepli.NonMillesimeVersMillesimeImp";
            /// <summary>
            /// AlcoolInterdit is the last key of DeclassementRepli. Using DecondiBt.AlcoolInterdit
            /// by mistake would resolve to the DecondiBt entry instead.
            /// </summary>
            public static readonly String AlcoolInterdit = "GestionCom.Stock.Erreur.DeclassementRepli.AlcoolInterdit";
        }

        /// <summary>
        /// Erreurs sur la saisie d'un mouvement divers
        /// </summary>
        public static class MvtDivers
        {
            /// <summary>
            /// This private const holds the text that every Erreur.MvtDivers key below begins with.
            /// Being private, it can be used only inside MvtDivers. Being const, its value is fixed
            /// when compiled, unlike the readonly fields next to it.
            /// </summary>
            private const string MvtDiversErreurResx = "GestionCom.Stock.Erreur.MvtDivers.";
            /// <summary>
            /// MvtDivers holds 40 keys. Most start with the prefix in MvtDiversErreurResx, so for
            /// example the prefix plus JustificationObligatoire gives exactly this field's value.
            /// </summary>
            public static readonly String JustificationObligatoire = "GestionCom.Stock.Erreur.MvtDivers.JustificationObligatoire";
            public static readonly String QteSortieObligatoireSuiteJustification = "GestionCom.Stock.Erreur.MvtDivers.QteSortieObligatoireSuiteJustification";
            public static readonly String MvtDiversDetailRequis = "GestionCom.Stock.Erreur.MvtDivers.MvtDiversDetailRequis";
            public static readonly String QteEntreeOuSortieObligatoire = "GestionCom.Stock.Erreur.MvtDivers.QteEntreeOuSortieObligatoire";
            /// <summary>
            /// Five fields, from here through AvertissementQteSupSeuilAlerte, sit under
            /// GestionCom.Stock.SaisieMvtDiversForm and not under Erreur.MvtDivers. Building any of
            /// them from MvtDiversErreurResx would give a different string that matches no entry
            /// here.
            /// </summary>
            public static readonly String AvertissementArtAss = "GestionCom.Stock.SaisieMvtDiversForm.AvertissementArtAss";
            public static readonly String AvertissementQteSupStock = "GestionCom.Stock.SaisieMvtDiversForm.AvertissementQteSupStock";
            public static readonly String AvertissementVolSupStock = "GestionCom.Stock.SaisieMvtDiversForm.AvertissementVolSupStock";
            public static readonly String AvertissementVolSupSeuilAlerte = "GestionCom.Stock.SaisieMvtDiversForm.AvertissementVolSupSeuilAlerte";
            public static readonly String AvertissementQteSupSeuilAlerte = "GestionCom.Stock.SaisieMvtDiversForm.AvertissementQteSupSeuilAlerte";
            /// <summary>
            /// From here on, every MvtDivers key again starts with
            /// GestionCom.Stock.Erreur.MvtDivers., up to the end of the class.
            /// </summary>
            public static readonly String ProduitImpossibleAMvterEnStock = "GestionCom.Stock.Erreur.MvtDivers.ProduitImpossibleAMvterEnStock";
            public static readonly String NonModifiableCarConversion = "GestionCom.Stock.Erreur.MvtDivers.NonModifiableCarConversion";
            public static readonly String NonSupprimableCarConversion = "GestionCom.Stock.Erreur.MvtDivers.NonSupprimableCarConversion";
            public static readonly String EmplacementObligatoire = "GestionCom.Stock.Erreur.MvtDivers.EmplacementObligatoire";
            public static readonly String JustificationAchatImpossibleEnRecoltant = "GestionCom.Stock.Erreur.MvtDivers.JustificationAchatImpossibleEnRecoltant";
            public static readonly String FiscalisationSousCRD = "GestionCom.Stock.Erreur.MvtDivers.FiscalisationSousCRD";
            public static readonly String MultiEntrepotFiscauxIncompatibles = "GestionCom.Stock.Erreur.MvtDivers.MultiEntrepotFiscauxIncompatibles";
            public static readonly String JustificationAutreObligatoire = "GestionCom.Stock.Erreur.MvtDivers.JustificationAutreObligatoire";
            public static readonly String AssociationDepotSocieteIncompatible = "GestionCom.Stock.Erreur.MvtDivers.AssociationDepotSocieteIncompatible";
            public static readonly String AssociationProduitDeriveDistillation = "GestionCom.Stock.Erreur.MvtDivers.AssociationProduitDeriveDistillation";
            public static readonly String NonSupprimableEnCuve = "GestionCom.Stock.Erreur.MvtDivers.NonSupprimableEnCuve";
            public static readonly String NonModifiableEnCuve = "GestionCom.Stock.Erreur.MvtDivers.NonModifiableEnCuve";
            public static readonly String NonModifiableCarOperationCuve = "GestionCom.Stock.Erreur.MvtDivers.NonModifiableCarOperationCuve";
            public static readonly String NonSupprimableCarOperationCuve = "GestionCom.Stock.Erreur.MvtDivers.NonSupprimableCarOperationCuve";
            public static readonly String DepotNonRattacheSociete = "GestionCom.Stock.Erreur.MvtDivers.DepotNonRattacheSociete";
            public static readonly String PdtAdditionnelEtComptaMatiereInterdit = "GestionCom.Stock.Erreur.MvtDivers.PdtAdditionnelEtComptaMatiereInterdit";
            public static readonly String JustificationInterdite = "GestionCom.Stock.Erreur.MvtDivers.JustificationInterdite";
            public static readonly String SortieLiesInterdite = "GestionCom.Stock.Erreur.MvtDivers.SortieLiesInterdite";
            public static readonly String JustificationBailleurImpossible = "GestionCom.Stock.Erreur.MvtDivers.JustificationBailleurImpossible";
            public static readonly String ObservationDRMDematObligatoire = "GestionCom.Stock.Erreur.MvtDivers.ObservationDRMDematObligatoire";
            public static readonly String JustificationAutreEtCRDInterdite = "GestionCom.Stock.Erreur.MvtDivers.JustificationAutreEtCRDInterdite";
            public static readonly String QteCapsuleDecimale = "GestionCom.Stock.Erreur.MvtDivers.QteCapsuleDecimale";
            public static readonly String CapsuleEtEtatFiscalIncoherent = "GestionCom.Stock.Erreur.MvtDivers.CapsuleEtEtatFiscalIncoherent";
            public static readonly String LigneCRDCapsuleObligatoire = "GestionCom.Stock.Erreur.MvtDivers.LigneCRDCapsuleObligatoire";
            public static readonly String CapsuleRenseigneeNonPrevue = "GestionCom.Stock.Erreur.MvtDivers.CapsuleRenseigneeNonPrevue";
            public static readonly String CapsuleSansPaiementDroit = "GestionCom.Stock.Erreur.MvtDivers.CapsuleSansPaiementDroit";
            public static readonly String TypeTraitementPdtOenoNeMouvementePasComptaMat = "GestionCom.Stock.Erreur.MvtDivers.TypeTraitementPdtOenoNeMouvementePasComptaMat";
            /// <summary>
            /// The Fmt ending is part of the key, in the same way as the keys ending in Fmt in
            /// Perte and MillesimeCarac.
            /// </summary>
            public static readonly String ProduitCommercialisableComptaMatObligatoireFmt = "GestionCom.Stock.Erreur.MvtDivers.ProduitCommercialisableComptaMatObligatoireFmt";
            /// <summary>
            /// Unlike the five Avertissement keys above, AvertissementJustificationVSI lies under
            /// Erreur.MvtDivers. It does start with the prefix held in MvtDiversErreurResx.
            /// </summary>
            public static readonly String AvertissementJustificationVSI = "GestionCom.Stock.Erreur.MvtDivers.AvertissementJustificationVSI";
            public static readonly String DetentionDifferenteEtChangementCompte = "GestionCom.Stock.Erreur.MvtDivers.DetentionDifferenteEtChangementCompte";
            public static readonly String DAAObligatoireNatureRelogement = "GestionCom.Stock.Erreur.MvtDivers.DAAObligatoireNatureRelogement";
        }

        /// <summary>
        /// Erreurs sur la saisie d'un titre de mouvement
        /// </summary>
        public static class TitreMouvement
        {
            /// <summary>
            /// TitreMouvement keys use the Documents area, as in
            /// GestionCom.Documents.Erreur.TitreMouvement.AutoriteCompOblig, while the stock groups
            /// use Stock.
            /// </summary>
            public static readonly String AutoriteCompOblig = "GestionCom.Documents.Erreur.TitreMouvement.AutoriteCompOblig";
            public static readonly String CirculationUnique = "GestionCom.Documents.Erreur.TitreMouvement.CirculationUnique";
            public static readonly String HeureIncorrecte = "GestionCom.Documents.Erreur.TitreMouvement.HeureIncorrecte";
            public static readonly String HeureSuperieure = "GestionCom.Documents.Erreur.TitreMouvement.HeureSuperieure";
            public static readonly String DateSuperieure = "GestionCom.Documents.Erreur.TitreMouvement.DateSuperieure";
            public static readonly String DocumentManquant = "GestionCom.Documents.Erreur.TitreMouvement.DocumentManquant";
            public static readonly String BureauDouaneOblig = "GestionCom.Documents.Erreur.TitreMouvement.BureauDouaneOblig";
            public static readonly String ExpediteurNrAcciseOblig = "GestionCom.Documents.Erreur.TitreMouvement.ExpediteurNrAcciseOblig";
            public static readonly String LieuExpeNrAcciseOblig = "GestionCom.Documents.Erreur.TitreMouvement.LieuExpeNrAcciseOblig";
            public static readonly String DateApInfDateEnlev = "GestionCom.Documents.Erreur.TitreMouvement.DateApInfDateEnlev";
            /// <summary>
            /// SuppNonAutoriseTitreMvtGamma and ModificationNonAutoriseTitreMvtGamma further down
            /// are separate keys, and so are the pair of ...TitreMvtCloture keys. Each pair splits
            /// the suppression and modification cases into distinct entries.
            /// </summary>
            public static readonly String SuppNonAutoriseTitreMvtGamma = "GestionCom.Documents.Erreur.TitreMouvement.SuppNonAutoriseTitreMvtGamma";
            public static readonly String ChangeDestNrAcciseNonModifie = "GestionCom.Documents.Erreur.TitreMouvement.ChangeDestNrAcciseNonModifie";
            public static readonly String NumImmatObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.NumImmatObligatoire";
            public static readonly String TypeDestObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.TypeDestObligatoire";
            public static readonly String OrganTransportObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.OrganTransportObligatoire";
            public static readonly String ModeTransportObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.ModeTransportObligatoire";
            public static readonly String FormatNrCRAInvalide = "GestionCom.Documents.Erreur.TitreMouvement.FormatNrCRAInvalide";
            public static readonly String ModificationNonAutoriseTitreMvtCloture = "GestionCom.Documents.Erreur.TitreMouvement.ModificationNonAutoriseTitreMvtCloture";
            public static readonly String SuppressionNonAutoriseTitreMvtCloture = "GestionCom.Documents.Erreur.TitreMouvement.SuppressionNonAutoriseTitreMvtCloture";
            public static readonly String ModificationNonAutoriseTitreMvtGamma = "GestionCom.Documents.Erreur.TitreMouvement.ModificationNonAutoriseTitreMvtGamma";
            public static readonly String ModeTransportInfosComplObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.ModeTransportInfosComplObligatoire";
            public static readonly String UniteTransportObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.UniteTransportObligatoire";
            public static readonly String ImmatriculationObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.ImmatriculationObligatoire";
            public static readonly String DestAdressePaysObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.DestAdressePaysObligatoire";
            public static readonly String LieuLivrAdressePaysObligatoire = "GestionCom.Documents.Erreur.TitreMouvement.LieuLivrAdressePaysObligatoire";
            /// <summary>
            /// ConfirmCreationImpotsSpeciaux is the only TitreMouvement key under
            /// SaisieTitreMouvementForm. All the others in this class sit under
            /// Erreur.TitreMouvement.
            /// </summary>
            public static readonly String ConfirmCreationImpotsSpeciaux = "GestionCom.Documents.SaisieTitreMouvementForm.ConfirmCreationImpotsSpeciaux";
            /// <summary>
            /// From here the fields are typed with the lowercase string keyword. It is the C# alias
            /// of System.String, so these fields have the same type and behaviour as the ones
            /// declared with String above.
            /// </summary>
            public static readonly string RepertoireInexistant = "GestionCom.Documents.Erreur.TitreMouvement.RepertoireInexistant";
            public static readonly string CodeIIEEManquant = "GestionCom.Documents.Erreur.TitreMouvement.CodeIIEEManquant";
            public static readonly string SuppressionFichierGammaDTIImpossible = "GestionCom.Documents.Erreur.TitreMouvement.SuppressionFichierGammaDTIImpossible";
            public static readonly string GenerationFichierGammaDTIImpossible = "GestionCom.Documents.Erreur.TitreMouvement.GenerationFichierGammaDTIImpossible";
        }


        /// <summary>
        /// Keys for the inventory start-up assistant. All five start with
        /// GestionCom.Stock.Erreur.AssistantInventaireDemarrage. and are typed with the lowercase
        /// string alias.
        /// </summary>
        public static class AssistantInventaireDemarrage
        {
            /// <summary>
            /// Private const equal to the common start of the five keys below. Only code inside
            /// AssistantInventaireDemarrage can use it.
            /// </summary>
            private const string _erreurResx = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.";

            /// <summary>
            /// The key is written out in full and not built from _erreurResx. Changing the const
            /// alone does not change any of these values.
            /// </summary>
            public static readonly string DateTirageIncorrecte = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.DateTirageIncorrecte";
            public static readonly string AccesImpossibleEtapeSaisieNonCommercialisable = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.AccesImpossibleEtapeSaisieNonCommercialisable";
            /// <summary>
            /// DoublonDateTirage and DateTirageIncorrecte above are two separate entries under the
            /// same branch.
            /// </summary>
            public static readonly string DoublonDateTirage = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.DoublonDateTirage";
            public static readonly string LotTirageIncorrect = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.LotTirageIncorrect";
            public static readonly string MillesimeObligatoire = "GestionCom.Stock.Erreur.AssistantInventaireDemarrage.MillesimeObligatoire";
        }

        public static partial class Inventaire
        {
            /// <summary>
            /// Private const equal to GestionCom.Stock.Erreur.Inventaire., reachable only from code
            /// inside Inventaire. As a const, its value is fixed when compiled and cannot change at
            /// run time.
            /// </summary>
            private const string ErreurResx = "GestionCom.Stock.Erreur.Inventaire.";
        }
    }
}
