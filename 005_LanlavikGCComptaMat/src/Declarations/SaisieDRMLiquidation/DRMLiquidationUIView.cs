/*
 * Prepares and checks the monthly DRM liquidation entry screen. When a new entity is created,
 * SetDefaultValues takes the entity and month from the module, then loads region parameters, the
 * campaign and the duty/tax rates, each step running only while the merged BusinessResult is still
 * successful. It then decides whether annualised wine or sugar lines are missing, pre-fills lines
 * from the rates and folds in non-zero lines returned by ChargerLiquidationReport. ParamRegion,
 * TaxeVinInexistante and TaxeSucreInexistante are set there and later read by the validation
 * handlers and visibility properties, so default values must be set before those are used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.ApplicationModel.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Globalization;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.ServiceModel;
using Lanlavik.Windows.Toolbar;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLiquidation
{
    using DRMLiquidation = Lanlavik.GC.ComptaMat.Declarations;
    /// <summary>
    /// An Entity View representing a
    /// <see
    ///     cref="Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLiquidation.DRMLiquidationUI">DRMLiquidationUI</see>
    /// .
    /// It is used to display and edit
    /// <see
    ///     cref="Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLiquidation.DRMLiquidationUIView">DRMLiquidationUIView</see>
    /// on a User Interface.
    /// </summary>
    ///
    public class DRMLiquidationUIView : EntityViewBase<DRMLiquidationUI>
    {
        /// <summary>
        /// The instance of the entity.
        /// </summary>
        public static readonly EntityInstanceProperty<DRMLiquidationUI, DRMLiquidationUIView> DRMLiquidationUIViewInstance = new EntityInstanceProperty<DRMLiquidationUI, DRMLiquidationUIView>();
        /// <summary>
        /// L'identifiant de l'entreprise fiscale
        /// </summary>
        public static readonly EntityValueProperty<DRMLiquidationUI, DRMLiquidationUIView, System.Guid> EntrFiscIdProperty = new EntityValueProperty<DRMLiquidationUI, DRMLiquidationUIView, System.Guid>("EntrFiscId");
        /// <summary>
        /// Mois de déclaration
        /// </summary>
        public static readonly EntityValueProperty<DRMLiquidationUI, DRMLiquidationUIView, System.DateTime> MoisDeclarationProperty = new EntityValueProperty<DRMLiquidationUI, DRMLiquidationUIView, System.DateTime>("MoisDeclaration");
        /// <summary>
        /// Backs Lignes: a list of DRMLiquidation entities, each shown through a
        /// DRMLiquidationView.
        /// </summary>
        public static readonly EntityListProperty<DRMLiquidationUI, DRMLiquidationUIView, DRMLiquidation.DRMLiquidation, DRMLiquidationView> LignesProperty = new EntityListProperty<DRMLiquidationUI, DRMLiquidationUIView, DRMLiquidation.DRMLiquidation, DRMLiquidationView>("Lignes");
        /// <summary>
        /// Resource key prefix, completed with ".MoisDeclarationLib" or
        /// ".ReportPeriodiciteCampagne" to fetch screen texts.
        /// </summary>
        private const string SAISIEDRMLIQUIDATIONFORMRESX = "ComptaMat.Declarations.SaisieDRMLiquidationForm";
        /// <summary>
        /// Duty/tax list loaded by SetDefaultValues for the campaign period; null until that load
        /// has run.
        /// </summary>
        private List<DroitsTaxesDouane> _listeTaxe;

        /// <summary>
        /// Readable from outside, but only SetDefaultValues assigns it.
        /// </summary>
        public List<DroitsTaxesDouane> ListeDroitTaxe
        {
            get { return this._listeTaxe; }
            private set { this._listeTaxe = value; }
        }

        public DRMLiquidationUIView()
        {
            DRMLiquidationUIViewInstance.SetDefaultValues += DRMLiquidationUIViewInstance_SetDefaultValues;
            DRMLiquidationUIViewInstance.Validating += DRMLiquidationUIViewInstance_Validating;
            DRMLiquidationView.DRMLiquidationViewInstance.Validating += DRMLiquidationViewInstance_Validating;
        }

        /// <summary>
        /// Whole-entity validation; each problem becomes a Rejection violation on the entity.
        /// </summary>
        private void DRMLiquidationUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DRMLiquidationUI, DRMLiquidationUIView> e)
        {
            // An empty line list is rejected outright, and the wine/sugar checks below are
            // skipped.
            if (this.Lignes.Count == 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsComptaMat.DRMLiquidation.AucuneLigne, BusinessViolationLevel.Rejection, BusinessErrorResComptaMat.DRMLiquidation.AucuneLigne);
            }
            else
            {
                // Any line whose type is not the sugar code, compared case-insensitively, counts
                // as a wine line.
                bool hasLigneVin = false;
                bool hasLigneSucre = false;
                foreach (DRMLiquidationView liquidation in Lignes)
                {
                    if (!(string.Equals(liquidation.TypeDroitId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase)))
                    {
                        hasLigneVin = true;
                    }
                    else
                    {
                        hasLigneSucre = true;
                    }
                }
                // A missing wine line is rejected only when the entity's payment periodicity is
                // annualised, the month is not the first annualised month, and the entry is a
                // correction or TaxeVinInexistante was set.
                if (!hasLigneVin && DRMRules.AnnualisationVin(this.EntrFisc.PeriodicitePaieTaxe))
                {
                    // CompareTo compares the full DateTime, while SetDefaultValues compares only
                    // the Month component of the same two values.
                    if (MoisDeclaration.CompareTo(DRMRules.PremierMoisTaxeAnnualiseVin(this.EntrFisc.PeriodicitePaieTaxe, MoisDeclaration)) != 0)
                    {
                        if ((this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction) || this.TaxeVinInexistante)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsComptaMat.DRMLiquidation.AucuneLigneVin, BusinessViolationLevel.Rejection, BusinessErrorResComptaMat.DRMLiquidation.AucuneLigneVin);
                        }
                    }
                }
                // Same rule for sugar, but the periodicity comes from the region parameters loaded
                // in SetDefaultValues rather than from the entity.
                if (!hasLigneSucre && DRMRules.AnnualisationSucre(this.ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre))
                {
                    if (MoisDeclaration.CompareTo(DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration)) != 0)
                    {
                        if ((this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction) || this.TaxeSucreInexistante)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsComptaMat.DRMLiquidation.AucuneLigneSucre, BusinessViolationLevel.Rejection, BusinessErrorResComptaMat.DRMLiquidation.AucuneLigneSucre);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Duplicate check for the line being edited. It runs only when earlier rules found no
        /// violation and Lignes has a current item.
        /// </summary>
        private void DRMLiquidationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DRMLiquidation.DRMLiquidation, DRMLiquidationView> e)
        {
            if (e.BusinessResult.IsSuccess && (this.Lignes.CurrentItem != null))
            {
                foreach (DRMLiquidationView liquidation in Lignes)
                {
                    // The current item is skipped by Id so it does not match itself.
                    if (!GuidHelper.IsEqual(Lignes.CurrentItem.Id, liquidation.Id))
                    {
                        // A duplicate has the same category, duty type and base (case-insensitive)
                        // and an equal rate. For example, categories "A" and "a" with the same
                        // type and base and a rate of 3.5 on both count as the same tax.
                        if (string.Equals(Lignes.CurrentItem.CategPdtImposableId, liquidation.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(Lignes.CurrentItem.TypeDroitId, liquidation.TypeDroitId, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(Lignes.CurrentItem.DroitTaxeDouaneBaseId, liquidation.DroitTaxeDouaneBaseId, StringComparison.OrdinalIgnoreCase)
                            && Lignes.CurrentItem.Taux == liquidation.Taux)
                        {
                            // The violation is attached to the Taux property so the rate field
                            // carries the error.
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DRMLiquidationView.TauxProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.DRMLiquidation.TaxeExistante, BusinessViolationLevel.Rejection, BusinessErrorResComptaMat.DRMLiquidation.TaxeExistante);
                            // One duplicate is enough to reject the line, so the scan stops.
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Builds the initial lines. Failures are merged into result rather than thrown, and
        /// CheckBusinessResult reports them at the end.
        /// </summary>
        private void DRMLiquidationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DRMLiquidationUI, DRMLiquidationUIView> e)
        {
            BusinessResult result = new BusinessResult();

            // Both values come from the SaisieDRMLiquidationModule that opened the screen.
            e.NewEntity.EntrFiscId = ((SaisieDRMLiquidationModule)this.Module).EntrFiscId;
            e.NewEntity.MoisDeclaration = ((SaisieDRMLiquidationModule)this.Module).MoisDeclaration;

            BusinessResult resultRegion;
            Guid entrFiscId = this.EntrFiscId;
            // Stored on the view because the sugar rules in this method and in validation read its
            // ParamRegionDetails.
            this.ParamRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParEntrFisc(entrFiscId, out resultRegion);
            result.Merge(resultRegion);

            Campagne campagne = null;
            if (result.IsSuccess)
            {
                BusinessResult resultCampagne;
                // The campaign is looked up for MoisReport, the month before the declaration.
                // ExoComptaNegociant may be null when the entity's campaign does not follow an
                // accounting exercise.
                campagne = ServiceProviderHelper<ICampagneService>.Instance.TrouverOuCreerCampagne(e.NewEntity.EntrFiscId, MoisReport, ExoComptaNegociant, out resultCampagne);
                result.Merge(resultCampagne);
            }

            if (result.IsSuccess)
            {
                BusinessResult resultGetDroit = null;
                // Rates are loaded from the campaign start up to MoisReport, so campagne is
                // non-null here whenever result is still successful.
                ListeDroitTaxe = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitTaxeDetailDate(campagne.DtDebut, MoisReport, ref resultGetDroit);
                result.Merge(resultGetDroit);
            }

            if (result.IsSuccess)
            {
                BusinessResult resultGetAnnualisation;
                bool hasLigneVin;
                bool hasLigneSucre;

                // For a correction the missing-tax flags are computed here. Otherwise they come
                // from the DRM service.
                if (this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction)
                {
                    BusinessResult resultGetEntity;
                    EntrFisc entite = ((IObjectProvider)this.Module).InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(e.NewEntity.EntrFiscId, out resultGetEntity);
                    if (DRMRules.AnnualisationVin(entite.PeriodicitePaieTaxe))
                    {
                        // Only the month number is compared, so the year of the first annualised
                        // month does not matter. A flag set here stays true, since this branch
                        // never sets it back to false.
                        if (MoisDeclaration.Month != DRMRules.PremierMoisTaxeAnnualiseVin(entite.PeriodicitePaieTaxe, MoisDeclaration).Month)
                        {
                            this.TaxeVinInexistante = true;
                        }
                    }
                    // The entity lookup result is merged only after entite has been used.
                    result.Merge(resultGetEntity);

                    if (DRMRules.AnnualisationSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre))
                    {
                        if (MoisDeclaration.Month != DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration).Month)
                        {
                            this.TaxeSucreInexistante = true;
                        }
                    }
                }
                else
                {
                    // The service reports through its out flags whether the annualised wine and
                    // sugar lines are missing for this entity and month.
                    ServiceProviderHelper<IDRMService>.Instance.DonnerAnnualisationManquante(EntrFiscId, MoisDeclaration, out hasLigneVin, out hasLigneSucre, out resultGetAnnualisation);
                    result.Merge(resultGetAnnualisation);
                    this.TaxeVinInexistante = hasLigneVin;
                    this.TaxeSucreInexistante = hasLigneSucre;
                }
            }

            if (result.IsSuccess && ListeDroitTaxe != null)
            {

                foreach (DroitsTaxesDouane taxe in ListeDroitTaxe)
                {

                    bool ajouterLigne = false;

                    // A sugar tax is added if TaxeSucreInexistante is set. Otherwise it is added
                    // only for a correction, when the first sugar month is defined (not
                    // SqlMinValue) and differs from MoisDeclaration.
                    if (string.Equals(taxe.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase))
                    {
                        ajouterLigne = ((!DateHelper.IsEqualTo(DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration), DateHelper.SqlMinValue)
                                        && System.DateTime.Compare(MoisDeclaration, DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration)) != 0
                                        && (this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction))
                                        || this.TaxeSucreInexistante);
                    }
                    else if (!DateHelper.IsEqualTo(DRMRules.PremierMoisTaxeAnnualiseVin(EntrFisc.PeriodicitePaieTaxe, MoisDeclaration), DateHelper.SqlMinValue)
                             && System.DateTime.Compare(MoisDeclaration, DRMRules.PremierMoisTaxeAnnualiseVin(EntrFisc.PeriodicitePaieTaxe, MoisDeclaration)) != 0)
                    {
                        // Reached for non-sugar taxes whose first wine month is defined and
                        // differs from the declaration month. The product list is reloaded for
                        // every such tax, and result is passed by reference, so a failed load
                        // skips the product scan.
                        List<VinAlc> listeCategorieProduit = ServiceProviderHelper<IVinAlcService>.Instance.ChargerEtenduListeVinAlc(VinAlcChargementEnum.AvecCategoriesProduit, ref result);
                        if (result.IsSuccess)
                        {
                            foreach (VinAlc produit in listeCategorieProduit)
                            {
                                // The month test repeats the enclosing condition, so in effect the
                                // tax is added when some product has a duty in the tax's category
                                // and the entry is a correction or TaxeVinInexistante is set.
                                ajouterLigne =
                                    (System.DateTime.Compare(MoisDeclaration, DRMRules.PremierMoisTaxeAnnualiseVin(EntrFisc.PeriodicitePaieTaxe, MoisDeclaration)) != 0
                                     && produit.DroitsTaxes.Find(d => string.Equals(d.CategPdtImposableId, taxe.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)) != null
                                     && (this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction
                                         || this.TaxeVinInexistante));
                                
                                if (ajouterLigne)
                                {
                                    // Stops at the first matching product. Without the break, a
                                    // later non-matching product would reset ajouterLigne to
                                    // false.
                                    break;
                                }
                            }
                        }
                    }

                    if (ajouterLigne)
                    {
                        // One line per rate of the tax, each with a new Id and its rate and base.
                        // Montant and Volume are left as initialised by DRMLiquidation.
                        foreach (DroitsTaxesDouaneTaux ligne in taxe.Taux)
                        {
                            DRMLiquidation.DRMLiquidation liquidation = new DRMLiquidation.DRMLiquidation();
                            liquidation.Id = Guid.NewGuid();
                            liquidation.EntrFiscId = e.NewEntity.EntrFiscId;
                            liquidation.CategPdtImposableId = taxe.CategPdtImposableId;
                            liquidation.TypeDroitId = taxe.DroitsTaxesDouaneTypeId;
                            liquidation.Taux = ligne.Montant;
                            liquidation.DroitTaxeDouaneBaseId = ligne.DroitsTaxesDouaneBaseId;
                            e.NewEntity.Lignes.Add(liquidation);
                        }
                    }
                }
            }

            // This load runs even if an earlier step failed. Its result is merged like the others.
            bool hasLigneVinAnnualisee = false;
            bool hasLigneSucreAnnualisee = false;
            BusinessResult resultReport = null;
            List<DRMLiquidation.DRMLiquidation> listeLiquidationReport = ServiceProviderHelper<IDRMService>.Instance.ChargerLiquidationReport(EntrFisc, ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration, ref hasLigneVinAnnualisee, ref hasLigneSucreAnnualisee, ref resultReport);
            result.Merge(resultReport);

            foreach (DRMLiquidation.DRMLiquidation drmReport in listeLiquidationReport)
            {
                // Lines with a zero Montant are never copied.
                bool ajouterLigne = drmReport.Montant != System.Decimal.Zero;

                if (ajouterLigne)
                {
                    if (string.Equals(drmReport.TypeDroitId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase))
                    {
                        ajouterLigne = ((!DateHelper.IsEqualTo(DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration), DateHelper.SqlMinValue)
                                        && System.DateTime.Compare(MoisDeclaration, DRMRules.PremierMoisTaxeAnnualiseSucre(ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, MoisDeclaration)) != 0
                                        && ((this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction) || this.TaxeSucreInexistante)));
                    }
                    else
                    {
                        // Wine lines follow the same pattern, using the entity's payment
                        // periodicity and TaxeVinInexistante.
                        ajouterLigne = ((!DateHelper.IsEqualTo(DRMRules.PremierMoisTaxeAnnualiseVin(EntrFisc.PeriodicitePaieTaxe, MoisDeclaration), DateHelper.SqlMinValue)
                                        && System.DateTime.Compare(MoisDeclaration, DRMRules.PremierMoisTaxeAnnualiseVin(EntrFisc.PeriodicitePaieTaxe, MoisDeclaration)) != 0
                                        && ((this.MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction) || this.TaxeVinInexistante)));
                    }
                }

                if (ajouterLigne)
                {
                    // A line that matches on category, base, rate and type absorbs the copied
                    // amounts. For example, an existing line with Montant 50 and a copied line
                    // with Montant 120 ends at 170, and volumes add the same way.
                    DRMLiquidation.DRMLiquidation ligne = e.NewEntity.Lignes.Find(
                        l => string.Equals(l.CategPdtImposableId, drmReport.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)
                             && string.Equals(l.DroitTaxeDouaneBaseId, drmReport.DroitTaxeDouaneBaseId, StringComparison.OrdinalIgnoreCase)
                             && l.Taux == drmReport.Taux
                             && string.Equals(l.TypeDroitId, drmReport.TypeDroitId, StringComparison.OrdinalIgnoreCase));

                    if (ligne != null)
                    {
                        ligne.Montant += drmReport.Montant;
                        ligne.Volume += drmReport.Volume;
                    }
                    else
                    {
                        // With no matching line, a copy is added with a new Id so it never shares
                        // an identity with the source line.
                        ligne = new DRMLiquidation.DRMLiquidation();
                        ligne.Id = Guid.NewGuid();
                        ligne.EntrFiscId = e.NewEntity.EntrFiscId;
                        ligne.CategPdtImposableId = drmReport.CategPdtImposableId;
                        ligne.TypeDroitId = drmReport.TypeDroitId;
                        ligne.Taux = drmReport.Taux;
                        ligne.DroitTaxeDouaneBaseId = drmReport.DroitTaxeDouaneBaseId;
                        ligne.Montant = drmReport.Montant;
                        ligne.Volume = drmReport.Volume;
                        e.NewEntity.Lignes.Add(ligne);
                    }
                }
            }
            // Reports the outcome of every merged service call. By this point, lines may already
            // have been added even if a step failed.
            CheckBusinessResult(result);
        }

        #region Service

        /// <summary>
        /// Each read calls the entity service again and throws on a failed result. The validation
        /// and default-value code read it several times.
        /// </summary>
        public EntrFisc EntrFisc
        {
            get
            {
                BusinessResult result;
                EntrFisc entrFisc = ((IObjectProvider)this.Module).InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(this.EntrFiscId, out result);
                ThrowBusinessResult(result);

                return entrFisc;
            }
        }

        /// <summary>
        /// Needs EntrFisc first for its SocieteId, so each read makes two service lookups.
        /// </summary>
        public EntrepriseFacturante EntrepriseFacturante
        {
            get
            {
                BusinessResult result;
                EntrepriseFacturante entrepriseFacturante = ((IObjectProvider)this.Module).InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(EntrFisc.SocieteId, out result);
                ThrowBusinessResult(result);

                return entrepriseFacturante;
            }
        }

        #endregion

        /// <summary>
        /// Set by SetDefaultValues. It is null before that, and the sugar rules dereference it.
        /// </summary>
        public ParamRegion ParamRegion
        {
            get;
            set;
        }

        /// <summary>
        /// Recomputed when MoisDeclaration changes. It inserts the month name and year, in the
        /// current UI culture, into the resource text.
        /// </summary>
        [DependOn("MoisDeclaration")]
        public string MoisDeclarationLib
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString(SAISIEDRMLIQUIDATIONFORMRESX + ".MoisDeclarationLib"), MoisDeclaration.ToString("MMMM yyyy", CultureInfo.CurrentUICulture));
            }
        }

        /// <summary>
        /// Visible for every motif except Report. The value depends on MotifSaisie even though the
        /// declared dependency is MoisDeclaration.
        /// </summary>
        [DependOn("MoisDeclaration")]
        public RightType MoisDeclarationLibRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(this.MotifSaisie != DeclarationCst.DRMLiquidationUIMotif.Report); }
        }

        /// <summary>
        /// AddMonths clamps the day, so the 31st of a month whose previous month has 30 days gives
        /// the 30th.
        /// </summary>
        [DependOn("MoisDeclaration")]
        public System.DateTime MoisReport
        {
            get { return this.MoisDeclaration.AddMonths(-1); }
        }

        /// <summary>
        /// Returns an exercise only when the entity exists, its campaign periodicity follows the
        /// accounting exercise, and the invoicing company is found. The exercise is fetched for
        /// MoisDeclaration, while the campaign lookup passes MoisReport.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exercice = null;
                if (EntrFisc != null && DRMRules.ComptaMatSurExoCompta(EntrFisc.PeriodiciteCampagne))
                {
                    if (EntrepriseFacturante != null)
                    {
                        // The exercise is looked up by the invoicing company's file code. A failed
                        // check leaves exercice null.
                        BusinessResult<ExoComptaMat> result = ((IObjectProvider)this.Module).InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceComptaMatADate(EntrepriseFacturante.Dossier.Code, MoisDeclaration);
                        if (this.CheckBusinessResult(result))
                        {
                            exercice = result.Value;
                        }
                    }
                }
                return exercice;
            }
        }

        /// <summary>
        /// Set during SetDefaultValues. It widens which wine lines are pre-filled, triggers the
        /// missing-wine rejection in validation, and shows the matching notice on creation.
        /// </summary>
        public bool TaxeVinInexistante
        {
            get;
            set;
        }

        public bool TaxeSucreInexistante
        {
            get;
            set;
        }

        /// <summary>
        /// Casts the module without a null check, unlike the visibility properties below, which
        /// test Module first.
        /// </summary>
        public DeclarationCst.DRMLiquidationUIMotif MotifSaisie
        {
            get { return ((SaisieDRMLiquidationModule)this.Module).MotifSaisie; }
        }

        [DependOn("EntrFiscId")]
        public RightType MotifCorrectionRightType
        {
            // Hidden when no module is attached. Otherwise shown only for a correction.
            get { return RightTypeHelper.VisibilityToRightType(this.Module != null && ((SaisieDRMLiquidationModule)this.Module).MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Correction); }
        }

        [DependOn("EntrFiscId")]
        public RightType MotifTaxeVinInexistanteRightType
        {
            // Shown only when creating and SetDefaultValues found the wine line missing.
            get { return RightTypeHelper.VisibilityToRightType(this.Module != null && ((SaisieDRMLiquidationModule)this.Module).MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Creation && TaxeVinInexistante); }
        }

        [DependOn("EntrFiscId")]
        public RightType MotifTaxeSucreInexistanteRightType
        {
            // Same rule for the sugar line, using TaxeSucreInexistante.
            get { return RightTypeHelper.VisibilityToRightType(this.Module != null && ((SaisieDRMLiquidationModule)this.Module).MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Creation && TaxeSucreInexistante); }
        }

        [DependOn("EntrFiscId")]
        public RightType MotifPeriodiciteCampagneRightType
        {
            // Shown only when the motif is Report, together with the message from
            // MotifPeriodiciteCampagne.
            get { return RightTypeHelper.VisibilityToRightType(this.Module != null && ((SaisieDRMLiquidationModule)this.Module).MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Report); }
        }

        [DependOn("EntrFiscId")]
        public string MotifPeriodiciteCampagne
        {
            get
            {
                // Gives a message naming the previous month (the same month as MoisReport) for a
                // Report entry, and null for every other motif.
                if (this.Module != null && ((SaisieDRMLiquidationModule)this.Module).MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.Report)
                {
                    return ApplicationResources.Instance.GetString(SAISIEDRMLIQUIDATIONFORMRESX + ".ReportPeriodiciteCampagne", MoisDeclaration.AddMonths(-1).ToString("MMMM yyyy", CultureInfo.CurrentUICulture));
                }
                return null;
            }
        }

        /// <summary>
        /// L'identifiant de l'entreprise fiscale
        /// </summary>
        public System.Guid EntrFiscId
        {
            get { return this.GetValue(EntrFiscIdProperty); }
            set { SetValue(EntrFiscIdProperty, value); }
        }

        /// <summary>
        /// Mois de déclaration
        /// </summary>
        public System.DateTime MoisDeclaration
        {
            get { return this.GetValue(MoisDeclarationProperty); }
            set { SetValue(MoisDeclarationProperty, value); }
        }

        /// <summary>
        /// Lignes de détail
        /// </summary>
        public ListView<DRMLiquidationView> Lignes
        {
            // Has no setter. SetDefaultValues fills the entity's Lignes, and validation reads them
            // through this view.
            get { return this.GetValue(LignesProperty); }
        }
    }
}
