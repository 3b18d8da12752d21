using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Protocoles;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieChaptalisation;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules; // Lanlavik.GC.Common holds another
    public class SaisieChaptalisationModule : Lanlavik.GC.GestionCom.SaisieMetierUIItemModule<Chaptalisation, SaisieChaptalisation.ChaptalisationView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        #region Droits
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        // Codes droits
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // En vinicole, on contrôle les droits par Stock, En Malterie, par Travail en cave\Chaptalisation
                return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole
                            ? IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationConsultation
                            : IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveChaptalisationConsultation;
            }
        }
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationCreation; }
        }
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationModification; }
        }
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationSuppression; }
        }
        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisationEdition; }
        }

        #endregion


        #region widget

        #region visibilite

        /// <summary>
        /// Visibilité du message de consultation d'une chaptalisation d'une autre ERP (en cliquant sur criteres ERPEnsemble)
        /// </summary>
        public System.Windows.Visibility ConsultationAncienneSaisieAutreERPAppliVisibility
        {
            get { return GetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty); }
            set { SetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty, value); }
        }
        public static readonly ViewValueProperty<SaisieChaptalisationModule, Visibility> ConsultationAncienneSaisieAutreERPAppliVisibilityProperty =
            new ViewValueProperty<SaisieChaptalisationModule, Visibility>("ConsultationAncienneSaisieAutreERPAppliVisibility", Visibility.Collapsed);

        /// <summary>
        /// Visibilité des widgets de saisie de l'ERP Courante - (en cliquant sur criteres ERPEnsemble )
        /// </summary>
        public System.Windows.Visibility SaisieAppliERPCouranteVisibility
        {
            get { return GetValue(SaisieAppliERPCouranteVisibilityProperty); }
            set { SetValue(SaisieAppliERPCouranteVisibilityProperty, value); }
        }
        public static readonly ViewValueProperty<SaisieChaptalisationModule, Visibility> SaisieAppliERPCouranteVisibilityProperty =
            new ViewValueProperty<SaisieChaptalisationModule, Visibility>("SaisieAppliERPCouranteVisibility", Visibility.Visible);
        #endregion

        #region commands

        /// <summary>
        /// Etant donnée la chaptalisation courante, si sa définition a été saisie / modifiée dans une autre appli ERP (pas la courante)
        /// on permet à l'utilisateur de l'ouvrir en saisie / consultation.
        /// </summary>
        public ViewCommand OuvrirAncienneSaisieAutreERPAppliCommand
        {
            get { return GetValue(OuvrirAncienneSaisieAutreERPAppliCommandProperty); }
        }
        /// <summary>
        /// Etant donnée la chaptalisation courante, permet de consulter la dernière définition saisie dans une autre ERP (pas la courante)
        /// </summary>
        public static readonly ViewCommandProperty<SaisieChaptalisationModule> OuvrirAncienneSaisieAutreERPAppliCommandProperty =
            new ViewCommandProperty<SaisieChaptalisationModule>("OuvrirAncienneSaisieAutreERPAppliCommand",
                                           OuvrirAncienneSaisieAutreERPAppliCommandProperty_Execute);

        private static void OuvrirAncienneSaisieAutreERPAppliCommandProperty_Execute(object sender,
                                                                                                      ViewCommandExecutedEventArgs
                                                                                                      <
                                                                                                          SaisieChaptalisationModule>
                                                                                                          e)
        {
            // Opens the current item by Id in a separate modal form, used for entries whose origin
            // is another ERP application.
            UIFormProxy<SaisieChaptalisationFormProxy>.Instance.ShowModal(e.EntityView.CurrentItem.Id);
        }

        #endregion

        #region Visibilité

        /// <summary>
        /// Change la visibilité des widgets en fonction de l'appli ERP d'origine de l'élément courant
        /// </summary>
        public void MettreAJourVisibilitesSaisieSelonAppliERP()
        {
            // The two visibilities are exact opposites: the other-ERP message shows when the
            // origin differs, the entry widgets when it matches GestionCom.
            ConsultationAncienneSaisieAutreERPAppliVisibility = BoolToVisibility(
                !ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.AppliOrigineSaisie, ERPApplicationEnum.GestionCom));

            SaisieAppliERPCouranteVisibility = BoolToVisibility(
                ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.AppliOrigineSaisie, ERPApplicationEnum.GestionCom));
        }
        #endregion

        #endregion

        #region Rights
        public static RightType DroitSaisieRightType
        {
            get
            {
                // The right is derived from whether the ERP module is active, the same flag that
                // hides the navigator.
                return RightTypeHelper.ReadOnlyToRightType(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif);
            }
        }

        /// <summary>
        /// Visible si le module ERP n'est pas actif
        /// </summary>
        public Visibility NavigateurVisibility
        {
            get
            {
                return BoolToVisibility(
                    !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif);
            }
        }
        #endregion

        public override int NrPieceSaisieMetier
        {
            // Assumes the current item has a piece number; Value throws while NrPiece is still
            // null.
            get { return CurrentItem.NrPiece.Value; }
        }
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return ChaptalisationCst.SaisieChaptalisation; }
        }

        public SaisieChaptalisationModule()
        {
            // Chargement des données références propres à ce module
            GestionComDataProvider gestionComDataProvider = InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            StockDataProvider stockDataProvider = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            // Vidage des éventuelles données
            gestionComDataProvider.ViderRequetesCacheListe();
            // Mise à jour / chargement de toutes les données référence nécessaires
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(gestionComDataProvider);

            BusinessResult result;
            // All registered reference data is loaded in one call; errors are reported through
            // CheckBusinessResult without stopping construction.
            gestionComDataProvider.ChargerDonneesRef(out result);
            CheckBusinessResult(result);

            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.ListeNavigation.TypeSaisieEnteteMvt = ChaptalisationCst.SaisieChaptalisation;
            // On fixe le libellé de l'onglet Navigation à "Commentaire"
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.Commentaire");

            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;

            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            ChaptalisationView.ChaptalisationViewInstance.SetDefaultValues += ChaptalisationViewInstance_SetDefaultValues;
        }



        public override void OnInitialized()
        {
            base.OnInitialized();
            // Tout de suite après l'affichage on affiche un nouvel élément
            Manager.Add();
        }

        /// <summary>
        /// Binding des raccourcis clavier
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            CommandBindingSaisieMetier(e);
        }


        #region Gestion de la navigation

        /// <summary>
        /// Récupére l'enregistrement à afficher pour la navigation
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // cas chaptalisation issue de GESTIONCOM
            if (ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(e.Entity.AppliOrigineSaisie, ERPApplicationEnum.GestionCom))
            {
                e.Sucess = ChargerChaptalisationParId(e.Entity.Id);
            }
            else // chaptalisation autre ERP --> on ne charge pas de telle chaptalisation, faute des droits sur les autres ERP
            {
                CurrentEntity = ChaptalisationTransformation.EnteteMvtListeVersChaptalisation(e.Entity);
                e.Sucess = true;
            }
            MettreAJourVisibilitesSaisieSelonAppliERP();
        }

        /// <summary>
        /// Pour qu'une élément soit sélectionne, on verifie si l'element à charger est venu 
        /// par un ajout, un chargement ou un 'refresh'
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Only the row whose Id matches the current item is selected, so after an add, load or
            // refresh the list follows the displayed entry.
            if (e.Entity.Id.Equals(CurrentItem.Id))
                e.Selection = true;
        }

        #endregion

        /// <summary>
        /// Quand la saisie est prête, on adapte les widgets en fonction de l'appli ERP dans laquelle on se trouve
        /// </summary>
        private void ChaptalisationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Chaptalisation, ChaptalisationView> e)
        {
            MettreAJourVisibilitesSaisieSelonAppliERP();
        }

        /// <summary>
        /// Sauvegarde les données en conservant les différentes règles de gestion
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Si la quantité diffère de la quantité à chaptaliser, on demande confirmation
            if (CurrentItem.Quantite != CurrentItem.QuantiteAChaptaliser)
            {
                if (CurrentItem.QuantiteAChaptaliser != 0)
                {
                    if (CurrentItem.AfficherMessageConfirmationQuantite() != MessageBoxResult.Yes)
                    {
                        e.Success = false;
                    }
                }
            }

            // e.Success may already be false from the base save or from the refusal above; neither
            // add nor modify runs then.
            if (e.Success)
            {
                if (CurrentItem.IsAdded)
                {
                    // Élément ajouté
                    AjouterChaptalisation();
                }
                else if (CurrentItem.IsModified)
                {
                    // Élément modifié
                    ModifierChaptalisation(e);
                }
            }

        }

        /// <summary>
        /// Suppression de l'enregistrement courant en base de données et dans la liste
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CurrentEntity != null)
            {
                BusinessResult result = ServiceProviderHelper<IChaptalisationService>.Instance.Supprimer(CurrentEntity);
                if (!CheckBusinessResult(result))
                {
                    e.Success = false;
                    return;
                }

                Manager.SupprimerElementCourant();
                e.Success = true;
            }
        }

        #region Chargement

        /// <summary>
        /// Charge la chaptalisation d'après son identifiant.
        /// </summary>
        public bool ChargerChaptalisationParId(Guid chaptelisationId)
        {
            BusinessResult<Chaptalisation> chaptalisationResult = ServiceProviderHelper<IChaptalisationService>.Instance.ChargerParId(chaptelisationId);

            bool success = CheckBusinessResult(chaptalisationResult);
            if (success && chaptalisationResult.Value != null)
            {
                CurrentEntity = chaptalisationResult.Value;
            }
            return success;
        }
        #endregion

        #region Ajout

        /// <summary>
        /// Ajoute la chaptalisation
        /// </summary>
        private void AjouterChaptalisation()
        {
            // The accounting year is resolved before the service call from CurrentItem's company,
            // depot and date, so Dt must have a value here or ExoComptaNegociant throws.
            BusinessResult<Chaptalisation> chaptalisationResult = ServiceProviderHelper<IChaptalisationService>.Instance.Ajouter(CurrentItem.UpdatingEntity, ExoComptaNegociant);

            if (CheckBusinessResult(chaptalisationResult))
            {
                // je charge le parametrage chapta depuis la base
                if (chaptalisationResult.Value != null)
                {
                    // Fixation du numéro de pièce généré pour la modification. NrPiece fait partie de la clé primaire.
                    // Injection sans passer par ValueChanged ou PropertyChanged pour ne pas aviser.
                    CurrentItem.SetValueWithoutEdit<Lanlavik.GC.GestionCom.Stock.SaisieChaptalisation.ChaptalisationView, int?>(
                        Lanlavik.GC.GestionCom.Stock.SaisieChaptalisation.ChaptalisationView.NrPieceProperty, chaptalisationResult.Value.NrPiece);

                    // The navigation entry is built only after NrPiece is set, so the list shows
                    // the generated piece number rather than an empty one.
                    Manager.AjouterElement(AffecterEntiteNavigation());

                    // Récupération du parametrage des chaptalisations
                    BusinessResult<ParamChaptalisation> paramChaptaResult = InstanceFor<ParamChaptalisationUIService>(ParamChaptalisationUIService.DefaultDescription).DonnerElement();

                    // je merge le BusinessResult du parametrage au BusinessResult qui contient la chaptalisation pour gerer les messages d'erreurs
                    chaptalisationResult.Merge(paramChaptaResult);

                    if (CheckBusinessResult(chaptalisationResult))
                    {
                        if (paramChaptaResult.Value != null)
                        {
                            // je sauve le nouveau type d'addition dans le parametrage en base si c'est different du dernier type enregistré
                            if (paramChaptaResult.Value.DernierTypeAddition != CurrentItem.TypeAddition)
                            {
                                CheckBusinessResult(SauverParamChapta(CurrentItem.TypeAddition));
                            }
                        }
                        else
                        {
                            // je sauve le type d'addition pour la premiere chaptalisation que je cree dans le dossier
                            CheckBusinessResult(SauverParamChapta(CurrentItem.TypeAddition));
                        }
                    }
                }
            }
        }

        private BusinessResult SauverParamChapta(TypeAdditionEnum typeAddition)
        {
            BusinessResult brResult = new BusinessResult();
            ParamChaptalisation paramChapta = new ParamChaptalisation
            {
                DernierTypeAddition = typeAddition
            };

            brResult.Merge(ServiceProviderHelper<IChaptalisationService>.Instance.SauverParamChaptalisation(paramChapta));

            // The cached settings element is invalidated only after a successful write, so the
            // next DonnerElement call rereads the stored type.
            if (CheckBusinessResult(brResult))
            {                    // j'invalide la liste en cache des parametrages chaptalisation
                InstanceFor<ParamChaptalisationUIService>(ParamChaptalisationUIService.DefaultDescription).InvaliderElement();
            }
            return brResult;
        }

        #endregion

        #region Modification

        /// <summary>
        /// Modifie la chaptalisation
        /// </summary>
        private void ModifierChaptalisation(ExecutedEventArgs e)
        {
            Guid mvtComptaMatId;
            // MvtComptaMatId is copied onto the entity before the result is checked, so it changes
            // even when the modification fails.
            BusinessResult result = ServiceProviderHelper<IChaptalisationService>.Instance.Modifier(CurrentEntity, ExoComptaNegociant, out mvtComptaMatId);
            CurrentEntity.MvtComptaMatId = mvtComptaMatId;

            if (!CheckBusinessResult(result))
            {
                e.Success = false;
                return;
            }

            Manager.ModifierElement(AffecterEntiteNavigation());

            // Pour que les parametres par défaut soit multi poste
            CheckBusinessResult(SauverParamChapta(CurrentItem.TypeAddition));

            e.Success = true;
        }
        #endregion

        /// <summary>
        /// Affectation de l'entité navigation
        /// </summary>
        private EnteteMvtListe AffecterEntiteNavigation()
        {
            EnteteMvtListe entiteNavigation = new EnteteMvtListe();
            entiteNavigation.Id = CurrentEntity.Id;
            entiteNavigation.NrPiece = CurrentEntity.NrPiece;
            entiteNavigation.Dt = CurrentEntity.Dt;
            entiteNavigation.AppliOrigineSaisie = CurrentEntity.AppliOrigineSaisie;
            if (!string.IsNullOrEmpty(CurrentEntity.Commentaire))
            {
                string libelle = CurrentEntity.Commentaire;
                // Navigation labels are capped at 30 characters, for example a 45-character
                // comment shows its first 30.
                if (libelle.Length > 30)
                {
                    libelle = libelle.Substring(0, 30);
                }

                entiteNavigation.Libelle = libelle;
            }

            return entiteNavigation;
        }


        #region Propriétés pour ExoComptaMat

        /// <summary>
        /// Cette propriété renvoie l'exercice comptable de la société vitivole en fonction du CurrentItem.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // Stays null when the accounting-year lookup reports violations; that null is then
                // passed to the add and modify calls.
                ExoComptaMat result = null;

                BusinessResult<ExoComptaMat> retour = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, CurrentItem.DepotId, CurrentItem.Dt.Value, FournisseurDonnee);
                if (CheckBusinessResult(retour))
                    result = retour.Value;

                return result;
            }
        }
        /// <summary>
        /// Retourne l'objet FournisseurDonnees
        /// </summary>
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created lazily once per module and reused for every accounting-year lookup.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }

                return _fournisseurDonnee;
            }
        }
        #endregion

        #region Visibilité

        /// <summary>
        /// Gère l'affichage ou non des colonnes de saisie/affichage des n° de lots et dlc
        /// </summary>
        public Visibility LotVisibilite
        {
            get
            {
                // Hidden by default, including when the family list fails to load or is empty.
                Visibility result = Visibility.Hidden;

                BusinessResult<IEnumerable<FamArt>> businessResult = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerListe();
                if (CheckBusinessResult(businessResult))
                {
                    if (businessResult.Value.IsNotNullOrEmpty())
                        result = BoolToVisibility(FamArtRules.EstFamilleGestionDeLotObligatoire(businessResult.Value.ToList()));
                }

                return result;
            }
        }

        #endregion
    }
}
