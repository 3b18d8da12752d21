/*
 * Bridges article and product operations between the managed services and a native counterpart
 * reached through the inherited ExecuteToNativeWorld. Outgoing calls build a request container,
 * turn it into text with SerializerObjet or SerializeHelper, send it under a command name, then
 * deserialize the string reply and copy its items into managed lists, dictionaries or results.
 * Incoming calls arrive in CallFromNativeWorld, which dispatches on the command name to invalidate
 * ProduitDataProvider caches, delete products or nomenclatures, answer yes/no questions, increment
 * a counter or open entry forms, and answers through e.Result or e.BusinessResult. MajDegre and
 * MajIndicationLotObligatoire ask the native side first and update the managed product service
 * only when it replies CommonCst.CODE_OUI. Errors travel in BusinessResult objects merged step by
 * step, and many methods stop at the first step that is no longer a success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.UIEntities.Validation;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using BusinessErrorResCommon = Lanlavik.GC.Common.BusinessErrorResCommon;
using CommonCst = Lanlavik.GC.Common.CommonCst;
using ParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Implements IArticleService on top of InteropServiceBase, which supplies ExecuteToNativeWorld
    /// for outgoing calls and the CallFromNativeWorld hook overridden below for incoming ones.
    /// Instances hold no state of their own beyond what the base class and InstanceFor resolve.
    /// </summary>
    public class ArticleService : InteropServiceBase, IArticleService
    {
        #region Constants

        /// <summary>
        /// Command names exchanged with the native side. The string value, not the constant name,
        /// is what travels, so a value must match the receiver's or sender's text exactly. Some
        /// outgoing calls in this class use literal strings instead of these constants.
        /// </summary>
        private const string CommandSupprimerProduitParCode = "SupprimerProduitParCode";
        private const string CommandSupprimerListeNomenGuid = "SupprimerListeNomenGuid";
        private const string CommandInvaliderCacheConditionnement = "InvaliderCacheConditionnement";
        private const string CommandInvaliderCacheEmballage = "InvaliderCacheEmballage";
        private const string CommandInvaliderCachePalette = "InvaliderCachePalette";
        private const string CommandInvaliderCacheCapsule = "InvaliderCacheCapsule";
        private const string CommandInvaliderTousCachesProduits = "InvaliderTousCachesProduits";
        private const string CommandUtilisationMvtStockArtAssEn = "UtilisationMvtStockArtAssEn";
        private const string CommandRecupererPrixRevient = "RecupererPrixRevient";
        private const string CommandMajPrixRevient = "MajPrixRevient";
        private const string CommandRetournerArticCapsuleCptAr = "RetournerArticCapsuleCptAr";
        private const string CommandNePlusMontrerArticleFamille = "NePlusMontrerArticleFamille";
        private const string CommandChargerDescriptionsProduit = "ChargerDescriptionsProduit";
        private const string CommandChargerProduitImage = "ChargerProduitImage";
        private const string CommandChargerListeProduitImage = "ChargerListeProduitImage";
        private const string CommandChargerListeProduitTarif = "ChargerListeProduitTarif";
        /// <summary>
        /// The value here is not the constant name: the wire text has no "Charger" prefix, so
        /// renaming the value alone would stop the native side from recognizing the call.
        /// </summary>
        private const string CommandChargerListeProduitInfosComptables = "ListeProduitInfosComptables";
        private const string CommandChargerListeProduitsProduitTarif = "ChargerListeProduitsProduitTarif";
        private const string CommandInvaliderCacheUniteVente = "InvaliderCacheUniteVente";
        private const string CommandSauverArticle = "SauverArticle";
        private const string CommandSupprimerArticle = "SupprimerArticle";
        private const string CommandChargerParametreGeneralArticle = "ChargerParametreGeneralArticle";
        private const string CommandChargerListeArticleParId = "ChargerListeArticleParId";
        private const string CommandChargerListeArticleParCode = "ChargerListeArticleParCode";
        private const string CommandIncrementerCompteurCIP = "IncrementerCompteurCIP";
        private const string CommandChargerListeZoneLibreListe = "ChargerListeZoneLibreListe";
        private const string CommandOuvrirSaisieProduitCuveOenologique = "OuvrirSaisieProduitCuveOenologique";
        private const string CommandOuvrirSaisieProduitCuveAdditionnel = "OuvrirSaisieProduitCuveAdditionnel";
        private const string CommandOuvrirSaisieProduitCuveMatiereSeche = "OuvrirSaisieProduitCuveMatiereSeche";
        private const string CommandChargerListeTaxes = "ChargerListeTaxes";
        private const string CommandInvaliderListeTaxes = "InvaliderListeTaxes";
        private const string CommandOuvrirSaisieProduitCuveEntretien = "OuvrirSaisieProduitCuveEntretien";
        private const string CommandChargerListeCodeArticles = "ChargerListeCodeArticles";
        private const string CommandMajEstIndicationLotObligatoire = "MajEstIndicationLotObligatoire";
        private const string CommandMajNEstPasIndicationLotObligatoire = "MajNEstPasIndicationLotObligatoire";
        private const string CommandChargerParamZoneLibreArticle = "ChargerParamZoneLibreArticle";
        private const string CommandChargerListeFiltreTravauxArticle = "ChargerListeFiltreTravauxArticle";
        private const string CommandAppliquerFiltreTravauxArticle = "AppliquerFiltreTravauxArticle";
        private const string CommandAutoriserSuppressionFiltreTravauxArticle = "AutoriserSuppressionFiltreTravauxArticle";
        /// <summary>
        /// From here on the values carry a "Command" prefix that the earlier constants do not, and
        /// this prefix is part of the text the receiver has to match.
        /// </summary>
        private const string CommandSynchronisationProduit = "CommandSynchronisationProduit";
        private const string CommandMajEstPublieExportConnecteurListeArticle = "CommandMajEstPublieExportConnecteurListeArticle";
        private const string CommandMajProduitInutilisableEnNonVisible = "CommandMajProduitInutilisableEnNonVisible";
        private const string CommandMajLotGeneriqueCommercialisable = "CommandMajLotGeneriqueCommercialisable";
        private const string CommandMajListeProduitFamilleGestionStockLotIndicationLot = "CommandMajListeProduitFamilleGestionStockLotIndicationLot";
        private const string CommandMajGTINArticle = "CommandMajGTINArticle";

        private const string ClassNameInterop = "TArticleInteropManager";

        #endregion

        #region Properties

        /// <summary>
        /// Resolved through InstanceFor on every read instead of being stored in a field, so each
        /// access asks for the provider registered under ProduitDataProvider.DefaultDescription.
        /// </summary>
        private ProduitDataProvider ProduitDataProvider { get { return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); } }

        #endregion Properties

        #region Private Static Methods

        /// <summary>
        /// Turns any request object into the text payload sent by ExecuteToNativeWorld:
        /// SoapFormater writes the object into an in-memory stream, and the stream is then read
        /// back as a string.
        /// </summary>
        private static string SerializerObjet(object obj)
        {
            string result;
            using (MemoryStream objetSerialize = new MemoryStream())
            {
                SoapFormater.Serialize(obj, objetSerialize);
                // The serializer leaves the position at the end of what it wrote; without
                // rewinding to 0, ReadToEnd would start at the end and return an empty string.
                objetSerialize.Position = 0;
                using (StreamReader lectureXMLmodele = new StreamReader(objetSerialize))
                {
                    result = lectureXMLmodele.ReadToEnd();
                }
            }

            return result;
        }

        #endregion Private Static Methods

        #region Public Methods

        /// <summary>
        /// Loads a ProduitBase from the managed product service, then enriches it from the native
        /// side according to pdtChargementEnum. The base load always uses the same fixed flag set,
        /// whatever the caller passes; pdtChargementEnum only decides which native extras follow.
        /// For example, passing ProduitImage | ProduitDescription skips the interop complement,
        /// loads the image, then the descriptions. Each extra step runs only while gestionErreurs
        /// is still a success, and null is returned when the base product is not found.
        /// </summary>
        public ProduitBase ChargerArticleParId(Guid produitId, out BusinessResult gestionErreurs, ProduitBaseChargementEnum pdtChargementEnum)
        {
            gestionErreurs = new BusinessResult();
            var produitBase = (ProduitBase)null;

            // These four flags are requested on every call, so the returned product carries
            // stock/lot parameters, characteristics and range complement even when the caller
            // asked for none of them.
            produitBase = ServiceProviderHelper<IProduitBaseService>.Instance.ChargerProduitBaseParId(produitId, ProduitBaseChargementEnum.ProduitParamStockEtLot | ProduitBaseChargementEnum.ProduitComplementIterop | ProduitBaseChargementEnum.ProduitCaracteristique | ProduitBaseChargementEnum.CHARGER_COMPLEMENT_GAMME, out BusinessResult businessResultService);
            gestionErreurs.Merge(businessResultService);

            if (gestionErreurs.IsSuccess && produitBase != null)
            {
                // A flag counts as requested only when the masked value equals it exactly, so
                // combined enum values work as sets of options.
                if ((ProduitBaseChargementEnum.ProduitComplementIterop & pdtChargementEnum) == ProduitBaseChargementEnum.ProduitComplementIterop)
                {
                    // Only SeuilAlerte is carried over from the native article; the rest of the
                    // article is discarded, and a null article leaves ProduitComplementeInterop
                    // untouched.
                    var article = ArticleInteropServiceProxy.Instance.ChargerArticleParId(produitId, out businessResultService);
                    gestionErreurs.Merge(businessResultService);
                    if (gestionErreurs.IsSuccess && article != null)
                    {
                        produitBase.ProduitComplementeInterop = new ProduitComplementInterop { SeuilAlerte = article.SeuilAlerte };
                    }
                }

                if (gestionErreurs.IsSuccess && (ProduitBaseChargementEnum.ProduitImage & pdtChargementEnum) == ProduitBaseChargementEnum.ProduitImage)
                {
                    // The image replaces any ProduitImage already on the product, and its
                    // BusinessResult is merged so a failure here stops the description step below.
                    produitBase.ProduitImage = ArticleInteropServiceProxy.Instance.ChargerProduitImage(produitId, out businessResultService);
                    gestionErreurs.Merge(businessResultService);
                }

                if (gestionErreurs.IsSuccess && (ProduitBaseChargementEnum.ProduitDescription & pdtChargementEnum) == ProduitBaseChargementEnum.ProduitDescription)
                {
                    // Descriptions are assigned through ListeProduitDescriptionNullable; see
                    // ChargerDescriptionsProduit for the filtering applied to them.
                    produitBase.ListeProduitDescriptionNullable = ArticleInteropServiceProxy.Instance.ChargerDescriptionsProduit(produitId, out businessResultService);
                    gestionErreurs.Merge(businessResultService);
                }
            }

            return produitBase;
        }

        /// <summary>
        /// Loads a single native Article by its product id. gestionErreurs is only ever a fresh
        /// BusinessResult in this method, so callers learn the outcome from the return value: null
        /// when the reply deserializes to nothing or to an article whose ProduitId is empty.
        /// </summary>
        public Article ChargerArticleParId(Guid produitId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var article = (Article)null;

            var guidContainer = new GuidContainer();
            guidContainer.GuidId = produitId;
            // The request is a GuidContainer holding produitId, sent under the literal command
            // "ChargerArticleParGuid"; the text reply is encoded back to UTF-8 bytes because the
            // deserializer reads from a stream.
            string answer = ExecuteToNativeWorld("ChargerArticleParGuid", SerializerObjet(guidContainer));
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(monStream, out article);
            }

            // An article with an empty ProduitId is treated like a missing one, so a placeholder
            // reply is never returned to callers.
            if (article != null && !article.ProduitId.IsNullOrEmpty())
            {
                return article;
            }

            return null;
        }

        /// <summary>
        /// Loads several native articles in one call. produitIds must not be null; every id is
        /// copied into a GuidCollectionContainer. The result list is never null: it stays empty
        /// when the native call fails or the reply is empty, and otherwise holds the articles in
        /// the order the reply lists them.
        /// </summary>
        public List<Article> ChargerListeArticleParId(List<Guid> produitIds, out BusinessResult gestionErreurs)
        {
            var listeArticle = new List<Article>();

            var produitIdsContainer = new GuidCollectionContainer();
            Requires.NotNull(produitIds, "produitIds");
            foreach (var produitId in produitIds)
            {
                produitIdsContainer.Items.AddGuid(produitId);
            }
            string reponse = ExecuteToNativeWorld(CommandChargerListeArticleParId, SerializerObjet(produitIdsContainer), out gestionErreurs);
            // gestionErreurs comes from the ExecuteToNativeWorld out parameter, so it is checked
            // before IsSuccess is read.
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            if (gestionErreurs.IsSuccess && !string.IsNullOrEmpty(reponse))
            {
                ArticleCollectionContainer listeArticleContainer;
                using (var lectureReponse = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
                {
                    SoapFormater.Deserialize(lectureReponse, out listeArticleContainer);
                }

                if (listeArticleContainer != null)
                {
                    foreach (var item in listeArticleContainer.Items)
                    {
                        listeArticle.Add(item);
                    }

                    // Clearing the container only drops its references; the articles already
                    // copied into listeArticle stay there.
                    listeArticleContainer.Items.Clear();
                }
            }

            return listeArticle;
        }

        /// <summary>
        /// Same flow as ChargerListeArticleParId but keyed on product codes and returning a
        /// BusinessResult whose Value is always a list, empty when the native call fails or the
        /// reply is empty.
        /// </summary>
        public BusinessResult<List<Article>> ChargerListeArticleParCode(List<string> produitsCode)
        {
            var result = new BusinessResult<List<Article>>();
            result.Value = new List<Article>();

            var produitsCodeContainer = new StringCollectionContainer();
            produitsCodeContainer.Items.AddRange(produitsCode);

            // The native outcome is merged into result first, so a failure both stops
            // deserialization and is reported to the caller.
            string reponse = ExecuteToNativeWorld(CommandChargerListeArticleParCode, SerializerObjet(produitsCodeContainer), out var businessResultNativeWorld);
            result.Merge(businessResultNativeWorld);
            if (result.IsSuccess && !string.IsNullOrEmpty(reponse))
            {
                ArticleCollectionContainer listeArticleContainer;
                using (var lectureReponse = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
                {
                    SoapFormater.Deserialize(lectureReponse, out listeArticleContainer);
                }

                if (listeArticleContainer != null)
                {
                    foreach (var item in listeArticleContainer.Items)
                    {
                        result.Value.Add(item);
                    }

                    listeArticleContainer.Items.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the conditionnement article list with an empty payload under the literal command
        /// "ChargerListeCondi". gestionErreurs is always a fresh success; the reply is expected to
        /// deserialize to a container, since its Items are read without a null test.
        /// </summary>
        public List<Article> ChargerListeCondi(out BusinessResult gestionErreurs)
        {
            var listeArticle = new List<Article>();
            gestionErreurs = new BusinessResult();
            ArticleCollectionContainer listeArticleContainer;

            var dataInsert = "";
            string answer = ExecuteToNativeWorld("ChargerListeCondi", dataInsert);
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(monStream, out listeArticleContainer);
            }

            foreach (var item in listeArticleContainer.Items)
            {
                listeArticle.Add(item);
            }

            return listeArticle;
        }

        /// <summary>
        /// Same flow as ChargerListeCondi, with the literal command "ChargerListeCondiLoge"; the
        /// result is always a fresh success and the reply must deserialize to a container.
        /// </summary>
        public List<Article> ChargerListeCondiLoge(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var listeArticle = new List<Article>();
            gestionErreurs = new BusinessResult();
            ArticleCollectionContainer listeArticleContainer;

            var dataInsert = "";
            string answer = ExecuteToNativeWorld("ChargerListeCondiLoge", dataInsert);
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(monStream, out listeArticleContainer);
            }

            foreach (var item in listeArticleContainer.Items)
            {
                listeArticle.Add(item);
            }

            return listeArticle;
        }

        /// <summary>
        /// Loads one nomenclature header by id for a given output type; the request is an
        /// ArtAssEnParam sent under "ChargerArtAssLiParGuid", and whatever the reply deserializes
        /// to, null included, is returned as is.
        /// </summary>
        public ArtAssEn ChargerNomenclature(Guid nomenclatureId, string typSortie, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            ArtAssEn monNomenclature;

            var lParamNomenclature = new ArtAssEnParam();
            lParamNomenclature.ArtAssEnId = nomenclatureId;
            lParamNomenclature.TypSortie = typSortie;
            string reponse = ExecuteToNativeWorld("ChargerArtAssLiParGuid", ArticleService.SerializerObjet(lParamNomenclature));
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
            {
                SoapFormater.Deserialize(monStream, out monNomenclature);
            }

            return monNomenclature;
        }

        /// <summary>
        /// Asks the native side for the default nomenclature of a product for a client code and
        /// output type; the three values travel in an ArtAssLiDefautParam and the deserialized
        /// ArtAssEn is returned unchanged.
        /// </summary>
        public ArtAssEn ChargerNomenclatureDefautProduit(Guid ProduitId, string clientCode, string TypSortie, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            ArtAssEn monNomenclature;

            var lParamNomenclatureDefaut = new ArtAssLiDefautParam();
            lParamNomenclatureDefaut.ProduitId = ProduitId;
            lParamNomenclatureDefaut.TypSortie = TypSortie;
            lParamNomenclatureDefaut.ClientCode = clientCode;

            string reponse = ExecuteToNativeWorld("ChargerArtAssLiDefaut", ArticleService.SerializerObjet(lParamNomenclatureDefaut));
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
            {
                SoapFormater.Deserialize(monStream, out monNomenclature);
            }

            return monNomenclature;
        }

        /// <summary>
        /// Lists the nomenclature ids of a product. The product is first loaded from the managed
        /// service to get its Code, so gestionErreurs ends up as that service's result and the
        /// native call happens only without violations. The reply is a string collection where each
        /// item is the text of a GUID.
        /// </summary>
        public List<Guid> ChargerListeNomenclature(Guid ProduitId, string TypSortie, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var producTripleKeyReturn = new List<Guid>();
            StringCollectionContainer answerGuidContainers;
            Produit produit = ServiceProviderHelper<Produits.IProduitService>.Instance.ChargerProduitParId(ProduitId, out gestionErreurs);

            Requires.NotNull(gestionErreurs, "gestionErreurs");
            if (!gestionErreurs.HasViolations())
            {
                // The payload is TypSortie and the product code joined with no separator; for
                // example TypSortie "A" and code "X12" are sent as "AX12".
                string answer = ExecuteToNativeWorld("ChargerListeNomenclature", TypSortie + produit.Code);
                using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
                {
                    SoapFormater.Deserialize(monStream, out answerGuidContainers);
                }

                foreach (var currAnswerContainer in answerGuidContainers.Items)
                {
                    // Each item is parsed with the Guid constructor, which throws FormatException
                    // for text that is not a GUID.
                    producTripleKeyReturn.Add(new Guid(currAnswerContainer));
                }
            }

            return producTripleKeyReturn;
        }

        /// <summary>
        /// Sends the nomenclature id, product id and output type in a ListeNomenclatureParam under
        /// "OuvrirListeArtAssEn" and returns the ArtAssEn the reply deserializes to, possibly null.
        /// </summary>
        public ArtAssEn OuvrirListeArtAssEn(Guid artAssEnId, Guid produitId, string typSortie, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            ArtAssEn monArtAssEn;

            var lNomenclatureContainer = new ListeNomenclatureParam();
            lNomenclatureContainer.ProduitId = produitId;
            lNomenclatureContainer.TypSortie = typSortie;
            lNomenclatureContainer.ArtAssEnId = artAssEnId;
            string reponse = ExecuteToNativeWorld("OuvrirListeArtAssEn", ArticleService.SerializerObjet(lNomenclatureContainer));

            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
            {
                SoapFormater.Deserialize(monStream, out monArtAssEn);
            }

            return monArtAssEn;
        }

        /// <summary>
        /// Loads one ArtAssEn by id through a GuidContainer sent under "ChargerArtAssEn";
        /// gestionErreurs is always a fresh success and the deserialized value is returned
        /// unchanged.
        /// </summary>
        public ArtAssEn ChargerArtAssEn(Guid artAssEnId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var artAssEn = (ArtAssEn)null;

            var artAssEnIdContainer = new GuidContainer();
            artAssEnIdContainer.GuidId = artAssEnId;
            string answer = ExecuteToNativeWorld("ChargerArtAssEn", SerializerObjet(artAssEnIdContainer));
            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(monStream, out artAssEn);
            }

            return artAssEn;
        }

        /// <summary>
        /// Asks whether a product has several nomenclatures and whether one is client-specific for
        /// an output type. Unlike ChargerNomenclatureDefautProduit, no ClientCode is set on the
        /// request.
        /// </summary>
        public void ExistenceMultiArtAssEn(Guid produitId, string typSortie, out bool multiArtAssEnExiste,
             out bool artAssEnClientExiste, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var lParamNomenclatureDefaut = new ArtAssLiDefautParam();
            lParamNomenclatureDefaut.ProduitId = produitId;
            lParamNomenclatureDefaut.TypSortie = typSortie;

            string reponse = ExecuteToNativeWorld("ExistenceMultiArtAssEn", ArticleService.SerializerObjet(lParamNomenclatureDefaut));
            VisibiliteInteropNomenc vi;

            using (var monStream = new MemoryStream(Encoding.UTF8.GetBytes(reponse)))
            {
                SoapFormater.Deserialize(monStream, out vi);
            }

            // The reply is a VisibiliteInteropNomenc: Visible feeds multiArtAssEnExiste and
            // VisibleClient feeds artAssEnClientExiste.
            multiArtAssEnExiste = vi.Visible;
            artAssEnClientExiste = vi.VisibleClient;
        }

        /// <summary>
        /// Handles calls initiated by the native side. Commands are tested in order and the first
        /// match wins; an unknown command leaves e unchanged. The first group of tests is
        /// case-sensitive (Ordinal), while the tests from CommandIncrementerCompteurCIP on ignore
        /// case. Answers go back through e.Result as text or e.BusinessResult.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            Requires.NotNull(e, "e");
            if (e.Command.Equals(CommandInvaliderCacheConditionnement, StringComparison.Ordinal))
            {
                ProduitDataProvider.ConditionnementUIService.InvaliderListe();
            }
            else if (e.Command.Equals(CommandInvaliderCacheEmballage, StringComparison.Ordinal))
            {
                ProduitDataProvider.EmballageUIService.InvaliderListe();
            }
            else if (e.Command.Equals(CommandInvaliderCachePalette, StringComparison.Ordinal))
            {
                ProduitDataProvider.PaletteUIService.InvaliderListe();
            }
            else if (e.Command.Equals(CommandInvaliderCacheCapsule, StringComparison.Ordinal))
            {
                ProduitDataProvider.CapsuleUIService.InvaliderListe();
            }
            else if (e.Command.Equals(CommandInvaliderTousCachesProduits, StringComparison.Ordinal))
            {
                // Clears the conditionnement, emballage and capsule lists plus the three product
                // caches; the palette and sale-unit lists are not cleared here and have their own
                // commands.
                ProduitDataProvider.ConditionnementUIService.InvaliderListe();
                ProduitDataProvider.EmballageUIService.InvaliderListe();
                ProduitDataProvider.CapsuleUIService.InvaliderListe();
                ProduitDataProvider.ProduitBaseUIService.InvaliderCache();
                ProduitDataProvider.ProduitListeUIService.InvaliderCache();
                ProduitDataProvider.ProduitUIService.InvaliderCache();
            }
            else if (e.Command.Equals(CommandSupprimerProduitParCode, StringComparison.Ordinal))
            {
                // e.Arguments is the product code. All violation messages are joined with "\n":
                // two violations "A" and "B" give "A\nB".
                ServiceProviderHelper<Produits.IProduitService>.Instance.SupprimerProduitParCode(e.Arguments, out var businessResultService);
                if (businessResultService.HasViolations())
                {
                    foreach (var violation in businessResultService.Violations)
                    {
                        if (string.IsNullOrEmpty(e.Result))
                        {
                            e.Result = violation.Message;
                        }
                        else
                        {
                            e.Result = e.Result + "\n" + violation.Message;
                        }
                    }
                }
                else
                {
                    // On success the reply is a single space, so it is non-empty even with nothing
                    // to report.
                    e.Result = " ";
                }
            }
            else if (e.Command.Equals(CommandSupprimerListeNomenGuid, StringComparison.Ordinal))
            {
                // The argument is the text of a serialized GuidCollectionContainer; it is encoded
                // to UTF-8 bytes so the deserializer can read it as a stream, and each item's
                // GuidId is collected.
                var toto = Encoding.UTF8.GetBytes(e.Arguments);
                var listeGuid = new List<Guid>();
                GuidCollectionContainer listeGuidContainer;
                using (var monStream = new MemoryStream(toto))
                {
                    SoapFormater.Deserialize(monStream, out listeGuidContainer);
                }

                foreach (var item in listeGuidContainer.Items)
                {
                    listeGuid.Add(item.GuidId);
                }

                ServiceProviderHelper<Produits.IProduitService>.Instance.SupprimerListeIdNomenclature(listeGuid, out var businessResultService);
                if (businessResultService.HasViolations())
                {
                    // Only the first violation message is returned, unlike the product-code
                    // deletion branch, which joins them all.
                    e.Result = businessResultService.Violations[0].Message;
                }
                else
                {
                    e.Result = CommonCst.CODE_OUI;
                }
            }
            else if (e.Command.Equals(CommandUtilisationMvtStockArtAssEn, StringComparison.Ordinal))
            {
                // e.Arguments must be the text of a nomenclature GUID; the reply is CODE_OUI when
                // stock movement details use it and CODE_NON when they do not, or the first
                // violation message.
                bool rep = ServiceProviderHelper<IMvtStockService>.Instance.ExistenceNomenIdMvtStockDetail(new Guid(e.Arguments), out var businessResultService);
                if (businessResultService.HasViolations())
                {
                    e.Result = businessResultService.Violations[0].Message;
                }
                else
                {
                    if (rep)
                    {
                        e.Result = CommonCst.CODE_OUI;
                    }
                    else
                    {
                        e.Result = CommonCst.CODE_NON;
                    }
                }
            }
            else if (e.Command.Equals(CommandInvaliderCacheUniteVente, StringComparison.Ordinal))
            {
                ProduitDataProvider.UniteVenteUIService.InvaliderListe();
            }
            else if (e.Command.Equals(CommandIncrementerCompteurCIP, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult gestionErreursServiceWPF, gestionErreursServiceInterop;
                // The company id comes from the domain information; the counter service increments
                // the CIP counter for that company and returns its new value as e.Result, and both
                // results are merged into e.BusinessResult.
                var infosDomaine = this.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out gestionErreursServiceInterop);
                e.Result = ServiceProviderHelper<IParamEDISocieteService>.Instance.IncrementerEtRenvoyerCompteurCIP(infosDomaine.SocieteId, out gestionErreursServiceWPF);
                gestionErreursServiceWPF.Merge(gestionErreursServiceInterop);
                e.BusinessResult = gestionErreursServiceWPF;
            }
            else if (e.Command.Equals(CommandOuvrirSaisieProduitCuveOenologique, StringComparison.OrdinalIgnoreCase))
            {
                // e.Arguments holds the product id as GUID text; this and the three branches below
                // differ only in the form proxy they show.
                var id = new Guid(e.Arguments);
                UIFormProxy<SaisieProduitOenologiqueFormProxy>.Instance.Show(id);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieProduitCuveMatiereSeche, StringComparison.OrdinalIgnoreCase))
            {
                var id = new Guid(e.Arguments);
                UIFormProxy<SaisieMatiereSecheFormProxy>.Instance.Show(id);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieProduitCuveAdditionnel, StringComparison.OrdinalIgnoreCase))
            {
                var id = new Guid(e.Arguments);
                UIFormProxy<SaisieProduitAdditionnelFormProxy>.Instance.Show(id);
            }
            else if (e.Command.Equals(CommandOuvrirSaisieProduitCuveEntretien, StringComparison.OrdinalIgnoreCase))
            {
                var id = new Guid(e.Arguments);
                UIFormProxy<SaisieProduitEntretienFormProxy>.Instance.Show(id);
            }
            else if (string.Compare(e.Command, CommandInvaliderListeTaxes, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Invalidates the tax list so the next read reloads it, matching the
                // ChargerListeTaxes call below.
                this.InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).InvaliderListe();
            }
            else if (string.Compare(e.Command, CommandAutoriserSuppressionFiltreTravauxArticle, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The argument is the filter code; the answer is the BusinessResult of the usage
                // checks, with an error when the filter is still in use.
                e.BusinessResult = AutoriserSuppressionFiltreTravauxArticle(e.Arguments);
            }
        }

        #endregion Public Methods

        #region privatecorps

        /// <summary>
        /// Single-selection wrapper: the id is wrapped in a one-element list and
        /// OuvrirListeArticlesMultiSelect is called with multi-select off. The first returned
        /// article is kept only if its ProduitId is non-empty; otherwise, or when nothing came
        /// back, the result is null.
        /// </summary>
        public Article OuvrirListeArticles(Guid produitId, ArtListKind typeListe, FamArtKind typeFamArt,
            bool articleDisponibleTPV, out BusinessResult gestionErreurs)
        {
            var produitsListArticles = new List<Guid>();
            produitsListArticles.Add(produitId);
            var listeProduitsArticles = OuvrirListeArticlesMultiSelect(produitsListArticles, typeListe, typeFamArt,
                articleDisponibleTPV, false, out gestionErreurs);

            if (listeProduitsArticles == null)
            {
                return null;
            }

            if (listeProduitsArticles[0] != null && !listeProduitsArticles[0].ProduitId.IsNullOrEmpty())
            {
                return listeProduitsArticles[0];
            }

            return null;
        }

        /// <summary>
        /// Opens the native article list with the given selection and filters and returns the
        /// chosen articles. A null produitsId sends an empty id list and no ProduitId. The result
        /// is null when the reply is empty or does not deserialize; otherwise it is a list,
        /// possibly empty. gestionErreurs is always a fresh success.
        /// </summary>
        public List<Article> OuvrirListeArticlesMultiSelect(List<Guid> produitsId, ArtListKind typeListe, FamArtKind typeFamArt,
            bool articleDisponibleTPV, bool ouvrirEnMultiSelect, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            var vOpenFormParam = new OpenListeArticlesParametre();
            if (produitsId != null)
            {
                vOpenFormParam.ListeProduitId.AddRange(produitsId);
            }

            if (produitsId != null && produitsId.Count > 0)
            {
                // ProduitId carries the first id of the list in addition to the full
                // ListeProduitId, so the receiver has a single starting article even in
                // multi-select mode.
                vOpenFormParam.ProduitId = produitsId[0];
            }

            // Convert.ToInt32 on an enum yields its underlying integer, which is what the request
            // carries for ArtListKind and FamArtKind.
            vOpenFormParam.ListKind = Convert.ToInt32(typeListe, CultureInfo.InvariantCulture);
            vOpenFormParam.FamArtKind = Convert.ToInt32(typeFamArt, CultureInfo.InvariantCulture);
            vOpenFormParam.ArticDisponibleTPV = articleDisponibleTPV;
            vOpenFormParam.OuvrirEnMultiSelect = ouvrirEnMultiSelect;

            var answer = ExecuteToNativeWorld("OuvrirListeArticles", SerializerObjet(vOpenFormParam));

            if (!answer.IsNullOrEmpty())
            {
                ArticleCollectionContainer articleCollectionContainer;
                // Unlike most loaders here, deserialization goes through
                // InteropHelper.DeserialiseString instead of a MemoryStream and SoapFormater.
                InteropHelper.DeserialiseString(answer, out articleCollectionContainer);

                var listeArticle = new List<Article>();
                if (articleCollectionContainer != null)
                {
                    foreach (var item in articleCollectionContainer.Items)
                    {
                        listeArticle.Add(item);
                    }

                    return listeArticle;
                }
            }

            return null;
        }

        #endregion partie

        #region

        /// <summary>
        /// Returns true only when the reply is exactly CommonCst.CODE_OUI under an ordinal
        /// comparison; any other reply, empty or null included, gives false. gestionErreurs is
        /// always a fresh success.
        /// </summary>
        public bool ExisteCapsuleLotASaisir(out BusinessResult gestionErreurs)
        {
            bool multiArtAssEnExiste;
            gestionErreurs = new BusinessResult();
            var reponse = ExecuteToNativeWorld("ExisteCapsuleLotASaisir", "");
            var result = string.Equals(reponse, CommonCst.CODE_OUI, StringComparison.Ordinal);
            if (result)
            {
                multiArtAssEnExiste = true;
            }
            else
            {
                multiArtAssEnExiste = false;
            }

            return multiArtAssEnExiste;
        }

        /// <summary>
        /// Updates the degree of several products. An empty list sends nothing and returns a
        /// success. Otherwise the ids and the degree are sent together in a MajGroupeeInterop, and
        /// the managed product service is updated only when the native side answers CODE_OUI, so
        /// both sides change only after the native side accepted.
        /// </summary>
        public void MajDegre(List<Guid> listeProduitId, double degre, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            Requires.NotNull(listeProduitId, "listeProduitId");
            if (listeProduitId.Count > 0)
            {
                var Types = new MajGroupeeInterop();
                foreach (var item in listeProduitId)
                {
                    var guidConteneur = new GuidContainer { GuidId = item };
                    Types.ListeId.Items.Add(guidConteneur);
                }

                Types.ReelDouble = degre;
                var InteropMajDegre = ExecuteToNativeWorld("MajDegre", SerializerObjet(Types), out var businessResult);
                if (string.Equals(InteropMajDegre, CommonCst.CODE_OUI, StringComparison.Ordinal))
                {
                    ServiceProviderHelper<Produits.IProduitService>.Instance.MajDegre(listeProduitId, degre, out var businessResultServiceProdudit);
                    if (businessResultServiceProdudit.HasViolations())
                    {
                        gestionErreurs.Merge(businessResultServiceProdudit);
                    }
                }
                else
                {
                    var produit = new Produit();
                    // A refusal is recorded as a TmpBRDelphi error on the "Degre" property of a
                    // new Produit instance, which gives the violation an entity and property to
                    // hang on without a specific product.
                    gestionErreurs.EntitiesRef[produit].PropertiesRef["Degre"].Violations
                        .Add(BusinessErrorKindsCommon.ErreursCommunes.TmpBRDelphi, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.TmpBRDelphi);
                }
            }
        }

        /// <summary>
        /// Sets or clears the mandatory lot indication of a product. An empty produitId returns an
        /// empty success with nothing sent. The flag chooses between two native commands, and the
        /// managed product service is updated only after the native side answers CODE_OUI; any
        /// other answer becomes a TmpBRDelphi error.
        /// </summary>
        public BusinessResult MajIndicationLotObligatoire(Guid produitId, bool indicationLotObligatoire)
        {
            BusinessResult gestionErreurs = new BusinessResult();

            if (!produitId.IsNullOrEmpty())
            {
                var reponse = string.Empty;
                if (indicationLotObligatoire)
                {
                    // The "B" format puts the id in braces, for example
                    // {0f8fad5b-d9cb-469f-a165-70867728950e}.
                    reponse = ExecuteToNativeWorld(CommandMajEstIndicationLotObligatoire, produitId.ToString("B"));
                }
                else
                {
                    reponse = ExecuteToNativeWorld(CommandMajNEstPasIndicationLotObligatoire, produitId.ToString("B"));
                }

                var result = string.Equals(reponse, CommonCst.CODE_OUI, StringComparison.Ordinal);
                if (result)
                {
                    var gestionErreursServiceWPF = ServiceProviderHelper<Produits.IProduitService>.Instance.MajIndicationLotObligatoire(produitId, indicationLotObligatoire);
                    gestionErreurs.Merge(gestionErreursServiceWPF);
                }
                else
                {
                    gestionErreurs.AddError(BusinessErrorKindsCommon.ErreursCommunes.TmpBRDelphi, BusinessErrorResCommon.ErreursCommunes.TmpBRDelphi);
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Ouvre le formulaire détail de stock des nomenclatures en start.
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <returns>Le format ouvert a répondu.</returns>
        public Guid? OuvrirStockNomenclature(Guid produitId)
        {
            // Convert.ToString on a Guid uses its default "D" format, so the id is sent without
            // braces, unlike the "B" payloads elsewhere. A non-empty reply is parsed as a Guid and
            // throws FormatException if it is not one.
            var answer = ExecuteToNativeWorld("OuvrirStockNomenclature", Convert.ToString(produitId, CultureInfo.InvariantCulture));
            if (string.IsNullOrEmpty(answer))
            {
                return null;
            }
            else
            {
                return new Guid(answer);
            }
        }

        /// <summary>
        /// Cette méthode retourne à true si le calcul de la marge est sur PMPA.
        /// Sinon elle retourne false
        /// </summary>
        public bool ParamCalculMargeSurPMPA(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var parametreCalculMarge = false;

            // "PMPA" gives true and "PR" gives false; any other reply keeps the initial false, so
            // it is handled exactly like "PR". gestionErreurs is always a fresh success.
            var reponse = ExecuteToNativeWorld("DonnerParamCalculMarge", "");
            switch (reponse)
            {
                case "PMPA":
                    parametreCalculMarge = true;
                    break;
                case "PR":
                    parametreCalculMarge = false;
                    break;
            }

            return parametreCalculMarge;
        }

        /// <summary>
        /// Retourne le prix de revient d'un produit
        /// </summary>
        public double? RecupererPrixRevient(Guid produitId, string Unite, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var articlePrixRevient = new ArticlePrixRevient();
            articlePrixRevient.ProduitId = produitId;
            articlePrixRevient.UniteVente = Unite;

            ArticlePrixRevient answerPrixRevient = null;

            // The request carries the product and sale unit; the reply is an ArticlePrixRevient
            // whose PrixRevient is text.
            string answer = ExecuteToNativeWorld(CommandRecupererPrixRevient, SerializerObjet(articlePrixRevient));
            using (var readMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(readMemoryStream, out answerPrixRevient);
            }

            if (answerPrixRevient != null && !answerPrixRevient.PrixRevient.IsNullOrEmpty())
            {
                // The text is parsed with the current culture, so the decimal separator follows
                // it: "12,5" gives 12.5 under a French culture. An empty or missing value returns
                // null instead of zero.
                return Convert.ToDouble(answerPrixRevient.PrixRevient, CultureInfo.CurrentCulture);
            }

            return null;
        }

        /// <summary>
        /// Sends all cost-price updates in one container. Any non-empty reply counts as a failure
        /// and adds a TmpBRDelphi error; an empty reply means success.
        /// </summary>
        public void MajPrixRevient(List<ArticlePrixRevient> listeArticlePrixRevient, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var articlePrixRevientContainer = new ArticlePrixRevientCollectionContainer();
            articlePrixRevientContainer.Items.AddRange(listeArticlePrixRevient);

            var answer = ExecuteToNativeWorld(CommandMajPrixRevient, SerializerObjet(articlePrixRevientContainer));
            if (!answer.IsNullOrEmpty())
            {
                gestionErreurs.Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.TmpBRDelphi, BusinessViolationLevel.Error,
                    BusinessErrorResCommon.ErreursCommunes.TmpBRDelphi);
            }
        }

        /// <summary>
        /// CodeFamArt is sent as the raw payload, not serialized. The result is the Code of the
        /// returned article, or an empty string when the reply deserializes to null.
        /// </summary>
        public string RetournerArticCapsuleCptAr(string CodeFamArt, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var codeArticle = "";
            var answer = ExecuteToNativeWorld(CommandRetournerArticCapsuleCptAr, CodeFamArt);

            Article article = null;
            using (var readMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(answer)))
            {
                SoapFormater.Deserialize(readMemoryStream, out article);
            }

            if (article != null)
            {
                codeArticle = article.Code;
            }

            return codeArticle;
        }

        /// <summary>
        /// Sends the family id in a GuidContainer; the caller receives the native call's
        /// BusinessResult directly.
        /// </summary>
        public void NePlusMontrerArticleFamille(Guid familleId, out BusinessResult gestionErreurs)
        {
            var guidConteneur = new GuidContainer();
            guidConteneur.GuidId = familleId;

            ExecuteToNativeWorld(CommandNePlusMontrerArticleFamille, SerializerObjet(guidConteneur), out gestionErreurs);
        }

        /// <summary>
        /// Loads the native descriptions of a product. An item is kept only if at least one of
        /// Conseils, Description or DescriptionDetaillee is non-empty; an item with all three empty
        /// is dropped. Kept items are stamped with idProduit.
        /// </summary>
        public List<ProduitDescription> ChargerDescriptionsProduit(Guid idProduit, out BusinessResult br)
        {
            var guidconteneur = new GuidContainer();
            guidconteneur.GuidId = idProduit;
            var descriptionProduit = SerializeHelper.Deserialize<ProduitDescriptionCollectionContainer>(ExecuteToNativeWorld(CommandChargerDescriptionsProduit, SerializerObjet(guidconteneur), out br));
            var listeDescriptionProduit = new List<ProduitDescription>();

            foreach (var item in descriptionProduit.Items)
            {
                if (!string.IsNullOrEmpty(item.Conseils) || !string.IsNullOrEmpty(item.Description) || !string.IsNullOrEmpty(item.DescriptionDetaillee))
                {
                    item.ProduitId = idProduit;
                    listeDescriptionProduit.Add(item);
                }
            }

            return listeDescriptionProduit;
        }

        /// <summary>
        /// Loads a product image and turns each of the three size fields into a MemoryStream with
        /// StreamHelper; null when the reply deserializes to nothing.
        /// </summary>
        public ProduitImage ChargerProduitImage(Guid produitId, out BusinessResult br)
        {
            var convertisseur = new GuidContainer();
            convertisseur.GuidId = produitId;
            var reponse = ExecuteToNativeWorld(CommandChargerProduitImage, SerializerObjet(convertisseur), out br);
            var type = (ProduitImageInterop)null;

            type = SerializeHelper.Deserialize<ProduitImageInterop>(reponse);

            ProduitImage produitImage = null;

            if (type != null)
            {
                produitImage = new ProduitImage {
                    ProduitId = type.ProduitId,
                    Vignette = StreamHelper.FileToMemomyStream(type.Vignette),
                    Moyenne = StreamHelper.FileToMemomyStream(type.Moyenne),
                    Grande = StreamHelper.FileToMemomyStream(type.Grande)
                };
            }

            return produitImage;
        }

        /// <summary>
        /// Loads the images of several products in one call. listeProduitsId must not be null; each
        /// returned item becomes a ProduitImage with its three sizes turned into streams, in reply
        /// order.
        /// </summary>
        public List<ProduitImage> ChargerListeProduitImage(List<Guid> listeProduitsId, out BusinessResult br)
        {
            Requires.NotNull(listeProduitsId, "listeProduitsId");
            var convertisseur = new GuidCollectionContainer();
            var brService = new BusinessResult();
            foreach (Guid guid in listeProduitsId)
            {
                convertisseur.Items.AddGuid(guid);
            }

            var reponse = ExecuteToNativeWorld(CommandChargerListeProduitImage, SerializerObjet(convertisseur), out br);
            // brService is a fresh result, so merging it leaves br as returned by the native call.
            br.Merge(brService);
            var listeType = SerializeHelper.Deserialize<ProduitImageInteropCollectionContainer>(reponse);

            List<ProduitImage> listeProduitImage = new List<ProduitImage>();

            foreach (var type in listeType.Items)
            {
                var produitImage = new ProduitImage {
                    ProduitId = type.ProduitId,
                    Vignette = StreamHelper.FileToMemomyStream(type.Vignette),
                    Moyenne = StreamHelper.FileToMemomyStream(type.Moyenne),
                    Grande = StreamHelper.FileToMemomyStream(type.Grande)
                };

                listeProduitImage.Add(produitImage);
            }

            return listeProduitImage;
        }

        /// <summary>
        /// Charge les informations comptables des produits
        /// </summary>
        /// <param name="listeProduitId">Identifiants des produits que l'on veut</param>
        /// <returns>Un dictionnaire associant à chaque produit la liste de ses informations comptables</returns>
        public Dictionary<Guid, List<ProduitInfosComptables>> ChargerListeProduitInfosComptables(List<Guid> listeProduitId, out BusinessResult br)
        {
            // Returns null when the reply is empty or does not deserialize. Otherwise the
            // dictionary holds only products that have at least one row: for ids A and B with two
            // rows for A, the result is {A: [2 items]} and B is absent. A duplicate id in
            // listeProduitId makes Dictionary.Add throw ArgumentException.
            Requires.NotNull(listeProduitId, "listeProduitId");
            var guidsContainer = new GuidCollectionContainer();
            var listeProduitComptables = (Dictionary<Guid, List<ProduitInfosComptables>>)null;
            var gestionErreurs = new BusinessResult();

            foreach (var produitId in listeProduitId)
            {
                guidsContainer.Items.AddGuid(produitId);
            }

            var result = ExecuteToNativeWorld(CommandChargerListeProduitInfosComptables, SerializerObjet(guidsContainer), out br);
            br.Merge(gestionErreurs);
            if (!result.IsNullOrEmpty())
            {
                var produitInfosComptablesContainer = SerializeHelper.Deserialize<ProduitInfosComptablesInteropCollectionContainer>(result);

                if (produitInfosComptablesContainer != null)
                {
                    listeProduitComptables = new Dictionary<Guid, List<ProduitInfosComptables>>();

                    foreach (var produitId in listeProduitId)
                    {
                        // Rows are matched to products with IsEqual on ProduitId; Exists avoids
                        // adding an empty entry for a product with no rows.
                        if (produitInfosComptablesContainer.Items.Exists(produitTarifs => produitTarifs.ProduitId.IsEqual(produitId)))
                        {
                            var reponse = produitInfosComptablesContainer.Items.FindAll(produitInfos => produitInfos.ProduitId.IsEqual(produitId));

                            var produitInfosComptables = new List<ProduitInfosComptables>();
                            foreach (var pdtC in reponse)
                            {
                                // Each row's SocieteCode is resolved to a billing company so that
                                // SocieteId can be filled; the lookup runs once per row, even for
                                // rows sharing a code.
                                var societe = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerEntrepriseFacturantePourCode(pdtC.SocieteCode);
                                br.Merge(societe);
                                if (!br.IsSuccess)
                                {
                                    // A failed company lookup returns the dictionary built so far,
                                    // so callers may receive a partial result together with an
                                    // error in br.
                                    return listeProduitComptables;
                                }

                                var pdtComptableUnique = new ProduitInfosComptables
                                {
                                    CptAchat = pdtC.CptAchat,
                                    CptVente = pdtC.CptVente,
                                    PaysId = pdtC.PaysId,
                                    ProduitId = pdtC.ProduitId,
                                    SituationTVA = pdtC.SituationTVA,
                                    TVAAchatCode = pdtC.TVAAchatCode,
                                    TVAVenteCode = pdtC.TVAVenteCode,
                                    SocieteId = societe.Value.Id
                                };
                                produitInfosComptables.Add(pdtComptableUnique);
                            }

                            listeProduitComptables.Add(produitId, produitInfosComptables);
                        }
                    }
                }
            }

            return listeProduitComptables;
        }

        /// <summary>
        /// Charge les tarifs des produits pour la catégorie tarifaire spécifié
        /// </summary>
        /// <param name="produitId">Identifiant du produit dont on veut les tarifs</param>
        /// <param name="categorieTarifaireId">Identifiant de la catégorie tarifaire dont on veut les prix</param>
        /// <returns>Une liste de tarifs pour le produit dont on a passé l'identifiant et la catégorie tarifaire spécifiée</returns>
        public List<ProduitTarif> ChargerListeProduitTarif(Guid produitId, string categorieTarifaireId, out BusinessResult br)
        {
            // The request pairs the product with the price category. The result is null when the
            // reply does not deserialize; otherwise each native tariff is copied field by field,
            // its quantity breaks item by item, and the list may be empty.
            var produitTarif = new ProduitTarifEchange();
            produitTarif.ProduitId = produitId;
            produitTarif.CategorieTarifaireId = categorieTarifaireId;

            var listeProduitTarif = SerializeHelper.Deserialize<ProduitTarifInteropCollectionContainer>(ExecuteToNativeWorld(CommandChargerListeProduitTarif, SerializerObjet(produitTarif), out br));
            var listeProTarif = (List<ProduitTarif>)null;

            if (listeProduitTarif != null)
            {
                listeProTarif = new List<ProduitTarif>();

                foreach (var proTarif in listeProduitTarif.Items)
                {
                    var nouveauTarif = new ProduitTarif();
                    nouveauTarif.CodeTVA = proTarif.CodeTVA;
                    nouveauTarif.PrixBaseHT = proTarif.PrixBaseHT;
                    nouveauTarif.PrixBaseTTC = proTarif.PrixBaseTTC;
                    nouveauTarif.UniteVente = proTarif.UniteVente;
                    nouveauTarif.PrixRevient = proTarif.PrixRevient;
                    foreach (var item in proTarif.ListeProduitCategTarifaireQte.Items)
                    {
                        nouveauTarif.ListeProduitCategTarifaireQte.Add(item);
                    }

                    listeProTarif.Add(nouveauTarif);
                }
            }

            return listeProTarif;
        }

        /// <summary>
        /// Charge les tarifs des produits pour la catégorie tarifaire spécifié
        /// </summary>
        /// <param name="listeProduitId">Identifiants des produits que l'on veut</param>
        /// <param name="categorieTarifaireId">Identifiant de la catégorie tarifaire dont on veut les prix</param>
        /// <returns>Un dictionnaire associant à chaque produit la liste de ses tarifs</returns>
        public Dictionary<Guid, List<ProduitTarif>> ChargerListeProduitsProduitTarif(List<Guid> listeProduitId, string categorieTarifaireId, out BusinessResult br)
        {
            // Every product is paired with the same price category. Going through a Dictionary
            // means a duplicate id in listeProduitId throws ArgumentException at Add, before
            // anything is sent.
            Requires.NotNull(listeProduitId, "listeProduitId");
            var listeCategTarifaire = new Dictionary<Guid, string>();
            foreach (var produitId in listeProduitId)
            {
                listeCategTarifaire.Add(produitId, categorieTarifaireId);
            }

            var listeProduitTarifs = new ProduitTarifEchangeCollectionContainer();
            foreach (var kvp in listeCategTarifaire)
            {
                listeProduitTarifs.Items.Add(new ProduitTarifEchange { ProduitId = kvp.Key, CategorieTarifaireId = kvp.Value });
            }

            // All pairs travel in one container and the reply is a flat list of tariffs for every
            // product, grouped below by ProduitId.
            var listeProduitTarif = SerializeHelper.Deserialize<ProduitTarifInteropCollectionContainer>(ExecuteToNativeWorld(CommandChargerListeProduitsProduitTarif, SerializerObjet(listeProduitTarifs), out br));
            Dictionary<Guid, List<ProduitTarif>> produitsTarifs = null;

            if (listeProduitTarif != null)
            {
                // The result is null when the reply does not deserialize; otherwise a product
                // appears only if it has at least one tariff, and the quantity breaks are copied
                // item by item into new ProduitTarif objects.
                produitsTarifs = new Dictionary<Guid, List<ProduitTarif>>();

                foreach (var produitId in listeCategTarifaire.Keys)
                {
                    if (listeProduitTarif.Items.Exists(produitTarifs => produitTarifs.ProduitId.IsEqual(produitId)))
                    {
                        var reponse = listeProduitTarif.Items
                           .FindAll(produitTarifs => produitTarifs.ProduitId.IsEqual(produitId));

                        var ProTarifs = new List<ProduitTarif>();
                        foreach (var proTarif in reponse)
                        {
                            var ProTarif = new ProduitTarif();
                            ProTarif.CodeTVA = proTarif.CodeTVA;
                            ProTarif.PrixBaseHT = proTarif.PrixBaseHT;
                            ProTarif.PrixBaseTTC = proTarif.PrixBaseTTC;
                            ProTarif.UniteVente = proTarif.UniteVente;
                            ProTarif.PrixRevient = proTarif.PrixRevient;
                            foreach (var item in proTarif.ListeProduitCategTarifaireQte.Items)
                            {
                                ProTarif.ListeProduitCategTarifaireQte.Add(item);
                            }

                            ProTarifs.Add(ProTarif);
                        }

                        produitsTarifs.Add(produitId, ProTarifs);
                    }
                }
            }

            return produitsTarifs;
        }

        /// <summary>
        /// Loads every sale unit with an empty filter payload; br is always a fresh success and the
        /// reply must deserialize to a container, since its Items are read without a null test.
        /// </summary>
        public List<UniteVente> ChargerListeUniteVente(out BusinessResult br)
        {
            var listeUnite = new List<UniteVente>();
            br = new BusinessResult();
            var filtres = "";
            var answer = ExecuteToNativeWorld("ChargerListeUniteVente", filtres);
            InteropHelper.DeserialiseString(answer, out UniteVenteCollectionContainer uniteVenteContainer);

            foreach (var produit in uniteVenteContainer.Items)
            {
                listeUnite.Add(produit);
            }

            return listeUnite;
        }

        /// <summary>
        /// Only the native save; callers such as SauverProduit run the checks and build the Article
        /// first.
        /// </summary>
        private void SauverArticle(Article article, out BusinessResult gestionErreurs)
        {
            ExecuteToNativeWorld(CommandSauverArticle, SerializerObjet(article), out gestionErreurs);
        }

        /// <summary>
        /// Pushes new family, lot-stock and lot-indication settings for several products. The
        /// products are first reloaded with their stock/lot parameters, then each one's family code
        /// and stored GestionStockLot are read, all are turned into interop Articles and sent in
        /// one call, and the product cache is cleared. Finally, products whose stored
        /// GestionStockLot was false get lot stock management activated. Processing stops at the
        /// first step that is no longer a success.
        /// </summary>
        public BusinessResult MajListeProduitFamilleGestionStockLotIndicationLot(List<ProduitBase> listeProduit)
        {
            Requires.NotNull(listeProduit, "listeProduit");

            var result = new BusinessResult();
            var listeArticleContainer = new ArticleCollectionContainer();
            // Recharger les produits pour connaître paramStock
            this.ProduitDataProvider.ProduitBaseUIService.ChargerListeProduit(listeProduit.Select(produit => produit.Id).ToList(), ProduitBaseChargementEnum.ProduitParamStockEtLot, null, false, out var br);
            result.Merge(br);
            if (!result.IsSuccess)
            {
                return result;
            }

            var listeProduitAvecGestionStockParLot = new List<ProduitBase>();
            foreach (var produit in listeProduit)
            {
                var codeFamilleArticle = (string)null;
                if (produit.ProduitCaracteristique != null)
                {
                    // FamilleId is cast from a nullable value, so a product with characteristics
                    // but no family throws InvalidOperationException here.
                    var familleArticle = this.ProduitDataProvider.FamArtUIService.DonnerElement((Guid)produit.ProduitCaracteristique.FamilleId, out br);
                    result.Merge(br);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    if (familleArticle != null)
                    {
                        codeFamilleArticle = familleArticle.Code;
                    }
                }

                // The stored element from ProduitBaseUIService is read, not the passed product, so
                // GestionStockLot reflects the state before this update.
                var produitGetResult = this.ProduitDataProvider.ProduitBaseUIService.DonnerElement(produit.Id);
                result.Merge(produitGetResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Products whose stored GestionStockLot is false are collected for activation
                // after the native update.
                if (!produitGetResult.Value.ProduitParamStockEtLot.GestionStockLot)
                {
                    listeProduitAvecGestionStockParLot.Add(produit);
                }

                // Faire la conversion ProduitBase en Article interop
                listeArticleContainer.Items.Add(ProduitBaseRules.TransformerProduitBaseEnArticleInterop(produit, codeFamilleArticle, null));
            }

            // Faire l'interopération
            ExecuteToNativeWorld(CommandMajListeProduitFamilleGestionStockLotIndicationLot, SerializerObjet(listeArticleContainer));

            // Invalider le cache
            this.ProduitDataProvider.ProduitBaseUIService.InvaliderCache();

            // Pour les produits non stockés par lot mais dont le nouveau paramètre de gestion par lot est en obligatoire, il faut passer le flag ProduitParamStockEtLot.GestionStockLot à true
            // (on doit mettre les SaisieQuantite aux MvtStockDetail/EtatStockDetail...)
            if (listeProduitAvecGestionStockParLot.Count > 0)
            {
                // Activation needs two flags: whether the current activity is Integral, computed
                // once, and per product whether TypeProduitId equals ProduitVinAlcVrac ignoring
                // case.
                var estVersionINT = UIContextBase<InfosDossierUIContext>.DefaultContext.Activite == CommonCst.ActiviteEnum.Integral;
                foreach (var produitAvecGestionStockParLot in listeProduitAvecGestionStockParLot)
                {
                    ServiceProviderHelper<Stock.IStockService>.Instance.ActiverProduitGestionStockLot(produitAvecGestionStockParLot.Id,
                       string.Equals(produitAvecGestionStockParLot.TypeProduitId, ParametreCst.TypeProduit.ProduitVinAlcVrac, StringComparison.OrdinalIgnoreCase), estVersionINT, out br);
                    result.Merge(br);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves a product to the native side. Cuve products other than the barrique model are
        /// checked first: if the stock check returns a value and the product has stock movement
        /// details, the product as stored is loaded and ProduitRules.ControlerProduitsCuve compares
        /// it with the new one. Only when all checks succeed is the family code, and for additional
        /// cuve products the conditionnement code, resolved and the converted Article sent through
        /// SauverArticle.
        /// </summary>
        public void SauverProduit(ProduitBase produit, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            Requires.NotNull(produit, "produit");
            if (!string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_MODELE_BARRIQUE, StringComparison.Ordinal) &&
                ProduitBaseRules.EstProduitCuve(produit.TypeProduitId))
            {
                var produitStockZeroGestionErreurs = ServiceProviderHelper<IStockService>.Instance.ControleStockAZeroPourProduit(produit.Id);
                gestionErreurs.Merge(produitStockZeroGestionErreurs);
                // A null value from the stock check skips the movement and rule checks entirely.
                if (gestionErreurs.IsSuccess && produitStockZeroGestionErreurs.Value != null)
                {
                    // Si il existe des mouvements de stock
                    var existeMvtStockGestionErreurs = ServiceProviderHelper<IMvtStockService>.Instance.EstMvtStockDetail(produit.Id);
                    gestionErreurs.Merge(existeMvtStockGestionErreurs);
                    if (existeMvtStockGestionErreurs.IsSuccess && existeMvtStockGestionErreurs.Value)
                    {
                        var produitEnBase = ServiceProviderHelper<Produits.IProduitService>.Instance.ChargerProduitParId(produit.Id, out var gestionErreursProduitBase);
                        gestionErreurs.Merge(gestionErreursProduitBase);
                        if (gestionErreurs.IsSuccess)
                        {
                            var gestionErreursControleProduitsCuve = ProduitRules.ControlerProduitsCuve(produit, produitEnBase, produitStockZeroGestionErreurs.Value);
                            gestionErreurs.Merge(gestionErreursControleProduitsCuve);
                        }
                    }
                }
            }

            if (gestionErreurs.IsSuccess)
            {
                string produitFamilleArticleCode = null;
                string produitCondiCode = null;
                if (produit.ProduitCaracteristique != null)
                {
                    var utilisationGestionErreurs = new BusinessResult();
                    // FamilleId is cast from a nullable value, so a product with characteristics
                    // but no family throws InvalidOperationException. A failed family lookup
                    // returns before anything is saved.
                    var familleArticle = ProduitDataProvider.FamArtUIService.DonnerElement((Guid)produit.ProduitCaracteristique.FamilleId, out utilisationGestionErreurs);
                    gestionErreurs.Merge(utilisationGestionErreurs);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }
                    if (familleArticle != null)
                    {
                        produitFamilleArticleCode = familleArticle.Code;
                    }

                    // Only CUVE_PRODUIT_ADDITIONNEL products with a CondiId send a conditionnement
                    // code; for every other product produitCondiCode stays null in the conversion.
                    if (gestionErreurs.IsSuccess && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.Ordinal) && !produit.ProduitCaracteristique.CondiId.IsNullOrEmpty())
                    {
                        var produitCapacite = ProduitDataProvider.ConditionnementUIService.DonnerElement((Guid)produit.ProduitCaracteristique.CondiId, out utilisationGestionErreurs);
                        gestionErreurs.Merge(utilisationGestionErreurs);
                        if (produitCapacite != null)
                        {
                            produitCondiCode = produitCapacite.Code;
                        }
                    }
                }

                var articleTransforme = ProduitBaseRules.TransformerProduitBaseEnArticleInterop(produit, produitFamilleArticleCode, produitCondiCode);
                SauverArticle(articleTransforme, out var businessResultService);
                gestionErreurs.Merge(businessResultService);
            }
        }

        /// <summary>
        /// Deletes a product on the native side and, only on success, drops that single product
        /// from the ProduitBaseUIService cache so the next read reloads it.
        /// </summary>
        public void SupprimerProduit(Guid produitId, out BusinessResult gestionErreurs)
        {
            var guidConteneur = new GuidContainer();
            guidConteneur.GuidId = produitId;

            ExecuteToNativeWorld(CommandSupprimerArticle, SerializerObjet(guidConteneur), out gestionErreurs);
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            if (gestionErreurs.IsSuccess)
            {
                ProduitDataProvider.ProduitBaseUIService.InvaliderElement(produitId);
            }
        }

        /// <summary>
        /// Only SituationTVA is taken from the native parameters; Code is always set to 1. br is
        /// always a fresh success, and the reply must deserialize to an object since its field is
        /// read without a null test.
        /// </summary>
        public ParamArticle ChargerParametreGeneralArticle(out BusinessResult br)
        {
            br = new BusinessResult();

            var paramArticle = new ParamArticle();

            var result = ExecuteToNativeWorld(CommandChargerParametreGeneralArticle, "");
            var paramArticleInterop = SerializeHelper.Deserialize<ArticleParamInterop>(result);

            paramArticle.SituationTVA = paramArticleInterop.SituationTVA;

            paramArticle.Code = 1;

            return paramArticle;
        }

        public Dictionary<string, string> ChargerListeZoneLibreListe(int numeroZoneLibreListe, out BusinessResult br)
        {
            // On retourne un dictionnaire de donnée sous la forme d'un couple (code, libellé)
            var dictionaryCodeLibelle = (Dictionary<string, string>)null;
            // The list number is sent as invariant-culture text; for example list 3 is sent as
            // "3". The result is null when the reply is empty or the call failed.
            var answer = ExecuteToNativeWorld(CommandChargerListeZoneLibreListe, numeroZoneLibreListe.ToString(CultureInfo.InvariantCulture), out br);
            Requires.NotNull(br, "br");
            if (!string.IsNullOrEmpty(answer) && br.IsSuccess)
            {
                var valuesInterop = SerializeHelper.Deserialize<DictionnaireCollectionContainer>(answer);

                // Rebuild dictionary from values sent through basic objects (dictionary are not serialized)
                dictionaryCodeLibelle = new Dictionary<string, string>();
                foreach (var kvp in valuesInterop.Items)
                {
                    // Dictionary.Add throws ArgumentException if the reply contains the same Cle
                    // twice.
                    dictionaryCodeLibelle.Add(kvp.Cle, kvp.Valeur);
                }
            }

            return dictionaryCodeLibelle;
        }

        /// <summary>
        /// Loads every article code with an empty filter; the list is empty when the call fails or
        /// the reply is empty, otherwise it holds the codes in reply order.
        /// </summary>
        public List<string> ChargerListeCodeArticles(out BusinessResult br)
        {
            var listeCodeArticles = new List<string>();
            br = new BusinessResult();

            var filtres = "";
            var result = ExecuteToNativeWorld(CommandChargerListeCodeArticles, filtres, out br);

            if (br.IsSuccess && !String.IsNullOrEmpty(result))
            {
                var stringContainer = SerializeHelper.Deserialize<StringCollectionContainer2>(result);
                if (stringContainer.Items.Count > 0)
                {
                    for (var i = 0; i < stringContainer.Items.Count; i++)
                    {
                        listeCodeArticles.Add(stringContainer.Items[i].Valeur);
                    }
                }
            }

            return listeCodeArticles;
        }

        /// <summary>
        /// Loads the taxes and converts each interop tax with TaxeTransformation. The returned
        /// result never carries an error, and the reply must deserialize to a container.
        /// </summary>
        public BusinessResult<IEnumerable<Taxe>> ChargerListeTaxes()
        {
            var result = new BusinessResult<IEnumerable<Taxe>>();
            var listeTaxes = new List<Taxe>();
            var retourInterop = SerializeHelper.Deserialize<TaxeInteropCollectionContainer>(ExecuteToNativeWorld(CommandChargerListeTaxes, ""));

            foreach (var taxeInterop in retourInterop.Items)
            {
                listeTaxes.Add(TaxeTransformation.TaxeInteropVersTaxe(taxeInterop));
            }

            result.Value = listeTaxes;
            return result;
        }

        /// <summary>
        /// Builds the list of free article zones from up to fourteen labels: four alpha, two date,
        /// four list and four numeric. A zone is added only when its label is non-empty; Ordre is
        /// its index within its type and the list follows alpha, date, list, numeric order. For
        /// example, with only ZlAlpha1 and ZlNum2 set, the result is (Alpha, 1) then (Num, 2).
        /// </summary>
        public BusinessResult<List<ArticleZoneLibre>> ChargerParamZoneLibreArticle()
        {
            var result = new BusinessResult<List<ArticleZoneLibre>>();
            result.Value = new List<ArticleZoneLibre>();

            var answer = ExecuteToNativeWorld(CommandChargerParamZoneLibreArticle, null, out var businessResultNativeWorld);
            result.Merge(businessResultNativeWorld);
            if (!string.IsNullOrEmpty(answer))
            {
                var converter = SerializeHelper.Deserialize<ArticleParamZoneLibreInterop>(answer);
                ArticleZoneLibre zoneLibre = null;
                if (!StringHelper.IsNullOrEmpty(converter.ZlAlpha1))
                {
                    zoneLibre = new ArticleZoneLibre();
                    // Each zone gets a new random Id on every call, so ids are not stable between
                    // two loads and cannot identify a zone across calls.
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlAlpha1;
                    zoneLibre.Ordre = 1;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Alpha;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlAlpha2))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlAlpha2;
                    zoneLibre.Ordre = 2;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Alpha;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlAlpha3))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlAlpha3;
                    zoneLibre.Ordre = 3;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Alpha;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlAlpha4))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlAlpha4;
                    zoneLibre.Ordre = 4;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Alpha;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlDate1))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlDate1;
                    zoneLibre.Ordre = 1;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Date;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlDate2))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlDate2;
                    zoneLibre.Ordre = 2;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Date;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlListe1))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlListe1;
                    zoneLibre.Ordre = 1;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Liste;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlListe2))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlListe2;
                    zoneLibre.Ordre = 2;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Liste;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlListe3))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlListe3;
                    zoneLibre.Ordre = 3;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Liste;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlListe4))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlListe4;
                    zoneLibre.Ordre = 4;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Liste;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlNum1))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlNum1;
                    zoneLibre.Ordre = 1;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Num;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlNum2))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlNum2;
                    zoneLibre.Ordre = 2;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Num;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlNum3))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlNum3;
                    zoneLibre.Ordre = 3;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Num;
                    result.Value.Add(zoneLibre);
                }
                if (!StringHelper.IsNullOrEmpty(converter.ZlNum4))
                {
                    zoneLibre = new ArticleZoneLibre();
                    zoneLibre.Id = Guid.NewGuid();
                    zoneLibre.Libelle = converter.ZlNum4;
                    zoneLibre.Ordre = 4;
                    zoneLibre.TypeZoneLibre = TypeZoneLibreArticleEnum.Num;
                    result.Value.Add(zoneLibre);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the custom article work filters; each code/label pair from the reply becomes a
        /// FiltrePersoTravauxArticle, and Value is an empty list when the reply is empty.
        /// </summary>
        public BusinessResult<List<FiltrePersoTravauxArticle>> ChargerListeFiltreTravauxArticle()
        {
            var result = new BusinessResult<List<FiltrePersoTravauxArticle>>();
            result.Value = new List<FiltrePersoTravauxArticle>();

            var answer = ExecuteToNativeWorld(CommandChargerListeFiltreTravauxArticle, null, out var businessResultNativeWorld);
            result.Merge(businessResultNativeWorld);
            if (!string.IsNullOrEmpty(answer))
            {
                var container = SerializeHelper.Deserialize<GCCodeLibelleInteropCollectionContainer>(answer);
                foreach (var codeLibelle in container.Items)
                {
                    var filtre = new FiltrePersoTravauxArticle();
                    filtre.Libelle = codeLibelle.Libelle;
                    filtre.Code = codeLibelle.Code;
                    result.Value.Add(filtre);
                }
            }

            return result;
        }

        public BusinessResult<IEnumerable<Guid>> AppliquerFiltreTravauxArticle(string codeFiltreArticle)
        {
            var result = new BusinessResult<IEnumerable<Guid>>();
            // An empty or null code throws NotImplementedException before anything is sent to the
            // native side.
            if (string.IsNullOrEmpty(codeFiltreArticle))
            {
                throw new NotImplementedException("AppliquerFiltreTravauxArticle ne peut être appelée sans passer de code filtre");
            }

            var answer = ExecuteToNativeWorld(CommandAppliquerFiltreTravauxArticle, codeFiltreArticle, out var businessResultNativeWorld);
            result.Merge(businessResultNativeWorld);
            if (!string.IsNullOrEmpty(answer))
            {
                var container = SerializeHelper.Deserialize<StringCollectionContainer2>(answer);
                // Select is deferred: the GUID texts are parsed only when the caller enumerates
                // Value, and again on each enumeration, so a malformed item throws FormatException
                // at that point rather than here.
                result.Value = container.Items.Select(x => new Guid(x.Valeur));
            }

            return result;
        }

        /// <summary>
        /// Checks whether a filter code may be deleted. The connector check runs first and its
        /// errors stop the method; a filter used by a connector gets a DonneeNonModifiable error
        /// with the connector message. Otherwise the CodeOnLine check runs and, if the filter is
        /// used there, adds the same error kind with the CodeOnLine message.
        /// </summary>
        private static BusinessResult AutoriserSuppressionFiltreTravauxArticle(string codeFiltre)
        {
            var result = new BusinessResult();
            var filtreUtilise = ServiceProviderHelper<IConnecteurService>.Instance.EstFiltreArticleUtilise(codeFiltre);
            result.Merge(filtreUtilise);
            if (!result.IsSuccess)
            {
                return result;
            }
            if (filtreUtilise.Value)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResGestionCom.Connecteur.SuppressionFiltreArticleImpossible, codeFiltre);
                return result;
            }

            filtreUtilise = ServiceProviderHelper<ICodeOnLineService>.Instance.EstFiltreArticleUtilise(codeFiltre);
            if (filtreUtilise.Value)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResGestionCom.CodeOnLine.SuppressionFiltreArticleImpossible, codeFiltre);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Sauve les données du produit qui sont dans le connecteur.
        /// </summary>
        /// <param name="synchronisationProduitInterop">Classe conteneur des éléments à sauvegarder liés au produit.</param>
        /// <returns>Message d'alerte éventuel.</returns>
        public string SauverDonneesProduit(SynchronisationProduitInterop synchronisationProduitInterop)
        {
            // Serialized with SerializeHelper instead of SerializerObjet; the native reply is
            // returned as is, as the alert text described above.
            return ExecuteToNativeWorld(CommandSynchronisationProduit, SerializeHelper.Serialize(synchronisationProduitInterop));
        }

        /// <summary>
        /// Met à jour les indications pour l'export produit vers les connecteurs des articles correspondant à la liste passée en argument.
        /// </summary>
        /// <param name="listeProduitsIds">Liste d'identifiant unique des produits à mettre à jour.</param>
        public void MajEstPublieExportConnecteurListeArticle(List<Guid> listeProduitsIds)
        {
            // The ids are turned into the payload by InteropHelper.SerializeListeGuid; no reply or
            // error is read back.
            ExecuteToNativeWorld(CommandMajEstPublieExportConnecteurListeArticle, InteropHelper.SerializeListeGuid(listeProduitsIds));
        }

        /// <summary>
        /// Met à jour le flag ProduitInutilisableEnNonVisible des articles correspondant à la liste passée en argument.
        /// </summary>
        /// <param name="listeProduitsIds">Liste d'identifiant unique des produits à mettre à jour.</param>
        public void MajProduitInutilisableEnNonVisible(List<Guid> listeProduitsIds)
        {
            // A null or empty list sends nothing.
            if (listeProduitsIds.IsNullOrEmpty())
            {
                return;
            }

            ExecuteToNativeWorld(CommandMajProduitInutilisableEnNonVisible, InteropHelper.SerializeListeGuid(listeProduitsIds));
        }

        /// <summary>
        /// Indique sur les articles passés en argument que leurs lots sont commercialisables.
        /// </summary>
        /// <param name="produitsCodes">Collection des identifiants unique des articles dont les lots sont à notifier comme commercialisables.</param>
        public void MajLotGeneriqueCommercialisable(IEnumerable<string> produitsCodes)
        {
            Requires.NotNull(produitsCodes, "produitsCodes");

            // The codes are wrapped in a StringCollectionContainer2 and serialized with
            // SerializeHelper; nothing is read back from the reply.
            ExecuteToNativeWorld(CommandMajLotGeneriqueCommercialisable,
                SerializeHelper.Serialize(InteropHelper.IEnumerableStringToStringCollectionContainer2(produitsCodes)));
        }

        public BusinessResult MajGTINArticle(List<Tuple<Guid, string>> listeProduitIdGtin)
        {
            Requires.NotNull(listeProduitIdGtin, "listeProduitIdGtin");
            var guidCodeContainer = new GCCodeLibelleInteropCollectionContainer();
            foreach (var produitIdGtin in listeProduitIdGtin)
            {
                // The code is the product id in braces, the same text as ToString("B"), for
                // example {0f8fad5b-d9cb-469f-a165-70867728950e}, and Libelle carries the GTIN.
                guidCodeContainer.Items.Add(new GCCodeLibelleInterop { Code = $"{{{produitIdGtin.Item1.ToString()}}}", Libelle = produitIdGtin.Item2 });
            }

            // All pairs go in one call, and the caller receives the native call's BusinessResult
            // directly.
            ExecuteToNativeWorld(CommandMajGTINArticle, SerializeHelper.Serialize(guidCodeContainer), out var busResult);
            return busResult;
        }
        #endregion partie
    }
}
