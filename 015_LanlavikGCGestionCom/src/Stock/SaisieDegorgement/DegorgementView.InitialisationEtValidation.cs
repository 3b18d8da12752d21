/*
 * Event handlers for the disgorgement entry view: setting defaults on a new record, preparing the
 * view once its instance is loaded, validating before save, and reacting to dose edits.
 * SetDefaultValues builds the entity and its three child records under one shared identifier and
 * fills company and depot from the entry depot. Initialized loads the disgorgement settings, works
 * out the addition type from the liqueur/MCR detail lines and fills available stock, volumes and
 * labels. Validating collects product, lot and Champagne RCA results before handing the entity to
 * DegorgementRules.Controler. The volume and stock values set during initialization are read again
 * by validation and the dose handler.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.EntitesCache.Parametres;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// La ViewBase <see cref="DegorgementView"/> concerne la saisie des données pour la gestion d'un dégorgement.
    /// </summary>
    public partial class DegorgementView : EntityViewBase<Degorgement>, IDegorgementView
    {
        #region Méthodes

        /// <summary>
        /// Méthode associée à l'événement Initialized de la propriété "Instance" de type <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/> de la classe de description de données <see cref="DegorgementViewDescription"/>.
        /// </summary>
        /// <param name="sender">L'instance courante de la classe <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/>.</param>
        private void DegorgementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Degorgement, DegorgementView> e)
        {
            // On initialise les paramètres des dégorgements à utiliser.
            var result = Module.InstanceFor<ParamDegorgementUIService>(ParamDegorgementUIService.DefaultDescription).DonnerElement();
            // A failed settings lookup is reported through the view, but result.Value is still
            // stored, and the expander states below read from it.
            e.EntityView.CheckBusinessResult(result);
            e.EntityView.ParamDegorgementActuels = result.Value;

            // Récupération du terme cuvée
            BusinessResult resultatNotion;
            TermeCuvee = Module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", DefaultContext.NotionCuvee, out resultatNotion);
            CheckBusinessResult(resultatNotion);

            // Initialise les "expanders"
            e.EntityView.ExpanderBVDEstOuvert = e.EntityView.ParamDegorgementActuels.ExpanderBVD;
            // The two expanders open or closed according to the stored disgorgement settings.
            e.EntityView.ExpanderRetourDoseuseEstOuvert = e.EntityView.ParamDegorgementActuels.ExpanderRetourDoseuse;

            // Mise à jour du nombre de bouteille en stock
            MettreAJourNbBouteillesDisponible();

            // Mise à jour du type d'addition
            //Vérifie si tous les produits choisis dans la liste des ajouts liqueurs MCR sont des MCR ou produits additionnels
            foreach (DegorgementLiqueurMCRDetailView detailView in e.EntityView.ListeDegorgementLiqueurMCRDetail)
            {
                // Lines with no product are skipped, so an empty line never decides the addition
                // type.
                if (!detailView.ProduitId.IsNullOrEmpty())
                {
                    // The product is read from .Value without checking the service result, which
                    // is why the conditions below test for null.
                    var produit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(detailView.ProduitId).Value;
                    // The first line whose product is an MCR derivative or an additional vat
                    // product sets MCR and ends the loop. For example, with lines [plain product,
                    // LIQEX product] the first line matches neither test, and the second gives
                    // Liqueur.
                    if (produit != null && (produit.ProduitDeriveId.Equals(ProduitCst.IdentifiantProduitDeriveCst.MCR, StringComparison.Ordinal) || produit.TypeProduitId.Equals(ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.Ordinal)))
                    {
                        e.EntityView.TypeAddition = TypeAdditionEnum.MCR;
                        break;
                    }
                    if (produit != null && produit.ProduitDeriveId.Equals(ProduitCst.IdentifiantProduitDeriveCst.LIQEX, StringComparison.Ordinal))
                    {
                        e.EntityView.TypeAddition = TypeAdditionEnum.Liqueur;
                        break;
                    }
                }
            }

            // An existing piece (NrPiece not zero) with no detail lines is marked as having no
            // addition. A new piece with no lines keeps whatever TypeAddition already holds.
            if (e.EntityView.ListeDegorgementLiqueurMCRDetail.IsNullOrEmpty() && NrPiece != 0)
            {
                e.EntityView.TypeAddition = TypeAdditionEnum.Pas;
            }

            // Table visibility depends on TypeAddition, so it is updated only after the loop above
            // has set it.
            MettreAJourVisibiliteTableauxLiqueurMCR();

            // NbBouteilles.Value assumes the bottle count is set; SetDefaultValues sets it to 0
            // for new records.
            e.EntityView.VolumeLiqueurMCR = DegorgementRules.MettreAJourVolumeLiqueurMCR(e.EntityView.Dose, e.EntityView.NbBouteilles.Value);

            // The dose label is rebuilt here with no further condition.
            e.EntityView.LibelleVolumeDose = MajLibelleDose();


            //1e remplissage permettant d'éviter "?" en valeur
            if (Produit != null && Produit.Produit != null && !Produit.CondiId.IsNullOrEmpty())
            {
                // Volumes need the conditioning, so they are computed only when the stock line has
                // a product and a conditioning id.
                BusinessResult resultatConditionnement;

                // The conditioning is loaded by id, and its volume drives all three calculations
                // below.
                var condi = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(Produit.CondiId, out resultatConditionnement);
                CheckBusinessResult(resultatConditionnement);

                // The volume to disgorge is computed from the product, its conditioning and the
                // bottle count.
                e.EntityView.VolumeADegorge = DegorgementRules.MettreAJourVolumeADegorge(e.EntityView.Produit.Produit, condi, e.EntityView.NbBouteilles.Value);
                // Volumes are divided by 100 before being formatted with the HL unit. The
                // available volume is bottles × conditioning volume, for example 3 × 75 = 225,
                // which shows as 2.25. A negative bottle count shows 0.
                e.EntityView.LibelleVolumeADegorge = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.LibelleVolumeADegorger",
                                                                                             VolumeADegorge / 100,
                                                                                             UniteContenuHL,
                                                                                             (NbBouteillesDisponible >= 0) ? ((decimal?)NbBouteillesDisponible * condi.Volume) / 100 : 0);
                // Lost bottles are derived back from the lost volume and the unit volume of the
                // conditioning.
                e.EntityView.NbBouteillesPertes = DegorgementRules.MettreAJourNombreBouteillesPertes(e.EntityView.VolumePerte, condi.Volume);
            }
            else
            {
                // With no product or conditioning, the volume is zeroed and the label emptied, so
                // no stale value from an earlier product remains.
                e.EntityView.VolumeADegorge = 0;
                e.EntityView.LibelleVolumeADegorge = string.Empty;
            }
        }

        /// <summary>
        /// Met à jour les données objets représentant le nombre de bouteilles disponibles.
        /// </summary>
        private void MettreAJourNbBouteillesDisponible()
        {
            // The stock query needs both a used product and a lot. Without them, the count is
            // forced to 0.
            if (ProduitUtilise != null && !Produit.LotId.IsNullOrEmpty())
            {
                // The stock key is made of company, depot, product, lot and stock unit, all taken
                // from the current view.
                var stock = new Stock()
                {
                    SocieteId = SocieteId,
                    DepotId = DepotId,
                    ProduitId = Produit.Id,
                    LotId = Produit.LotId,
                    UniteStockId = Produit.UniteStockId
                };
                var result = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(stock);
                // The result is checked through the module's IViewBase, not through this view.
                if (((IViewBase)Module).CheckBusinessResult(result))
                {
                    // If the check fails or no stock row is returned, NbBouteillesDisponible keeps
                    // its previous value.
                    if (result.Value != null)
                    {
                        // A null physical quantity counts as zero bottles.
                        NbBouteillesDisponible = (int?)result.Value.QtPhysique ?? 0;
                    }
                }
            }
            else
            {
                // The else branch sets zero explicitly, so a count from an earlier product is not
                // kept.
                NbBouteillesDisponible = 0;
            }
        }

        /// <summary>
        /// Méthode associée à l'événement SetDefaultValues de la propriété "Instance" de type <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/> de la classe de description des données <see cref="DegorgementViewDescription"/>.
        /// </summary>
        /// <param name="sender">L'instance courante de la classe <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/>.</param>
        private void DegorgementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Degorgement, DegorgementView> e)
        {
            // One new Guid serves as the record id and as the parent id of the three child records
            // created below, which ties them to this disgorgement.
            var id = System.Guid.NewGuid();
            e.NewEntity.Id = id;
            // The record takes the application's working date, while DtSysteme keeps today's
            // calendar date without the time.
            e.NewEntity.Dt = DefaultContext.DateTravail;
            e.NewEntity.DtSysteme = DateTime.Now.Date;
            // Numeric fields start at zero rather than null. Initialized later reads
            // NbBouteilles.Value, which relies on this.
            e.NewEntity.Dose = decimal.Zero;
            e.NewEntity.Commentaire = "";
            e.NewEntity.NbBouteilles = 0;
            e.NewEntity.VolumePerte = decimal.Zero;

            e.NewEntity.DegorgementBVDLies = new DegorgementBVDLies();
            e.NewEntity.DegorgementBVDLies.DegorgementId = id;

            e.NewEntity.DegorgementDestination = new DegorgementDestination();
            e.NewEntity.DegorgementDestination.DegorgementId = id;

            e.NewEntity.DegorgementRetourDoseuse = new DegorgementRetourDoseuse();
            e.NewEntity.DegorgementRetourDoseuse.DegorgementId = id;

            // An empty stock product is attached so the view can bind to it before a product is
            // chosen.
            e.NewEntity.Produit = new StockProduit();

            // The company and depot are taken from the depot-company pair used at application
            // entry.
            var resultDepotSociete = Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(resultDepotSociete))
            {
                if (resultDepotSociete.Value != null)
                {
                    // They are applied only when the call succeeds, returns a value and that value
                    // has a fiscal entity id. Otherwise SocieteId and DepotId stay unset on the
                    // record and its children.
                    if (!resultDepotSociete.Value.EntrFiscId.IsNullOrEmpty())
                    {
                        e.NewEntity.SocieteId = resultDepotSociete.Value.SocieteId;
                        e.NewEntity.DepotId = resultDepotSociete.Value.DepotId;

                        // Each child record gets the same depot as the parent.
                        e.NewEntity.DegorgementBVDLies.DepotId = resultDepotSociete.Value.DepotId;
                        e.NewEntity.DegorgementDestination.DepotId = resultDepotSociete.Value.DepotId;
                        e.NewEntity.DegorgementRetourDoseuse.DepotId = resultDepotSociete.Value.DepotId;
                    }
                }
            }

            // The record is tagged as entered from the commercial management application.
            e.NewEntity.AppliOrigineSaisie = ERPApplicationEnum.GestionCom;
        }

        /// <summary>
        /// Méthode associée à l'événement Validate de la propriété "Instance" de type <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/> de la classe de description de données <see cref="DegorgementViewDescription"/>.
        /// </summary>
        /// <param name="sender">L'instance courante de la classe <see cref="EntityInstancePropertyDescriptor{TEntity, TView}"/>.</param>
        private void DegorgementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Degorgement, DegorgementView> e)
        {
            // Every lookup merges its result into e.BusinessResult, so errors build up before the
            // business rules run.
            BusinessResult resultProduitUtilise;
            var produit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(e.EntityView.Produit.Id, out resultProduitUtilise);
            e.BusinessResult.Merge(resultProduitUtilise);

            var stockProduitService = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription);
            // The Champagne RCA check uses the product id and the conditioning id of the entity
            // being edited.
            BusinessResult<bool> resultEstProduitContexteChampagneRCA = stockProduitService.EstProduitContexteChampagneRCA(e.EntityView.UpdatingEntity.Produit.Id, e.EntityView.UpdatingEntity.Produit.CondiId);
            e.BusinessResult.Merge(resultEstProduitContexteChampagneRCA);

            // A lot already loaded on the stock product is reused. It is fetched by LotId only
            // when missing, and it is replaced only if that fetch succeeds.
            var lot = e.EntityView.UpdatingEntity.Produit.Lot;
            if(lot == null && !e.EntityView.UpdatingEntity.Produit.LotId.IsNullOrEmpty())
            {
                var resultLot = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.UpdatingEntity.Produit.LotId.Value);
                e.BusinessResult.Merge(resultLot);
                if (resultLot.IsSuccess)
                {
                    lot = resultLot.Value;
                }
            }

            // DegorgementRules.Controler runs only if every lookup above succeeded, so the RCA
            // flag and product it receives come from successful calls.
            if (e.BusinessResult.IsSuccess)
            {
                // The origin product family and conditioning are passed as delegates, so Controler
                // computes them only if it needs them.
                e.BusinessResult.Merge(DegorgementRules.Controler(e.EntityView.UpdatingEntity, produit, NbBouteillesDisponible, resultEstProduitContexteChampagneRCA.Value, lot, () => DonnerFamArtOrigine(), () => DonnerConditionnementOrigine()));
            }

            // This lot check runs even when earlier errors exist. It applies only with automatic
            // lot management, work on non-commercialisable stock, and a source product present.
            if (e.EntityView.EstConcerneParGestionStocksLotsAutomatique && e.EntityView.EstTravailSurNonCommercialisable && e.EntityView.Produit != null)
            {
                // Both the source and the destination product must carry a lot id before the lots
                // are compared.
                if (e.EntityView.Produit.LotId.HasValue && e.EntityView.DegorgementDestination.Produit != null)
                {
                    if (e.EntityView.DegorgementDestination.Produit.LotId.HasValue)
                    {
                        var lotProduitOrigine = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.Produit.LotId.Value);
                        var lotProduitDestination = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.DegorgementDestination.Produit.LotId.Value);
                        e.BusinessResult.Merge(lotProduitOrigine);
                        e.BusinessResult.Merge(lotProduitDestination);
                        // Inside this branch EstTravailSurNonCommercialisable is true, so the
                        // expected type is always NonCommercialisable.
                        var act_commTypeDemande = e.EntityView.EstTravailSurNonCommercialisable ? StockCst.TypeCommercialisation.NonCommercialisable : StockCst.TypeCommercialisation.Commercialisable;
                        // A lot that failed to load or came back null is not compared. A lot that
                        // loaded and has a different type adds the error.
                        if ((lotProduitOrigine.IsSuccess && lotProduitOrigine.Value != null && lotProduitOrigine.Value.TypeCommercialisation != act_commTypeDemande) ||
                            (lotProduitDestination.IsSuccess && lotProduitDestination.Value != null && lotProduitDestination.Value.TypeCommercialisation != act_commTypeDemande))
                        {
                            e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Degorgement.TypeCommercialisationLotDifferentDeDemande, BusinessErrorResGestionCom.Degorgement.TypeCommercialisationLotDifferentDeDemande);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode associée à l'événement Changed de la propriété "Dose" de type <see cref="UpdatablePropertyDescriptor{TEntity, TView, TValue, TContext}"/> de la classe de description de données <see cref="DegorgementViewDescription"/>.
        /// </summary>
        /// <param name="sender">L'instance courante de la classe <see cref="UpdatablePropertyDescriptor{TEntity, TView, TValue, TContext}"/>.</param>
        private void DoseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?> e)
        {
            // The flag guards against re-entry: the steps below can fire further changes while the
            // handler is still running.
            if (_estDoseDejaActualise)
            {
                return;
            }

            try
            {
                // The flag is set inside the try, so the finally resets it even if a step throws,
                // and later dose edits are still handled.
                _estDoseDejaActualise = true;

                if (!e.EntityView.IsEditing)
                {
                    // Edit mode is started if needed, so the list changes below belong to the
                    // current edit.
                    e.EntityView.BeginEdit();
                }

                // Il faut être certain de ne pas avoir d'enregistrement dans la liste des details de liqueur mcr
                if (ListeDegorgementLiqueurMCRDetail.Count > 1)
                {
                    // A dose entered directly allows at most one detail line, so several lines are
                    // cleared. A single line is kept as it is.
                    ListeDegorgementLiqueurMCRDetail.Clear();
                }

                // Il faut initialiser le produit dérivé
                if (!ListeDegorgementLiqueurMCRDetail.Any())
                {
                    // With no line left, the derived product and its lot are set up again.
                    InitialiserLotProduitDerive();
                }

                // The new dose (e.CurrentValue) and the current bottle count give the liqueur/MCR
                // volume. This is the same calculation Initialized uses.
                e.EntityView.VolumeLiqueurMCR = DegorgementRules.MettreAJourVolumeLiqueurMCR(e.CurrentValue, e.EntityView.NbBouteilles.Value);
            }
            finally
            {
                _estDoseDejaActualise = false;
            }
        }

        #endregion
    }
}
