namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
    using Lanlavik.GC.ComptaMat.Parametre.Lookup;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using System.Windows;
    using DialogBox = Lanlavik.Windows.DialogBox;

    /// <summary>
    /// Module de saisie du module de la saisie du paramétrage régional en dépannage
    /// </summary>
    public class SaisieControlesParamGenerauxRegionauxModule : UIItemModule<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView>
    {
        #region Champs privés

        /// <summary>
        /// Entité contenant les contrôles généraux regionaux.
        /// </summary>
        private ControlesParamGenerauxRegionauxUI _controlesParamGenerauxRegionauxUI;

        /// <summary>
        /// libellé Explicatif du code Interpro (VA) et du code INAO
        /// </summary>
        private string _libelleExplicatifINAOInterpro;

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieControlesParamGenerauxRegionauxModule"/>.
        /// </summary>
        public SaisieControlesParamGenerauxRegionauxModule()
        {
            // The handlers are attached to shared view instances and lookup events, so they fire
            // for every module built from this class.
            ControlesParamGenerauxRegionauxUIView.ControlesParamGenerauxRegionauxUIViewInstance.SetDefaultValues += this.ControlesParamGenerauxRegionauxUIViewInstance_SetDefaultValues;
            ControlesParamGenerauxRegionauxUIView.ControlesParamGenerauxRegionauxUIViewInstance.Validating += this.ControlesParamGenerauxRegionauxUIViewInstance_Validating;
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;

            // On cherche a détecter dès que la valeur de TypeBrasserie change
            SaisieParametrageRegional.EntrFiscView.TypeBrasserieProperty.Changed += this.TypeBrasserieProperty_Changed;
            SaisieVinAlc.VinAlcView.VinAlcViewInstance.Validating += this.VinAlcViewInstance_Validating;
            SaisieParametrageRegional.EntrFiscView.EntrFiscViewInstance.Validating += this.EntrFiscViewInstance_Validating;
            SaisieVinAlc.VinAlcView.VinAlcViewInstance.Initialized += this.VinAlcViewInstance_Initialized;
            DRMDematCodeINAOLookupModule.LookupEvents[(InputPropertyDescriptor)SaisieVinAlc.VinAlcView.DematCodeINAOProperty].Initialize += this.DematCodeINAO_Initialize;
            DRMDematCodeINAOLookupModule.LookupEvents[(InputPropertyDescriptor)SaisieVinAlc.VinAlcView.CodeINAOVCIProperty].Initialize += this.CodeINAOVCILookup_Initialize;
        }

        #endregion

        /// <summary>
        /// Définit le droit sur l'appellation du VinAlc initialisé :
        /// modifiable pour les VinAlc sans appellation, en lecture seule sinon.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'évenement</param>
        /// <param name="e">Arguments de l'évenement</param>
        private void VinAlcViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinAlc, SaisieVinAlc.VinAlcView> e)
        {
            // VinAlcs listed as having no appellation get an editable appellation. All the others
            // are read-only.
            if (_controlesParamGenerauxRegionauxUI.ListeIDVinAlcSansAppelation.Contains(e.EntityView.Id))
            {
                e.EntityView.AppelationRightType = RightType.Writable;
            }
            else
            {
                e.EntityView.AppelationRightType = RightType.ReadOnly;
            }
        }

        /// <summary>
        /// DematCodeINAO_Initialize.
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'evenement</param>
        /// <param name="e">arguments de l'évenement</param>
        private void DematCodeINAO_Initialize(object sender, InitializeLookupModuleEventArgs<DRMDematCodeINAOLookupFilter> e)
        {
            // The lookup filter is filled only when a VinAlc is selected; otherwise it is left
            // unchanged.
            if (CurrentItem != null && CurrentItem.VinAlcs != null && CurrentItem.VinAlcs.CurrentItem != null)
            {
                if (CurrentItem.VinAlcs.CurrentItem.INAOProduit != null)
                {
                    e.Params.Variante = CurrentItem.VinAlcs.CurrentItem.INAOProduit.InaoProduitVarianteVariante;
                }

                // For VDT quality the variant from the color overrides the variant of the INAO
                // product set just above.
                if (string.Equals(CurrentItem.VinAlcs.CurrentItem.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
                {
                    e.Params.Variante = VinAlcRules.DonnerCodeINAORacineVDT(CurrentItem.VinAlcs.CurrentItem.CouleurId);
                }

                e.Params.QualiteVinAlc = CurrentItem.VinAlcs.CurrentItem.QualiteAlcId;
                e.Params.FamilleSepareeParCepage = CurrentItem.VinAlcs.CurrentItem.SeparerVinCepageComptaMat;
            }
        }

        private void CodeINAOVCILookup_Initialize(object sender, InitializeLookupModuleEventArgs<DRMDematCodeINAOLookupFilter> e)
        {
            // The VCI column uses the same lookup module, filtered on VCI codes only.
            e.Params.VCI = true;
        }

        /// <summary>
        /// 42107260	EntrFisc_Validating
        /// Déclencheur : EntrFisc_Validation
        /// 
        /// Permet de définir les contrôles globaux de la classe d’entité EntrFisc.       
        /// 
        /// Comportement :
        /// L’avancement contient la séquence d’appel suivante :
        ///     42107255    EntrFisc_Validating_NrAccise    V   Vérification que l’numéro d’accise n’existe pas déjà
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'évenement</param>
        /// <param name="e">Arguments de l'évenement</param>
        private void EntrFiscViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EntrFisc, SaisieParametrageRegional.EntrFiscView> e)
        {
            EntrFiscUIService entrFiscUiservice = InstanceFor<EntrFiscUIService>();
            BusinessResult<IEnumerable<EntrFisc>> retour = entrFiscUiservice.DonnerListe();
            // If the list fails to load, no duplicate check is made and validation continues.
            if (CheckBusinessResult(retour))
            {
                foreach (EntrFisc entrFisc in retour.Value)
                {
                    // Two entries clash only when both numbers are non-blank and equal ignoring
                    // case, and only for a different Id. The current entry never clashes with
                    // itself, and a blank number never clashes.
                    if (!GuidHelper.IsEqual(entrFisc.Id, e.EntityView.Id) && !string.IsNullOrWhiteSpace(entrFisc.NrAccise) && !string.IsNullOrWhiteSpace(e.EntityView.NrAccise) && string.Equals(e.EntityView.NrAccise, entrFisc.NrAccise, StringComparison.OrdinalIgnoreCase))
                    {
                        // The error goes on NrAccise and validation stops at the first duplicate
                        // found, so only one error is reported.
                        e.EntityView.CheckBusinessError((() => e.EntityView.NrAccise), BusinessErrorKindsComptaMat.EntrFisc.EntrFiscNrAcciseExisteDeja, BusinessErrorResComptaMat.EntrFisc.EntrFiscNrAcciseExisteDeja);
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 42.27.2.4	VinAlc_Validating
        /// Déclencheur : VinAlc_Validating_1
        /// 
        /// Déclenché sur l'entité VinAlc lors de l'état d'avancement VinAlc_Validating.  
        /// 
        /// Comportement : 
        ///     42.27.2.25	ControlerProduitDepuisParametrageVinAlc     VM  (VinAlc / ControlerProduitDepuisParametrageVinAlc_ValidatingModule)     Vérification de l'édition des produits depuis le paramètrage VinAlc
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'evenement</param>
        /// <param name="e">arguments de l'évenement</param>
        private void VinAlcViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<VinAlc, SaisieVinAlc.VinAlcView> e)
        {
            // The control for the demat portal receives only the VinAlc being validated, as a list
            // of one item.
            var vinAlcs = new List<VinAlc>() { e.EntityView.UpdatingEntity };

            // On recharge le DRM car il contient la liste vinAlc en bdd et permet de les comparer
            BusinessResult reponse;
            // The DRM loaded last for the tax entry can be null; the month date then falls back to
            // the first movement date.
            DRM drm = ServiceProviderHelper<IDRMService>.Instance.
                ChargerDernier(CurrentItem.UpdatingEntity.EntrFisc.Id, out reponse);

            e.BusinessResult.Merge(reponse);

            // Dématérialisation
            var estPremiereDRM = false;
            // On ne charge les EntrFisc que si on présume que l'on peut activer la dématérialisation, cela évite des chargement d'informations pas utile
            if (DematerialisationRules.ExisteManagerPourPortail(CurrentItem.Portail))
            {
                estPremiereDRM = DRMRules.EstPremiereDRMDemat(drm);
            }

            // On utilise la date d'effet provenant de la DRM ou sinon la première date de mouvement (à défaut celle du jour),
            // ramenée au début du mois
            DateTime dateDebutMois;
            if (drm != null)
            {
                dateDebutMois = drm.MoisDeclaration;
            }
            else
            {
                DateTime? premiereDt = ServiceProviderHelper<IMvtComptaMatService>.Instance.PremiereDt(CurrentItem.EntrFisc.Id, out reponse);
                e.BusinessResult.Merge(reponse);
                // With no DRM and no movement, the current date is used.
                dateDebutMois = premiereDt ?? DateTime.Now;
            }

            // All three sources are brought back to the first day of their month, for example the
            // 17th of a month becomes the 1st of that month.
            dateDebutMois = DateTimeHelper.DonnerDateDebutMois(dateDebutMois);

            // The portal-specific controls are skipped when the end-of-use date of the tax entry
            // links is already past that month.
            if (!DRMRules.EstDtFinUtilisationDepassee(dateDebutMois, e.EntityView.UpdatingEntity.ListeVinAlcEntrFisc, CurrentItem.UpdatingEntity.EntrFisc.Id))
            {
                e.BusinessResult.Merge(DematerialisationRules.ControlerListeVinAlcPourPourSpecificitePortail(CurrentItem.Portail, CurrentItem.EntrFisc.UpdatingEntity.StatutDeclarant, vinAlcs, estPremiereDRM));
            }

            var retour = InstanceFor<FamArtUIService>().DonnerFamArtParVinAlcId(e.EntityView.Id);
            e.BusinessResult.Merge(retour);

            if (retour.IsSuccess && retour.Value != null)
            {
                // Two deep copies of the product family are built: one carrying the VinAlc being
                // edited, the other carrying the stored VinAlc. ControlerJamaisUtilise compares
                // them.
                FamArt avant = new FamArt();
                FamArt apres = new FamArt();

                CloneableManager.DeepCopy(retour.Value, avant);
                CloneableManager.DeepCopy(retour.Value, apres);

                avant.VinAlc = e.EntityView.UpdatingEntity;
                VinAlc vinAlc = InstanceFor<VinAlcUIService>().DonnerElementParId(e.EntityView.Entity.Id, out reponse);

                e.BusinessResult.Merge(reponse);

                apres.VinAlc = vinAlc;

                var retourControler = ServiceProviderHelper<ISaisieFamArtService>.Instance.ControlerJamaisUtilise(avant, apres);

                // Si le retour est negatif on affiche les messages de Violation
                if (!CheckBusinessResult(retourControler) && !retourControler.IsSuccess)
                {
                    foreach (var br in retourControler.AllViolations())
                    {
                        switch (br.Level)
                        {
                            case BusinessViolationLevel.Warning:
                                {
                                    e.BusinessResult.AddWarning(() => e.EntityView.EstCommercialisationArrete, br.ErrorKind, br.Message, br.Parameters);
                                    break;
                                }
                            case BusinessViolationLevel.BlockingError:
                                {
                                    e.BusinessResult.AddError(() => e.EntityView.EstCommercialisationArrete, br.ErrorKind, br.Message, br.Parameters);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialise la nouvelle entité à partir du ControlesParamGenerauxRegionauxUI pré-chargé
        /// et calcule le libellé fiscal des VinAlc de type bière.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'évenement</param>
        /// <param name="e">Arguments de l'évenement</param>
        private void ControlesParamGenerauxRegionauxUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView> e)
        {
            // Without a preloaded entity the new entity keeps its defaults and is not flagged as
            // recordable.
            if (_controlesParamGenerauxRegionauxUI != null)
            {
                e.NewEntity.EntrFisc = _controlesParamGenerauxRegionauxUI.EntrFisc;
                e.NewEntity.Portail = _controlesParamGenerauxRegionauxUI.Portail;

                // On charge les produits INAO des VinAlc
                foreach (VinAlc vinAlc in _controlesParamGenerauxRegionauxUI.VinAlcs)
                {
                    // Each INAO product is loaded one call at a time. A failed or empty result
                    // leaves INAOProduit unchanged.
                    if (vinAlc.InaoProduitId.HasValue)
                    {
                        BusinessResult<INAOProduit> resultatINAOProduit = InstanceFor<INAOProduitUIService>().DonnerElement(vinAlc.InaoProduitId.Value);
                        if (CheckBusinessResult(resultatINAOProduit) && resultatINAOProduit.Value != null)
                        {
                            vinAlc.INAOProduit = resultatINAOProduit.Value;
                        }
                    }
                }

                // The same VinAlc instances are shared with the preloaded entity; they are not
                // copied.
                e.NewEntity.VinAlcs.AddRange(_controlesParamGenerauxRegionauxUI.VinAlcs);
                e.NewEntity.EstSaisieLibelleCielPerso = _controlesParamGenerauxRegionauxUI.EstSaisieLibelleCielPerso;
                e.IsRecordable = true;
            }

            // CurrentItem.EstSaisieLibelleCielPerso is read with .Value, so it must be set at this
            // point. When labels are not entered by hand, each beer gets a fiscal label derived
            // from its duties.
            if (!CurrentItem.EstSaisieLibelleCielPerso.Value)
            {
                foreach (VinAlc vinAlc in e.NewEntity.VinAlcs)
                {
                    if (vinAlc.TypeVinAlcId.HasValue)
                    {
                        if (vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.Biere)
                        {
                            vinAlc.DematLibelleFiscal = VinAlcRules.DonnerLibelleFiscalPourBiere(vinAlc.DroitsTaxes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 42.23.0.12	EntrFisc_Validating
        /// Déclencheur : EntrFisc_Validation
        /// 
        /// Validation de l'ecran de paramétrage en dépannage.
        /// 
        /// Comportement :
        /// 
        /// Etape 12 : Vérification de la requété CONSLISTE_EntrFisc q'il n'existe pas un EntrFisc avec le même type de brasserie et un différent du code
        ///     Module : EntrFisc_Validating_VerifErreurBrasserieModule
        ///         AVERTISSEMENT : br17.0 Avertissement   Le type de brasserie que vous avez sélectionné n'est pas cohérent avec les autres brasseries saisies dans la base.
        /// 
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'évenement</param>
        /// <param name="e">Arguments de l'évenement</param>
        private void ControlesParamGenerauxRegionauxUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView> e)
        {
            // 42.24.8.17	ControlesParamGenerauxRegionaux_Validating_2
            // Déclencheur : ControlesParamGenerauxRegionaux_Validating_1

            // Déclenché sur l'entité ControlesParamGenerauxRegionauxUI lors de l'état d’avancement ControlesParamGenerauxRegionaux_Validating.       
            // Comportement :
            //      42.24.8.13  VerifierConformiteDesVinAlcPourProtailsAvecSpec TM > V 	Vérification de la conformité des entités VinAlc pour les protails ayant une spécificité - (ControlesParamGenerauxRegionaux_Validating_2 / VerifierConformiteDesVinAlcPourProtailsAvecSpec_TraceModule)
            // MANTIS 10755
            // On détermine le statut demat du portail
            bool estPremiereParamDRM = false;
            // The DRM is loaded only for portals that have a demat manager, to know whether this
            // is the first demat declaration.
            if (DematerialisationRules.ExisteManagerPourPortail(CurrentItem.Portail))
            {
                // On récupère l'état avancement de la DRM
                BusinessResult rep;
                var drmDemat = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(CurrentItem.UpdatingEntity.EntrFisc.Id, out rep);
                CheckBusinessResult(rep);
                estPremiereParamDRM = DRMRules.EstPremiereDRMDemat(drmDemat);
            }

            // The manager is created for every portal, with the first-DRM flag left false when the
            // portal has no manager.
            DematerialisationManager dematerialisationManagerPourModification = DematerialisationRules.InstancierDRMDematManager(CurrentItem.Portail, CurrentItem.UpdatingEntity.EntrFisc.StatutDeclarant, estPremiereParamDRM);
            CheckBusinessResult(dematerialisationManagerPourModification.ControlerListeVinAlcPourSpecificitePortail(CurrentItem.UpdatingEntity.VinAlcs));

            // Mantis 18731[Exigences 24/03] : ISA08581 - Déchiffrage page Paramétrage régional en dépannage - Contrôle cohérence Type de brasserie
            // On vérifie que le type brasserie n'est pas cohérent avec les autres brasseries de la base
            BusinessResult<IEnumerable<EntrFisc>> retourListeEntrFisc = InstanceFor<EntrFiscUIService>().DonnerListe();
            e.BusinessResult.Merge(retourListeEntrFisc);
            if (retourListeEntrFisc.IsSuccess)
            {
                // This collects every other tax entry whose brewery type differs from the selected
                // one.
                var avertissement = retourListeEntrFisc.Value.Where(entrFisc =>
                    (entrFisc.TypeBrasserie != CurrentItem.EntrFisc.TypeBrasserie && //Type de brasserie différent de celui sélectionné
                    !GuidHelper.IsEqual(entrFisc.Id, CurrentItem.EntrFisc.Id))) // Test sans l'entrFisc en cours de modif
                    .Select(entrFisc => entrFisc.Id).ToList();

                // Any such entry triggers a Yes/No warning. Answering No stops the save, while Yes
                // lets it continue.
                if ((avertissement.Count != 0) && DialogBox.Warning(ApplicationResources.Instance
                                            .GetString("ComptaMat.Parametre.SaisieParametrageRegional.MsgAvertissementTypeBrasserieDiff"), MessageBoxButton.YesNo, MessageBoxResult.Yes) == MessageBoxResult.No)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///  42.24.7.16	VinAlc_ManagerSaveExecuted
        /// Déclencheur : VinAlc_ManagerSaveExecuted
        /// 
        /// Déclenché sur l'entité ControlesParamGenerauxRegionauxUI lors de l'état d’avancement ControlesParamGenerauxRegionaux_Edition.       
        /// 
        /// Comportement :
        /// 
        /// 3)	Mise à jour de la liste de vinAlc
        /// Etape 16.3 : Vérification de liste des familles
        ///  Domaine : VerifierListeDesFamillesDesProduits
        /// 
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'évenement</param>
        /// <param name="e">Arguments de l'évenement</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult result = new BusinessResult();
            // When the screen has no VinAlc, only the tax entry update below can run.
            if (!CurrentEntity.VinAlcs.IsNullOrEmpty())
            {
                BusinessResult verificationResult = new BusinessResult();

                List<VinAlc> vitAlcAModifier = new List<VinAlc>();
                List<string> vinAlcsDroitsTaxesNonConformes = new List<string>();
                foreach (VinAlc vinAlc in CurrentItem.UpdatingEntity.VinAlcs)
                {
                    BusinessResult<VinAlcIntervalleDegre> resultatVinAlcInterDegree = InstanceFor<VinAlcIntervalleDegreUIService>().DonnerElement(vinAlc.Id);
                    if (CheckBusinessResult(resultatVinAlcInterDegree))
                    {
                        if (resultatVinAlcInterDegree.Value != null)
                        {
                            // Vérification ClignotementIntervalleDegre
                            BusinessResult<DRMDematLibelleFiscal> resultatLibelleFiscal = InstanceFor<DRMDematLibelleFiscalUIService>().DonnerElement(vinAlc.DematLibelleFiscal);
                            if (CheckBusinessResult(resultatLibelleFiscal))
                            {
                                if (resultatLibelleFiscal.Value != null)
                                {
                                    // Vérification EstLibelleFiscalCompatiblePourVinAlc
                                    if (VinAlcRules.EstLibelleFiscalCompatiblePourVinAlc(resultatVinAlcInterDegree.Value, resultatLibelleFiscal.Value))
                                    {
                                        // pour ne pas modifier les vinAlc incompatibles
                                        vitAlcAModifier.Add(vinAlc);
                                    }
                                    else
                                    {
                                        // Cas d'un VinAlc non conforme
                                        vinAlcsDroitsTaxesNonConformes.Add(vinAlc.Code);
                                    }
                                }
                            }
                        }
                    }

                    // Vérification des controles Interpro et INAO
                    if (CurrentItem.CodeInterproVAVisibilite == Visibility.Visible)
                    {
                        // The INAO and Interpro checks apply only while the Interpro column is
                        // visible. Their result accumulates across the VinAlcs through
                        // verificationResult.
                        verificationResult.Merge(VinAlcRules.ValiderINAOetInterProVinAlc(vinAlc));
                    }

                    // e.Success is reassigned on every pass from the accumulated result, so after
                    // the loop it reflects the VinAlcs checked up to that point.
                    e.Success = verificationResult.IsSuccess;

                    // On the first failure the violations are shown, demat activation is cancelled
                    // and the loop stops. VinAlcs not yet checked are then neither classified nor
                    // saved.
                    if (!e.Success)
                    {
                        UIBusinessResultHelper.ShowViolations(verificationResult, true);
                        AnnulerActivationDematDRM = true;
                        break;
                    }
                }

                // Only VinAlcs whose fiscal label fits their degree range are sent for update.
                // VinAlcs without a degree range or without a fiscal label end up in neither list.
                if (!vitAlcAModifier.IsNullOrEmpty() && e.Success == true)
                {
                    bool connexionGlobaleActive, enrojementDeclarationActive;

                    // Même si certaine vinAlc ne sont pas sauvegardée la liste de FamArt ce met à jour
                    result.Merge(ServiceProviderHelper<IVinAlcService>.Instance.ModifierListeVinAlcs(vitAlcAModifier, out connexionGlobaleActive, out enrojementDeclarationActive));

                    if (result.IsSuccess)
                    {
                        // After a successful update, these cached lists are invalidated so that
                        // the VinAlcs, product families, bulk products and CIEL labels are
                        // reloaded from the service.
                        ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                        ProduitDataProvider.FamArtUIService.InvaliderListe();
                        ProduitDataProvider.ProduitVracVinAlcUIService.InvaliderListe();
                        ParametreComptaMatDataProvider.DRMDematLibelleCielUIService.InvaliderListe();
                    }
                }

                // Incompatible VinAlcs are not saved. Their codes are listed together, for example
                // "A, B", in a single warning, and demat activation is cancelled.
                if (!vinAlcsDroitsTaxesNonConformes.IsNullOrEmpty() && e.Success == true)
                {
                    DialogBox.Warning(BusinessErrorResComptaMat.ParamRegion.LibelleFiscalIncompatible, string.Join(", ", vinAlcsDroitsTaxesNonConformes));
                    AnnulerActivationDematDRM = true;
                }
            }

            if (CheckBusinessResult(result))
            {
                // The excise and interprofession numbers are pushed to the company record only
                // when the tax entry changed and the VinAlc checks succeeded.
                if (CurrentItem.EntrFisc.IsModified && e.Success)
                {
                    result.Merge(ServiceProviderHelper<IEntrFiscService>.Instance.MiseAJourNrInfosEntreprise(
                                CurrentItem.EntrFisc.Id,
                                CurrentItem.UpdatingEntity.EntrFisc.NrIdentInterProf,
                                CurrentItem.UpdatingEntity.EntrFisc.NrAccise));

                    InstanceFor<EntrFiscUIService>().InvaliderListe();
                }
            }

            CheckBusinessResult(result);
        }

        /// <summary>
        /// 42.203.45.34	EntrFisc_TypeBrasserie_Changed
        /// Déclencheur : EntrFisc_TypeBrasserie_Changed
        /// 
        /// Déclenché sur l'entité ControlesParamGenerauxRegionauxUI lors de l'état d’avancement ControlesParamGenerauxRegionaux_Edition.       
        /// 
        /// Comportement :
        /// 
        /// 	42.203.45.21	Instauration du bon droit 
        /// 	Domaine : InstaurationDuBonDroit
        /// 	Module : InstaurationDuBonDroitModule
        /// </summary>
        /// <param name="sender">Objet déclenchant l'événement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void TypeBrasserieProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, SaisieParametrageRegional.EntrFiscView, TypeBrasserie> e)
        {
            BusinessResult r = null;

            // On cherche dans les VinAlc ceux dont la biere - pour lesquelles un changement s'impose
            foreach (SaisieVinAlc.VinAlcView vinAlc in CurrentItem.VinAlcs)
            {
                if (vinAlc.TypeVinAlcId.HasValue)
                {
                    if (vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.Biere)
                    {
                        // On récupère la liste des droits taxes douane
                        List<DroitsTaxesDouane> listeDroitsTaxeDouane = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouane(ref r);
                        if (CheckBusinessResult(r) && !listeDroitsTaxeDouane.IsNullOrEmpty())
                        {
                            // On Supprime les DroitsTaxesDouane qui ne correspondent pas à la nouvelle catégorie de brasserice
                            foreach (SaisieVinAlc.DroitsTaxesPourVinAlcView droitesTaxesPourVinAlc in vinAlc.DroitsTaxes.ToList())
                            {
                                // Only duties whose brewery type matches the previous value are
                                // removed, so duties of other categories stay. The loop runs over
                                // a ToList() copy because entries are removed from
                                // vinAlc.DroitsTaxes while it is walked.
                                if (DroitsTaxesDouaneRules.DonnerTypeBrasseriePourCodeCategPdtImposable(droitesTaxesPourVinAlc.CategPdtImposableId) == e.OldValue)
                                {
                                    vinAlc.DroitsTaxes.Remove(droitesTaxesPourVinAlc);
                                }
                            }

                            // On récupère le nouveau droit taxe douane à appliquer
                            string nouveauDroitTaxeDouaneCode = DroitsTaxesDouaneRules.DonnerCodeCategPdtImposablePourTypeBrasserie(e.CurrentValue);
                            // FirstOrDefault returns null when no customs duty matches the code
                            // for the new brewery type, and that null is still passed to
                            // AddEntity.
                            DroitsTaxesDouane nouveauDroitTaxeDouane = listeDroitsTaxeDouane.FirstOrDefault(d => string.Compare(d.CategPdtImposableId, nouveauDroitTaxeDouaneCode, StringComparison.OrdinalIgnoreCase) == 0);
                            // This runs only when the duty list loaded; if it failed or came back
                            // empty, the old duties are kept and nothing is added.
                            vinAlc.DroitsTaxes.AddEntity(nouveauDroitTaxeDouane);
                        }

                        // Issu d'un outil qui déclenche le changement de type de brasserie dans les AfterPropertyChange
                        // Tout de même dans les règles généraux seule la propriété courante est flaguée comme changée
                        // Ici les 3 annees servant à calcul de l'intervalle font parties des changés
                        if (!vinAlc.IsEditing)
                        {
                            vinAlc.BeginEdit();
                        }

                        // The label is computed from UpdatingEntity.DroitsTaxes, so it reflects
                        // the removals and addition made just above.
                        vinAlc.DematLibelleFiscal = VinAlcRules.DonnerLibelleFiscalPourBiere(vinAlc.UpdatingEntity.DroitsTaxes);
                    }
                }
            }
        }

        /// <summary>
        /// Initialise la fenêtre via un ControlesParamGenerauxRegionauxUI pré chargé
        /// </summary>
        /// <param name="controlesParamGenerauxRegionauxUI">
        /// L'entité ControlesParamGenerauxRegionauxUI pré-chargée
        /// </param>
        internal void InitialiserSaisie(ControlesParamGenerauxRegionauxUI controlesParamGenerauxRegionauxUI)
        {
            // A null entity skips the setup of the visibilities, but a new item is still added and
            // the VinAlcs are still initialised.
            if (controlesParamGenerauxRegionauxUI != null)
            {
                _controlesParamGenerauxRegionauxUI = controlesParamGenerauxRegionauxUI;

                // Custom CIEL labels show the CIEL column and hide the fiscal label column. The
                // listed portals show the CIEL column only, and the fiscal label stays visible.
                if (controlesParamGenerauxRegionauxUI.EstSaisieLibelleCielPerso)
                {
                    this.ColLibelleCielVisibility = Visibility.Visible;
                    this.LibelleFiscalVisibility = Visibility.Collapsed;
                }
                else
                {
                    // Dans le cas de MAP/CIEL2U ColLibelleCiel et visible
                    if (controlesParamGenerauxRegionauxUI.Portail == ParametreCst.TypeDRMPortailDemat.MAP ||
                        controlesParamGenerauxRegionauxUI.Portail == ParametreCst.TypeDRMPortailDemat.CielVigneron ||
                        DematerialisationRules.EstPortailFranceLink(controlesParamGenerauxRegionauxUI.Portail) ||
                        controlesParamGenerauxRegionauxUI.Portail == ParametreCst.TypeDRMPortailDemat.Fnca)
                    {
                        this.ColLibelleCielVisibility = Visibility.Visible;
                    }
                }

                // S'il existe au moins un vinAlc avec GestionVCI on affiche les VCI
                if (controlesParamGenerauxRegionauxUI.VinAlcs.Exists(x => x.GestionVCI))
                {
                    CodeINAOVCIVisibilite = Visibility.Visible;
                }
            }

            // Add must run before InitialiserVinAlcs, which walks CurrentItem.VinAlcs.
            this.Manager.Add();
            this.InitialiserVinAlcs();
        }

        /// <summary>
        /// Initialise la liste des vinAlcs pour charger les informations asynchrone
        /// </summary>
        internal void InitialiserVinAlcs()
        {
            var retour = ServiceProviderHelper<IDRMService>.Instance.DonnerVinAlcInfoDematCloture();
            CheckBusinessResult(retour);

            var resCommuneProduction = InstanceFor<ParametreComptaMatDataProvider>().CommuneProductionUIService.DonnerListeCommunesProduction();
            retour.Merge(resCommuneProduction);

            // The merged result fails if either load failed; then no VinAlc receives its
            // production communes or closing info.
            if (CheckBusinessResult(retour))
            {
                if (resCommuneProduction.Value != null && retour.Value != null)
                {
                    foreach (SaisieVinAlc.VinAlcView vinAlc in CurrentItem.VinAlcs)
                    {
                        vinAlc.ListeCommunesProduction = resCommuneProduction.Value;

                        VinAlcInfoDemat vinAlcInfoDemat;

                        if (retour.Value.TryGetValue(vinAlc.Id, out vinAlcInfoDemat))
                        {
                            vinAlc.InfoDematCloture = vinAlcInfoDemat;
                        }
                        else
                        {
                            // A VinAlc absent from the closing map gets demat info with every
                            // closing flag set to false.
                            vinAlc.InfoDematCloture = new VinAlcInfoDemat
                            {
                                EstSurDematCIELCloture = false,
                                EstSurDematCloture = false,
                                EstSurDematINAOCloture = false,
                                EstSurDematInterproCloture = false,
                                EstVCISurDematCloture = false
                            };
                        }
                    }
                }
            }
        }

        #region Propriétés

        /// <summary>
        /// Retourne le portail actif de l'entrée fiscale en cours.
        /// </summary>
        public ParametreCst.TypeDRMPortailDemat TypePortailEntrFiscEnCours
        {
            get { return CurrentItem.Portail; }
        }

        #region OuvrirListeCodesInterproCommand

        /// <summary>
        /// Obtient une commande ouvrant la liste des codes Interpro.
        /// </summary>
        public ViewCommand OuvrirListeCodesInterproCommand
        {
            get { return GetValue(OuvrirListeCodesInterproCommandProperty); }
        }

        /// <summary>
        /// Identifie la propriété OuvrirListeCodesInterproCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieControlesParamGenerauxRegionauxModule> OuvrirListeCodesInterproCommandProperty =
            new ViewCommandProperty<SaisieControlesParamGenerauxRegionauxModule>("OuvrirListeCodesInterproCommand", OuvrirListeCodesInterproCommandProperty_Execute);

        /// <summary>
        /// Méthode appelée lorsque OuvrirListeCodesInterproCommandProperty est exécuté.
        /// </summary>
        /// <param name="sender">L'instance affectée.</param>
        /// <param name="e">Le descripteur de la propriété.</param>
        private static void OuvrirListeCodesInterproCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieControlesParamGenerauxRegionauxModule> e)
        {
            // The help opens only for the Intersud and Helix portals; for other portals this
            // command does nothing.
            if (e.EntityView.CurrentItem.Portail == ParametreCst.TypeDRMPortailDemat.Intersud)
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.CodeInterproIntersud);
            }
            else if (DematerialisationRules.EstPortailHelix(e.EntityView.CurrentItem.Portail))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.CodeInterproBourgogne);
            }
        }
        #endregion

        #region AideVideoCommand

        /// <summary>
        /// Obtient une commande ouvrant la vidéo d'aide.
        /// </summary>
        public ViewCommand AideVideoCommand
        {
            get
            {
                return GetValue(AideVideoCommandProperty);
            }
        }

        /// <summary>
        /// Identifie la propriété AideVideoCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieControlesParamGenerauxRegionauxModule> AideVideoCommandProperty =
            new ViewCommandProperty<SaisieControlesParamGenerauxRegionauxModule>("AideVideoCommand", AideVideoCommandProperty_Execute);

        /// <summary>
        /// Méthode appelée lorsque AideVideoCommandProperty est exécuté.
        /// </summary>
        /// <param name="sender">L'instance affectée.</param>
        /// <param name="e">Le descripteur de la propriété.</param>
        private static void AideVideoCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieControlesParamGenerauxRegionauxModule> e)
        {
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.Videos.RapportErreurDRMControlerFamillesVinAlc);
        }

        #endregion

        #region AnnulerActivationDematDRM

        /// <summary>
        /// True annuler l'activation de la dématérialisation des DRM
        /// </summary>
        public bool AnnulerActivationDematDRM { get; set; }
        #endregion
        #region ColLibelleCielVisibility
        public System.Windows.Visibility ColLibelleCielVisibility
        {
            get
            {
                return GetValue(ColLibelleCielVisibilityProperty);
            }
            set
            {
                SetValue(ColLibelleCielVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Identifie la propriété <see cref="ColLibelleCielVisibility"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility> ColLibelleCielVisibilityProperty =
            new ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility>("ColLibelleCielVisibility", Visibility.Collapsed);
        #endregion

        #region LibelleFiscalVisibility
        public System.Windows.Visibility LibelleFiscalVisibility
        {
            get
            {
                return GetValue(LibelleFiscalVisibilityProperty);
            }
            set
            {
                SetValue(LibelleFiscalVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Identifie la propriété <see cref="LibelleFiscalVisibility"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility> LibelleFiscalVisibilityProperty =
            new ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility>("LibelleFiscalVisibility", Visibility.Visible);
        #endregion

        #region CodeINAOVCIVisibilite
        public System.Windows.Visibility CodeINAOVCIVisibilite
        {
            get
            {
                return GetValue(CodeINAOVCIVisibiliteProperty);
            }
            set
            {
                SetValue(CodeINAOVCIVisibiliteProperty, value);
            }
        }

        /// <summary>
        /// Identifie la propriété <see cref="CodeINAOVCIVisibilite"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility> CodeINAOVCIVisibiliteProperty =
            new ViewValueProperty<SaisieControlesParamGenerauxRegionauxModule, Visibility>("CodeINAOVCIVisibilite", Visibility.Collapsed);
        #endregion

        /// <summary>
        /// Gets the libelle explicatif code Interpro (VA) et code INAO.
        /// </summary>
        /// <value>
        /// The libelle explicatif code Interpro (VA) et code INAO.
        /// </value>
        public string LibelleExplicatifINAOInterpro
        {
            get
            {
                // The label is computed once and then cached. An empty resource string is never
                // cached, so it is read again on each access.
                if (!string.IsNullOrEmpty(_libelleExplicatifINAOInterpro))
                {
                    return _libelleExplicatifINAOInterpro;
                }

                // Wine trade declarants get the NV wording; all other cases, including when
                // CurrentItem or EntrFisc is null, get the general wording.
                if (CurrentItem != null && CurrentItem.EntrFisc != null && CurrentItem.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegoceWine)
                {
                    _libelleExplicatifINAOInterpro = ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieControlesParamGenerauxRegionaux.LibelleExplicatifINAOInterproNV");
                }
                else
                {
                    _libelleExplicatifINAOInterpro = ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieControlesParamGenerauxRegionaux.LibelleExplicatifINAOInterpro");
                }

                return _libelleExplicatifINAOInterpro;
            }
        }

        /// <summary>
        /// Gets the ParametreComptaMatDataProvider.
        /// </summary>
        /// <value>The ParametreComptaMat DataProvider.</value>
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                // A fresh lookup is done on each access; nothing is stored in this module.
                return InstanceFor<ParametreComptaMatDataProvider>();
            }
        }

        /// <summary>
        /// Gets the produit data provider.
        /// </summary>
        /// <value>The produit data provider.</value>
        public ProduitDataProvider ProduitDataProvider
        {
            get
            {
                return InstanceFor<ProduitDataProvider>();
            }
        }

        #endregion // Propriétés
    }
}
