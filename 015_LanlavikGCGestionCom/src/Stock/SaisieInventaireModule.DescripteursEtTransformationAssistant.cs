using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Framework;
using Lanlavik.GC.Common.UI.ListeArchive;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.ControlesMetiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtCommun;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire.Assistants;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.UI.Client;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.UIContracts;
using Lanlavik.Rights;
using Lanlavik.Runtime;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Composite;
using Lanlavik.Windows.Data.Tooling;
using Lanlavik.Windows.Data.Tooling.Workspaces;
using Lanlavik.Windows.Data.Validation;
using Lanlavik.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Achat;
using Lanlavik.GC.GestionCom.Achat.Devis;
using Lanlavik.GC.GestionCom.Stock.CalculStock;
using Lanlavik.GC.GestionCom.Exports;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire.Assistants.AssistantDemarrage;
using Lanlavik.GC.GestionCom.UIEntities.SaisieInventaire;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Lanlavik.Windows.Prototype.CFGIP;
using Lanlavik.GC.Common.UIToken;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Contracts.Extensions;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat.Parametre.Modele;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module du cas d'utilisation "Saisie Inventaire"
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        #region Constantes
        /// <summary>
        /// Identifiant XAML du formulaire principal
        /// </summary>
        public static readonly string SAISIEINVENTAIRE_FORMRESX = "GestionCom.Stock.SaisieInventaireForm";
        #endregion Constantes

        #region Valeurs de la vue



        /// <summary>
        /// Vrai si le bouton est inactif
        /// </summary>
        public static readonly ViewValueProperty<SaisieInventaireModule, bool> BoutonInactifProperty =
         new ViewValueProperty<SaisieInventaireModule, bool>("BoutonInactif", false);

        #endregion Valeurs de la vue

        #region Commandes de la vue

        public static readonly ViewCommandProperty<SaisieInventaireModule> RAZLignesInventaireCommandProperty =
                                          new ViewCommandProperty<SaisieInventaireModule>("RAZLignesInventaireCommand",
                                                                                          RAZLignesInventaireCommandProperty_Execute,
                                                                                          RAZLignesInventaireCommandProperty_CanExecute);

        /// <summary>
        /// Commande implicite de navigation sur l'article de l'inventaire détail
        /// </summary>
        public static System.Windows.Input.RoutedCommand OuvrirFicheArticleCommand = new System.Windows.Input.RoutedCommand(
                                                                                         "OuvrirFicheArticle",
                                                                                         typeof(SaisieInventaireModule));

        /// <summary>
        /// Commande d'ajout d'une ligne article non enregistré
        /// </summary>
        public static System.Windows.Input.RoutedCommand AjouterLigneViergeCommand = new System.Windows.Input.RoutedCommand(
                                                                                         "AjouterLigneVierge",
                                                                                         typeof(SaisieInventaireModule));

        /// <summary>
        /// Commande d'ajout d'une ligne article
        /// </summary>
        public static System.Windows.Input.RoutedCommand AjouterLigneArticleCommand = new System.Windows.Input.RoutedCommand(
                                                                                          "AjouterLigneArticle",
                                                                                           typeof(SaisieInventaireModule));

        /// <summary>
        /// Commande de suppression d'une ligne
        /// </summary>
        public static RoutedCommand SupprimerLigneCommand = new System.Windows.Input.RoutedCommand(
                                                                                          "SupprimerLigne",
                                                                                          typeof(SaisieInventaireModule));

        /// <summary>
        /// Propriété de la commande métier "Commencer l'inventaire"
        /// </summary>
        public static readonly ViewCommandProperty<SaisieInventaireModule> CommencerInventaireCommandProperty =
            new ViewCommandProperty<SaisieInventaireModule>("CommencerInventaireCommand", CommencerInventaireCommandProperty_Execute,
                                                            CommencerInventaireCommandProperty_CanExecute);

        /// <summary>
        /// Commande d'imprimer
        /// </summary>
        public static System.Windows.Input.RoutedCommand ImprimerCommand = new System.Windows.Input.RoutedCommand(
                                                                                         "Imprimer",
                                                                                         typeof(SaisieInventaireModule));

        /// <summary>
        /// Commande d'imprimer la DAI
        /// </summary>
        public static System.Windows.Input.RoutedCommand ImprimerDAICommand = new System.Windows.Input.RoutedCommand(
                                                                                         "ImprimerDAI",
                                                                                         typeof(SaisieInventaireModule));

        /// <summary>
        /// Propriété de la commande métier "Imprimer"
        /// </summary>
        public static readonly ViewCommandProperty<SaisieInventaireModule> ImprimerDeclarationDeStockCommandProperty =
                 new ViewCommandProperty<SaisieInventaireModule>("ImprimerDeclarationDeStockCommand", ImprimerDeclarationDeStockCommandProperty_Execute);

        #endregion

        #region Propriétés du module
        /// <summary>
        /// Onglet déplié
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool> IsEnteteExpandedProperty =
                                                          new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool>("IsEnteteExpanded");

        /// <summary>
        /// Identifiant métier du type d'inventaire par défaut
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, StockCst.TypeInventaireEnum> TypeInventaireDefautProperty =
                                                          new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, StockCst.TypeInventaireEnum>("TypeInventaireDefaut");


        /// <summary>
        /// Déplier automatiquement tous les RGPS lors de l'appel d'un inventaire
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool> DeplierAutoRgpsProperty =
                                                          new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool>("DeplierAutoRgps");

        /// <summary>
        /// Regroupement de produits premier niveau par défaut
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, string> RgpPremierNiveauProperty =
                                                          new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, string>("RgpPremierNiveau");

        /// <summary>
        /// Regroupement de produits second niveau par défaut
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, string> RgpSecondNiveauProperty =
                                                          new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, string>("RgpSecondNiveau");

        /// <summary>
        /// Type de Droit sur la Jauge de valorisation stock
        /// </summary>
        public static readonly ViewValueProperty<SaisieInventaireModule, RightType> LigneJaugeValorisationStockRightTypeProperty =
                                                          new ViewValueProperty<SaisieInventaireModule, RightType>("LigneJaugeValorisationStockRightType");

        /// <summary>
        /// Propriété exposant si la case "Prise en compte dans l'inventaire" de l'entête est cochée
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool> EstCocheeEntetePriseEnCompteProperty =
            new ViewValueProperty<ItemOfEntity<Inventaire>, SaisieInventaireModule, bool>("EstCocheeEntetePriseEnCompte");
        #endregion

        #region Commandes du module

        /// <summary>
        /// Commande de l'appel aux unités questions-réponses
        /// </summary>
        public static readonly ViewCommandProperty<SaisieInventaireModule> QuestionsReponsesCommandProperty =
            new ViewCommandProperty<SaisieInventaireModule>(
                "QuestionsReponsesCommand", QuestionsReponsesCommandProperty_Execute);

        /// <summary>
        /// Propriété de la commande métier "Assistant d'inventaire"
        /// </summary>
        public static readonly ViewCommandProperty<SaisieInventaireModule> AssistantInventaireDemarrageCommandProperty =
            new ViewCommandProperty<SaisieInventaireModule>("AssistantInventaireDemarrageCommand", AssistantInventaireDemarrageCommandProperty_Execute,
                                                            AssistantInventaireDemarrageCommandProperty_CanExecute);

        /// <summary>
        /// Détermine s'il est possible d'exécuter la commande d'initialisation d'un inventaire (par assistant ou autre)
        /// </summary>
        /// <param name="module">Module de la commande</param>
        /// <returns>Vrai si l'initialisation d'un inventaire est possible; sinon, faux</returns>
        static bool EstDemarrageInventairePossible(SaisieInventaireModule module)
        {
            // An inventory can be started only when the button is active, a company and at least
            // one depot are chosen, the depot selection has no error, and the inventory is not yet
            // saved. Once it is saved, the wizard cannot be run again on it.
            return !module.BoutonInactif && module.CurrentItem != null &&
                   !GuidHelper.IsNullOrEmpty(module.CurrentItem.SocieteId) &&
                   module.CurrentItem.DepotsId.IsNotNullOrEmpty() && module.CurrentItem.DepotsId.Count > 0 &&
                   module.CurrentItem.EstSelectionDepotsEnErreur == false && !module.CurrentItem.EstEnregistre;
        }

        /// <summary>
        /// Calcule et détermine la détention en droit doit être mis à jour au détail d'inventaire
        /// </summary>
        /// <param name="vinAlc">Vin Alcool</param>
        /// <param name="conditionnementDetail">Conditionnement</param>
        /// <param name="etatFiscalLogeId">Etat fiscal de la loge</param>
        private string CalculDetentionEnDroitDetail(VinAlc vinAlc, Conditionnement conditionnementDetail,
            string etatFiscalLogeId)
        {
            // The duty status comes from the wine/alcohol rules first. It is changed only for the
            // case of duty suspended in a storage unit whose fiscal state is under CRD.
            string detentionDroitId = InventaireRules.DonnerDetentionDroit(vinAlc, conditionnementDetail);
            if (detentionDroitId == ParametreCst.DetentionDroitCode.Suspendu &&
                etatFiscalLogeId == ParametreCst.EtatFiscalLogeCode.SousCRD)
            {

                // This reads EntrFiscId.Value, so on this path the current inventory must have a
                // fiscal entity set. If it is null, Value throws.
                BusinessResult<EntrFisc> resultEntrFisc = InstanceFor<EntrFiscUIService>().DonnerElement(CurrentItem.EntrFiscId.Value);
                if (CheckBusinessResult(resultEntrFisc))
                {
                    if (resultEntrFisc.Value.IsNotNull())
                    {

                        var typeCapsuleNR = EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.NonReglees, resultEntrFisc.Value);
                        var typeCapsuleE = EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Regles, resultEntrFisc.Value);

                        var affiche = false;

                        // If either the unpaid or the paid capsule type is paid per product, the
                        // line is treated as duty paid instead of suspended.
                        if (typeCapsuleNR == ParametreCst.ModePaieCapsEnum.ParProduit ||
                            typeCapsuleE == ParametreCst.ModePaieCapsEnum.ParProduit)
                        {
                            affiche = true;
                        }
                        if (affiche)
                        {
                            detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                        }
                    }
                }
            }
            // If the fiscal entity cannot be loaded, the status from the wine/alcohol rules is
            // kept unchanged.
            return detentionDroitId;
        }

        /// <summary>
        /// Permet de transformer un assistant en inventaire détail
        /// </summary>
        /// <param name="assistantdetail">ligne d'assistant à transformer</param>
        /// <param name="paramAssistant">Paramètre de l'assistant</param>
        /// <returns>L'inventaire détail</returns>
        private InventaireDetail TransformerAssistantDetailVersInventaireDetail(AssistantInventaireDemarrageDetail assistantdetail,
                                                 AssistantInventaireDemarrageParamUI paramAssistant)
        {
            Requires.NotNull(assistantdetail, "assistantdetail");
            Requires.NotNull(paramAssistant, "paramAssistant");
            // FamPdtId.Value throws if the wizard line has no family. The product and packaging
            // ids are passed as they are.
            FamArt famille = DonnerFamilleParId(assistantdetail.FamPdtId.Value);
            Produit produit = DonnerProduitParId(assistantdetail.ProduitId);
            Conditionnement conditionnement = DonnerConditionnementParId(assistantdetail.CondiProduitId);
            // The inventory date and company come from the wizard settings, not from the current
            // inventory.
            InventaireDetail prop = InventaireRules.InitialiserInventaireDetailDepuisAssistant(paramAssistant.DateInventaire, paramAssistant.SocieteId,
                              assistantdetail, produit, famille, conditionnement);

            // When a cellar register module is active and the product has no stock unit, the unit
            // follows the packaging. Storage units count as quantity, anything else as volume.
            if ((UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif ||
                              UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif) && produit.UniteStockId.IsNullOrEmpty() && conditionnement.Loge)
            {
                prop.UniteStockId = StockCst.UniteStockCode.Quantite;
            }
            else if ((UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif ||
                               UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif) && produit.UniteStockId.IsNullOrEmpty() && !conditionnement.Loge)
            {
                prop.UniteStockId = StockCst.UniteStockCode.Volume;
            }
            else
            {
                // In every other case the product's own stock unit is used, even when it is empty.
                prop.UniteStockId = produit.UniteStockId;
            }

            // The volume must be computed before the pure-alcohol volumes, because they are
            // derived from VolInventaire.
            prop.VolInventaire = CalculerVolumeInventairePourLoge(prop);
            // This assumes the family carries its wine/alcohol data. DonnerFamilleParId only fills
            // VinAlc when both lookups succeed.
            prop = CalculerVolumesAlcoolFortInventaireDetail(famille, prop);

            // Duty status is computed last, once the stock unit and volumes are set. If the
            // wine/alcohol lookup fails, the status from the initial line is left as it is.
            BusinessResult<VinAlc> resultVinAlc = InstanceFor<VinAlcUIService>().DonnerElementParId(prop.VinAlcId.Value);
            if (CheckBusinessResult(resultVinAlc))
            {
                if (resultVinAlc.Value.IsNotNull())
                {
                    // The packaging used here is the one resolved above. It may be an empty object
                    // when the line has no packaging.
                    prop.DetentionDroitId = CalculDetentionEnDroitDetail(resultVinAlc.Value, conditionnement, prop.EtatFiscalLogeId);
                }

            }

            return prop;
        }

        /// <summary>
        /// Donner un objet famille à partir de son id
        /// </summary>
        /// <param name="famPdtId">Id de la famille</param>
        /// <returns>Objet famille</returns>
        private FamArt DonnerFamilleParId(Guid famPdtId)
        {
            // On failure or a missing result an empty family is returned, never null. Callers get
            // default values, and VinAlc stays unset.
            FamArt famille = new FamArt();
            BusinessResult<FamArt> resultFamilleArt = InstanceFor<FamArtUIService>().DonnerElement(famPdtId);
            if (CheckBusinessResult(resultFamilleArt))
            {
                if (resultFamilleArt.Value.IsNotNull())
                {
                    famille = resultFamilleArt.Value;
                    BusinessResult<VinAlc> resultVinAlc = InstanceFor<VinAlcUIService>().DonnerElement(famille.VinAlcId);
                    // Merging makes a wine/alcohol error fail the combined result, so the family
                    // is kept without its VinAlc.
                    resultFamilleArt.Merge(resultVinAlc);
                    if (CheckBusinessResult(resultFamilleArt))
                    {
                        if (resultVinAlc.Value.IsNotNull())
                        {
                            famille.VinAlc = resultVinAlc.Value;
                        }
                    }

                }
            }
            return famille;
        }

        /// <summary>
        /// Donner un objet produit à partir de son id
        /// </summary>
        /// <param name="produitId">Id du produit</param>
        /// <returns>Objet produit</returns>
        private Produit DonnerProduitParId(Guid produitId)
        {
            // An empty product is returned when the lookup fails, so UniteStockId is then empty
            // and the stock-unit fallback applies.
            Produit produit = new Produit();
            BusinessResult<Produit> resultProduit = InstanceFor<ProduitUIService>().DonnerElement(produitId);
            if (CheckBusinessResult(resultProduit))
            {
                if (resultProduit.Value.IsNotNull())
                {
                    produit = resultProduit.Value;
                }
            }
            return produit;
        }

        /// <summary>
        /// Donner un objet conditionnement à partir de son id
        /// </summary>
        /// <param name="conditionnementId">Id du conditionnement</param>
        /// <returns>Objet conditionnement</returns>
        private Conditionnement DonnerConditionnementParId(Guid? conditionnementId)
        {
            // With no packaging id, or when the lookup fails, an empty packaging is returned. Its
            // Loge flag then has its default value.
            Conditionnement conditionnement = new Conditionnement();
            if (conditionnementId.HasValue)
            {
                BusinessResult<Conditionnement> resultConditionnement = InstanceFor<ConditionnementUIService>().DonnerElement(conditionnementId.Value);
                if (CheckBusinessResult(resultConditionnement))
                {
                    if (resultConditionnement.Value.IsNotNull())
                    {
                        conditionnement = resultConditionnement.Value;
                    }
                }
            }
            return conditionnement;

        }

        /// <summary>
        /// Récupérer l'emballage à partir de son id, qu'il soit indirecte ou non
        /// </summary>
        /// <param name="embalProduitId">Id de l'emballage</param>
        /// <returns>Objet Emballage</returns>
        private Emballage RecupererEmballageParId(Guid? embalProduitId)
        {
            // With no id, an empty packaging is returned without a service call. Errors of the
            // lookup are only reported.
            Emballage emballage = new Emballage();
            if (embalProduitId.HasValue)
            {
                BusinessResult resultatOperation;
                emballage = InstanceFor<EmballageUIService>().DonnerElement(embalProduitId.Value, out resultatOperation);
                CheckBusinessResult(resultatOperation);
            }
            return emballage;
        }

        /// <summary>
        /// Calculer le volume à l'inventaire pour une loge
        /// </summary>
        /// <param name="detail">InventaireDetail à calculer</param>
        /// <returns>le volume de l'unite de stock en cl</returns>
        private decimal? CalculerVolumeInventairePourLoge(InventaireDetail detail)
        {
            Requires.NotNull(detail, "detail");
            // The volume stays null when the unit is package but the packaging could not be
            // resolved.
            decimal? volume = null;
            var resultatCalcul = new BusinessResult();
            // Only the package unit needs the packaging, for its quantity per package. Ordinal
            // comparison means the unit code must match exactly, case included.
            if (string.Equals(detail.UniteStockId, StockCst.UniteStockCode.Colis, StringComparison.Ordinal) && !GuidHelper.IsNullOrEmpty(detail.EmbalProduitId))
            {
                var emballage = RecupererEmballageParId(detail.EmbalProduitId);
                if (emballage.IsNotNull())
                {
                    // Centilisation.Value throws if the line has no centilisation. Both branches
                    // need it.
                    volume = StockRules.ConvQtStockVersVolume(detail.QtInventaire, detail.UniteStockId,
                        detail.Centilisation.Value, null, emballage.QtColis, null, out resultatCalcul);
                }
            }
            else
            {
                // For units other than packages, the per-package quantity is passed as 0. It
                // matters only for the package conversion.
                volume = StockRules.ConvQtStockVersVolume(detail.QtInventaire, detail.UniteStockId,
                        detail.Centilisation.Value, null, 0, null, out resultatCalcul);
            }
            // A failed conversion is reported here, and the volume returned may then be null.
            CheckBusinessResult(resultatCalcul);

            return volume;
        }


        /// <summary>
        /// Calcul des volumes d'alcool pur
        /// </summary>
        /// <param name="familleDetail">Famille 'Detail</param>
        /// <param name="detail">'Inventaire detail</param>
        private static InventaireDetail CalculerVolumesAlcoolFortInventaireDetail(FamArt familleDetail, InventaireDetail detail)
        {
            if (Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstConcerneParAlcoolPur(familleDetail.VinAlc.TypeVinAlcId.Value, familleDetail.VinAlc.QualiteAlcId, familleDetail.VinAlc.DematLibelleFiscal))
            {
                // Pure-alcohol volumes are set only for families that fall under pure alcohol. The
                // inventory and theoretical volumes and degrees must all have values, or Value
                // throws.
                detail.VolAlcPurInventaire = StockRules.ConvVolumeVersVolAlcPur(detail.VolInventaire.Value, detail.DegreInventaire.Value);
                detail.VolAlcPurTheorique = StockRules.ConvVolumeVersVolAlcPur(detail.VolTheorique.Value, detail.DegreTheorique.Value);
            }
            // The same instance passed in is returned, changed in place.
            return detail;
        }

        /// <summary>
        /// Permet d'ajouter en tant que produit inventoriée tout les produit de la même famille que la déclaration récolte
        /// </summary>
        ///<param name="inventaireView">Inventaire en cours</param>
        ///<param name="paramAssistant">Paramètre de l'assistant </param>
        private void AjouterProduitsMemeFamilleInventaireDepuisAssistantRCOption(InventaireView inventaireView, AssistantInventaireDemarrageParamUI paramAssistant)
        {
            // Every detail line must have a family. FamPdtId.Value throws otherwise. The same
            // family may appear several times in this list.
            var produitsFamilleRC = inventaireView.Details.Select(d => d.FamPdtId.Value).ToList();
            var resultAjoutProduitsInventaire = ServiceProviderHelper<IProduitService>.Instance.ChargerListeProduitIdParFamille(produitsFamilleRC);
            if (CheckBusinessResult(resultAjoutProduitsInventaire))
            {
                if (resultAjoutProduitsInventaire.Value.IsNotNull())
                {
                    var produitsIdFamille = resultAjoutProduitsInventaire.Value;
                    // The detention filter applies only when the user can see and change the
                    // detention choice. Otherwise null is passed and no detention restricts the
                    // calculation.
                    var calculStockOptions = CalculStockRules.InitialiserPourInventaire(inventaireView.TypeArtInventaireId,
                                ParametreStock.StockPhyBtParFisca,
                                inventaireView.Dt.Value, inventaireView.SocieteId, paramAssistant.DepotsId,
                                inventaireView.ChoixDetentionDroitRightType == RightType.VuEtAJour ? inventaireView.DetentionDroitId : null);
                    // Mantis #0024396: La DR contient le bourbes et le seau, la déclaration de stock ne considère que la caisse, ce qui fait que le stock ne correspond pas à la somme des inventaires détail, on rajoute les conditionnements bourbes
                    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif ||
                              UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        // With a cellar register module, sludge packagings are included in the
                        // stock calculation. Without them, the stock stated would not equal the
                        // sum of the detail lines.
                        calculStockOptions.Filtres.EstConcerneBourbes = true;
                    }

                    // Proposals are computed for the inventory's own type and valuation mode.
                    // EstValorisationPmpa must have a value.
                    var resultProposition = ServiceProviderHelper<IInventaireServices>.Instance.ChargerPropositionInventaireDetail(
                        inventaireView.TypeInventaireId, calculStockOptions, inventaireView.Id, inventaireView.EstValorisationPmpa.Value);
                    if (inventaireView.CheckBusinessResult(resultProposition))
                    {
                        // An empty or null proposal list adds nothing and gives no error.
                        if (resultProposition.Value.IsNotNullOrEmpty())
                        {

                            // Only proposed lines that match no wizard line are added. A match
                            // needs equal product, lot, depot, location, vintage, cuvée and
                            // packaging, and the fiscal state compared without regard to case. The
                            // next filter then keeps only proposed lines whose product is in the list
                            // loaded for the families already present.
                            foreach (InventaireDetail prop in resultProposition.Value.Where(prop => !paramAssistant.Details.Exists(assist =>
                                    GuidHelper.IsEqual(assist.ProduitId, prop.ProduitId)
                                    && GuidHelper.IsEqual(assist.LotId, prop.LotId)
                                    && GuidHelper.IsEqual(assist.DepotId, prop.DepotId)
                                    && GuidHelper.IsEqual(assist.EmplacementId, prop.EmplacementId)
                                    && string.Equals(assist.EtatFiscalId, prop.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase)
                                    && GuidHelper.IsEqual(assist.MillesimeId, prop.MillesimeId)
                                    && GuidHelper.IsEqual(assist.CuveeId, prop.CuveeId)
                                    && GuidHelper.IsEqual(assist.CondiProduitId, prop.CondiProduitId))).Where(prop => produitsIdFamille.Contains(prop.ProduitId)))
                            {
                                // Added lines start out counted in the inventory, so they count
                                // just like the lines the wizard produced.
                                prop.EstPriseEnCompte = true;
                                // Lines are added without moving the current position in the
                                // detail list.
                                inventaireView.Details.AddEntityWithoutMove(prop);
                            }
                        }
                    }
                }
            }
        }
        #endregion


    }
}
