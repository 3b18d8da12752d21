/*
 * Declares the operations callers use on product records: reads keyed by Guid or by code, single
 * and batch, reads of related images, tariffs, descriptions and accounting data, and updates
 * ranging from whole-product saves to bulk flag changes. Errors come back in three shapes. Most
 * methods set an out BusinessResult alongside their return value. Some return a BusinessResult or
 * BusinessResult<T> directly. A few, such as the string-returning SauverDonneesProduit and the
 * bulk visibility updates, have no error channel in their signature.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IArticleService
    {
        /// <summary>
        /// This overload adds a ProduitBaseChargementEnum argument and returns ProduitBase rather
        /// than Article, so the caller chooses the loading option; the overload below has no such
        /// argument.
        /// </summary>
        ProduitBase ChargerArticleParId(Guid produitId, out BusinessResult gestionErreurs, ProduitBaseChargementEnum pdtChargementEnum);
        Article ChargerArticleParId(Guid produitId, out BusinessResult gestionErreurs);
        List<Article> ChargerListeArticleParId(List<Guid> produitIds, out BusinessResult gestionErreurs);
        /// <summary>
        /// Unlike the Guid-keyed batch read above, this one takes codes and wraps both the list and
        /// any errors in a single BusinessResult&lt;List&lt;Article&gt;&gt;, so there is no out
        /// parameter to check.
        /// </summary>
        BusinessResult<List<Article>> ChargerListeArticleParCode(List<string> produitsCode);
        List<Article> ChargerListeCondi(out BusinessResult gestionErreurs);
        List<Article> ChargerListeCondiLoge(out BusinessResult gestionErreurs);
        ArtAssEn ChargerNomenclature(Guid nomenclatureId, string typSortie, out BusinessResult gestionErreurs);
        ArtAssEn ChargerNomenclatureDefautProduit(Guid ProduitId, string clientCode, string TypSortie, out BusinessResult gestionErreurs);
        List<Guid> ChargerListeNomenclature(Guid ProduitId, string TypSortie, out BusinessResult gestionErreurs);
        ArtAssEn OuvrirListeArtAssEn(Guid artAssEnId, Guid produitId, string typSortie, out BusinessResult gestionErreurs);
        ArtAssEn ChargerArtAssEn(Guid artAssEnId, out BusinessResult gestionErreurs);
        /// <summary>
        /// Returns void; its two answers and its error report all come back through out parameters,
        /// which any implementation must assign before returning.
        /// </summary>
        void ExistenceMultiArtAssEn(Guid produitId, string typSortie, out bool multiArtAssEnExiste, out bool artAssEnClientExiste, out BusinessResult gestionErreurs);
        Article OuvrirListeArticles(Guid produitId, ArtListKind typeListe, FamArtKind typeFamArt, bool articleDisponibleTPV, out BusinessResult gestionErreurs);
        List<Article> OuvrirListeArticlesMultiSelect(List<Guid> produitsId, ArtListKind typeListe, FamArtKind typeFamArt, bool articleDisponibleTPV, bool ouvrirEnMultiSelect, out BusinessResult gestionErreurs);
        bool ExisteCapsuleLotASaisir(out BusinessResult gestionErreurs);
        void MajDegre(List<Guid> listeProduitId, double degre, out BusinessResult gestionErreurs);
        BusinessResult MajIndicationLotObligatoire(Guid produitId, bool indicationLotObligatoire);
        /// <summary>
        /// No error channel: a null Guid? is the only non-Guid answer the signature allows.
        /// </summary>
        Guid? OuvrirStockNomenclature(Guid produitId);
        bool ParamCalculMargeSurPMPA(out BusinessResult gestionErreurs);
        /// <summary>
        /// Returns double?, so an absent value can be reported as null, distinct from zero; the
        /// value is requested for a given unit string.
        /// </summary>
        double? RecupererPrixRevient(Guid produitId, string Unite, out BusinessResult gestionErreurs);
        void MajPrixRevient(List<ArticlePrixRevient> listeArticlePrixRevient, out BusinessResult gestionErreurs);
        string RetournerArticCapsuleCptAr(string CodeFamArt, out BusinessResult gestionErreurs);
        void NePlusMontrerArticleFamille(Guid familleId, out BusinessResult gestionErreurs);
        List<ProduitDescription> ChargerDescriptionsProduit(Guid idProduit, out BusinessResult br);
        ProduitImage ChargerProduitImage(Guid produitId, out BusinessResult br);
        List<ProduitImage> ChargerListeProduitImage(List<Guid> listeProduitsId, out BusinessResult br);
        List<ProduitTarif> ChargerListeProduitTarif(Guid produitId, string categorieTarifaireId, out BusinessResult br);
        /// <summary>
        /// Batch form of the call above: the dictionary is keyed by product Guid, each value is a
        /// list of ProduitTarif, and one categorieTarifaireId applies to the whole batch.
        /// </summary>
        Dictionary<Guid, List<ProduitTarif>> ChargerListeProduitsProduitTarif(List<Guid> listeProduitId, string categorieTarifaireId, out BusinessResult br);
        List<UniteVente> ChargerListeUniteVente(out BusinessResult br);
        void SauverProduit(ProduitBase produit, out BusinessResult gestionErreurs);
        /// <summary>
        /// Takes whole ProduitBase objects rather than ids, and returns its BusinessResult instead
        /// of setting an out parameter.
        /// </summary>
        BusinessResult MajListeProduitFamilleGestionStockLotIndicationLot(List<ProduitBase> listeProduit);
        void SupprimerProduit(Guid produitId, out BusinessResult gestionErreurs);
        ParamArticle ChargerParametreGeneralArticle(out BusinessResult br);
        Dictionary<Guid, List<ProduitInfosComptables>> ChargerListeProduitInfosComptables(List<Guid> listeProduitId, out BusinessResult br);
        Dictionary<string, string> ChargerListeZoneLibreListe(int numeroZoneLibreListe, out BusinessResult br);
        List<string> ChargerListeCodeArticles(out BusinessResult br);
        /// <summary>
        /// The result wraps an IEnumerable, so a caller that counts it and then iterates it
        /// enumerates it twice unless it copies it to a list first.
        /// </summary>
        BusinessResult<IEnumerable<Taxe>> ChargerListeTaxes();
        BusinessResult<List<ArticleZoneLibre>> ChargerParamZoneLibreArticle();
        BusinessResult<List<FiltrePersoTravauxArticle>> ChargerListeFiltreTravauxArticle();
        BusinessResult<IEnumerable<Guid>> AppliquerFiltreTravauxArticle(string codeFiltreArticle);
        /// <summary>
        /// Returns a string and takes no BusinessResult, so the signature carries no separate error
        /// report.
        /// </summary>
        string SauverDonneesProduit(SynchronisationProduitInterop synchronisationProduitInterop);
        /// <summary>
        /// This and the next two bulk updates return void and have no error channel; the lot update
        /// takes product codes as IEnumerable&lt;string&gt;, while the other two take Guid lists.
        /// </summary>
        void MajEstPublieExportConnecteurListeArticle(List<Guid> listeProduitsIds);
        void MajProduitInutilisableEnNonVisible(List<Guid> listeProduitsIds);
        void MajLotGeneriqueCommercialisable(IEnumerable<string> produitsCodes);
        /// <summary>
        /// Each Tuple pairs a product Guid in Item1 with a GTIN string in Item2.
        /// </summary>
        BusinessResult MajGTINArticle(List<Tuple<Guid, string>> listeProduitIdGtin);

    }
}
