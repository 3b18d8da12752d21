using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Data.ObjectDescription;
using Lanlavik.Data.Parameters;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.ParametreDeleg;
using Lanlavik.GC.ComptaMat.ParametreGeneral;
using Lanlavik.GC.Common;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Contrats.Rules;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Rules;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using Lanlavik.I18n;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using System.Collections;
using System.Globalization;
using System.Windows;
using Lanlavik.Rights;
using Microsoft.Windows.Controls;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.Cuverie.ModifierIntegralite;
using Lanlavik.GC.GitWil.Rules;
using Lanlavik.Data.Utility;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Data.Utility.BusinessRule;
using Lanlavik.GC.Entities.Common;
using Lanlavik.ComponentModel;
using Lanlavik.GC.ComptaMat.ParametreProd;
using Lanlavik.Windows.Telerik.Controls;
using Lanlavik.Windows.Telerik.Controls.Primitives;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtDivers
{
    public class DiversView : EntityViewBase<Divers>
    {
        #region Proprietes de dependances vues dans l'object description

        /// <summary>
        /// Propriété  gérant l'affichage ou non du FDTD
        /// </summary>
        public bool EstDetailInfoComplementaireVisible
        {
            get { return GetValue(EstDetailInfoComplementaireVisibleProperty); }
            set { SetValue(EstDetailInfoComplementaireVisibleProperty, value); }
        }

        public static readonly ViewValueProperty<Divers, DiversView, bool> EstDetailInfoComplementaireVisibleProperty =
            new ViewValueProperty<Divers, DiversView, bool>("EstDetailInfoComplementaireVisible", false);

        /// <summary>
        /// Permet de défninir la visibilité du champ Observations
        /// </summary>
        public static readonly ViewBase<Divers>.ViewValueProperty<DiversView, System.Windows.Visibility> ObservationsVisibiliteProperty =
            new ViewBase<Divers>.ViewValueProperty<DiversView, System.Windows.Visibility>("ObservationsVisibilite", System.Windows.Visibility.Collapsed);

        /// <summary>
        /// Permet de changer la visibilité de l'en detail Info Complementaire
        /// </summary>
        [DependOn("EstDetailInfoComplementaireVisible")]
        public DataGridRowDetailsVisibilityMode DetailInfoComplementaireVisibilityMode
        {
            get { return EstDetailInfoComplementaireVisible ? DataGridRowDetailsVisibilityMode.VisibleWhenSelected : DataGridRowDetailsVisibilityMode.Collapsed; }
        }

        /// <summary>
        /// Propriété permettant de définir la visibilité du champ Observations
        /// </summary>
        public System.Windows.Visibility ObservationsVisibilite
        {
            get { return GetValue(ObservationsVisibiliteProperty); }
            set { SetValue(ObservationsVisibiliteProperty, value); }
        }

        public Guid? EmplacementId { get; set; }

        /// <summary>
        /// Permet de donner le produitDataProvider utilisé 
        /// </summary>
        private ProduitDataProvider _produitDataProvider
        {
            get
            {
                return Module.InstanceFor(ProduitDataProvider.DefaultDescription);
            }
        }

        #endregion Proprietes de dependances vues dans l'object description

        #region ViewPropertyChanged

        /// <summary>
        /// Valeur indiquant si la ligne de Gestion Commerciale a été comptabilisée.
        /// </summary>
        public bool EstDRMComptabilise { get; set; }

        /// <summary>
        /// Valeur indiquant si les lignes détails contiennent un achat à cinq pour cent,
        /// utilisé pour empêcher la suppression.
        /// </summary>
        public bool ContientAchatCinqPourcent { get; set; }

        /// <summary>
        /// Permet d'afficher ou non les observations en fonction du dépôt courant
        /// </summary>
        /// <param name="depotId">Dépot courant</param>
        /// <param name="mvtComptaMatNature">Récupérer la nature de ligne courante</param>
        /// <param name="estMvterComptaMat">Declanche le moument comptamat</param>
        /// <param name="estNavigation">Valeur indiquant si le calcul porte sur l'ensemble des lignes détail</param>
        public void CalculerVisibiliteChampObservation(Guid depotId, string mvtComptaMatNature, bool estMvterComptaMat, bool estNavigation)
        {
            if (ObservationsVisibilite == System.Windows.Visibility.Collapsed)
            {
                if (estNavigation)
                {
                    if (EstObservationObligatoirePourListeDetail(UpdatingEntity.SocieteId, UpdatingEntity.DiversDetail))
                    {
                        ObservationsVisibilite = System.Windows.Visibility.Visible;
                    }
                }
                else
                {
                    if (MvtDiversRules.EstObservationObligatoirePourLigne(depotId, UpdatingEntity.SocieteId, mvtComptaMatNature, estMvterComptaMat, EstDepotDRMDematAvecObservation))
                    {
                        ObservationsVisibilite = System.Windows.Visibility.Visible;
                    }
                }
            }
            else
            {
                if (!MvtDiversRules.EstObservationObligatoirePourLigne(depotId, UpdatingEntity.SocieteId, mvtComptaMatNature, estMvterComptaMat, EstDepotDRMDematAvecObservation) &&
                    !EstObservationObligatoirePourListeDetail(UpdatingEntity.SocieteId, UpdatingEntity.DiversDetail))
                {
                    ObservationsVisibilite = System.Windows.Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Permet de determiner si intialement les Observations sont obligatoires
        /// </summary>
        /// <param name="societeId">ID de la société courante</param>
        /// <param name="listeDetails">Liste Diversdetail courante</param>
        /// <returns>True Si les Observations sont obligatoires</returns>
        private bool EstObservationObligatoirePourListeDetail(Guid societeId, IEnumerable<DiversDetail> listeDetails)
        {
            foreach (var detail in listeDetails)
            {
                if (MvtDiversRules.EstObservationObligatoirePourLigne(detail.DepotId, societeId, detail.MvtComptaMatNatureId, detail.EstMvterComptaMat, EstDepotDRMDematAvecObservation))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion ViewPropertyChanged

        #region Methode interne

        /// <summary>
        /// Permet de verifier si le depot est decelaré DRM dematerialisé avec observation
        /// </summary> 
        /// <param name="depotId">ID du Depot courant</param>
        /// <param name="societeId">ID de la Société courante</param>
        /// <returns>Valeur indiquant si le depot validé est dematerialisé avec observation etat de NavDepot</returns>
        public bool EstDepotDRMDematAvecObservation(Guid depotId, Guid societeId)
        {
            BusinessResult businessResult = new BusinessResult();
            if (DiversDetail.CurrentItem != null)
            {
                BusinessResult resultatService;
                var depotSociete = Module.InstanceFor(DepotSocieteUIService.DefaultDescription).DonnerElementParEntityKey(societeId, depotId, out resultatService);
                businessResult.Merge(resultatService);
                if (businessResult.IsSuccess)
                {
                    if (depotSociete.EntrFiscId.HasValue)
                    {
                        var entrFisc = Module.InstanceFor(EntrFiscUIService.DefaultDescription).DonnerElement(depotSociete.EntrFiscId.Value, out resultatService);
                        businessResult.Merge(resultatService);
                        if (businessResult.IsSuccess && entrFisc != null)
                        {
                            if (entrFisc.ParamEntrFiscId.HasValue)
                            {
                                var paramEntrFisc = Module.InstanceFor(ParamEntrFiscUIService.DefaultDescription).DonnerElement(entrFisc.ParamEntrFiscId.Value);
                                businessResult.Merge(paramEntrFisc);
                                if (businessResult.IsSuccess && paramEntrFisc.Value != null)
                                {
                                    if (paramEntrFisc.Value.EstDematDRM
                                        && (paramEntrFisc.Value.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Pivoine
                                            || DematerialisationRules.EstPortailHelix(paramEntrFisc.Value.PortailDematDRM)
                                            || paramEntrFisc.Value.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.PortailPlantNet))
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                    }
                }
            }
            CheckBusinessResult(businessResult);
            return false;
        }

        #endregion Methode interne

        #region Methode d'aide à la validation
        /// <summary>
        /// Pemret de générer les erreurs si on modifie la conversion et recommencer la validation
        /// </summary>
        /// <returns>envoie True si aucune violation est detecté </returns>
        private bool ControlerModificationAutorisee()
        {
            BusinessResult br = new BusinessResult();
            if (Conversion.Value)
            {
                if (Commentaire != null && Commentaire.Contains(EnumHelper.GetResourceString(CommonCst.GCTreatmentTypeEnum.Bottling)))
                {
                    br.AddError(BusinessErrorKindsGestionCom.MvtDivers.NonModifiableCarConversion, BusinessErrorResGestionCom.MvtDivers.NonModifiableCarConversion);
                }
                else
                {
                    // Modification impossible, mouvement effectué par traitement de cave
                    // Message &0 impossible, l'objet a été modifié en effectuant le traitement &1
                    br.AddError(BusinessErrorKindsGestionCom.MvtDivers.NonModifiableCarOperationCuve, BusinessErrorResGestionCom.MvtDivers.NonModifiableCarOperationCuve);
                }
            }
            return CheckBusinessResult(br);
        }

        /// <summary>
        /// Contrôler la suppresion autorisée
        /// </summary>
        /// <param name="e">L'evenement</param>
        /// <returns>Un valeur indiquant si le controle est effecté</returns>
        private bool ControleSuppressionAutorise(PreviewDeleteItemsEventArgs<DiversDetailView> e)
        {
            if (EstDRMComptabilise)
            {
                if (e.DeleteItems.Any(x => string.Equals(x.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtUSAch), StringComparison.OrdinalIgnoreCase)))
                {
                    DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.AvertissementSuppresionDetailImpossible"));
                    return false;
                }
            }
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
            {
                foreach (DiversDetailView divers in e.DeleteItems)
                {
                    if (divers.ProduitDetail.VinAlc != null)
                    {
                        BusinessResult br = new BusinessResult();
                        br.Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.NonSupprimableEnCuve, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.NonSupprimableEnCuve);
                        ThrowBusinessResult(br);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Events of EntityInstance

        #region EntityInstance usefull Events

        /// <summary>
        /// Gere l'evenement DiversDetail_PreviewInsertItem
        /// </summary>
        /// <param name="sender">L'evenement concerné</param>
        /// <param name="e">Les datas en bridge</param>
        private void DiversDetailProperty_PreviewInsertItem(object sender, PreviewInsertItemEventArgs<DiversDetailView> e)
        {
            e.Handled = !ControlerModificationAutorisee();
        }

        /// <summary>
        /// Gere l'evenement DiversDetailProperty_PreviewAddItem
        /// </summary>
        /// <param name="sender">L'evenement concerné</param>
        /// <param name="e">Les datas en bridge</param>
        private void DiversDetailProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<DiversDetailView> e)
        {
            e.Handled = !ControlerModificationAutorisee();
        }

        /// <summary>
        /// Gere l'evenement DiversDetailProperty_PreviewDeleteItems
        /// </summary>
        /// <param name="sender">L'evenement concerné</param>
        /// <param name="e">Les datas en bridge</param>
        private void DiversDetailProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<DiversDetailView> e)
        {
            e.Handled = !ControleSuppressionAutorise(e)
                        || !ControlerModificationAutorisee();
        }

        /// <summary>
        /// Handler de l'event EstMvterComptaMatProperty_Changed.
        /// </summary>
        /// <param name="sender">Object à l'organo de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void EstMvterComptaMatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Divers, DiversView, bool?> e)
        {
            if (!string.IsNullOrEmpty(e.EntityView.TypeTitreMvtsId))
            {
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || e.CurrentValue != true)
                {
                    e.EntityView.TypeTitreMvtsId = null;
                    e.EntityView.NrTitreMvt = string.Empty;
                }
            }
        }

        /// <summary>
        /// Contôler la date de saisi dans la campagne
        /// </summary>
        /// <param name="e">Les datas en bridge</param>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Divers, DiversView> e)
        {
            if (Dt.HasValue)
            {
                //Appel du service qui teste le fait que la date de saisi est dans une campagne ouverte
                List<Guid> lstDepot = new List<Guid>() { DepotId };

                for (int i = 0; i < DiversDetail.Count; i++)
                {
                    if (!lstDepot.Contains(DiversDetail[i].DepotId))
                    {
                        lstDepot.Add(DiversDetail[i].DepotId);
                    }
                }

                var result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, lstDepot, Dt.Value);
                e.BusinessResult.Merge(result);
                if (e.BusinessResult.IsSuccess && result.Value == false)
                {
                    var divers = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => divers.Dt,
                                              BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
                                              BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }
                if (e.BusinessResult.IsSuccess)
                {
                    // Valide avec avertissement que la date de saisi est dans le DRM en cours
                    bool gestionnaireDRM;
                    DateTime dateFinPeriodiciteGAS;

                    var resGasvin = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(
                        this.SocieteId,
                        lstDepot,
                        Dt.Value, out gestionnaireDRM, out dateFinPeriodiciteGAS);
                    e.BusinessResult.Merge(resGasvin);

                    if (e.BusinessResult.IsSuccess && resGasvin.Value == false)
                    {
                        var divers = e.EntityView.Entity;
                        if (gestionnaireDRM)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", dateFinPeriodiciteGAS.ToString("MM/yyyy", CultureInfo.CurrentCulture), Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError(() => divers.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning(() => divers.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        #endregion EntityInstance usefull Events

        #endregion

        #region Métodes qui contrôlent le viticole

        /// <summary>
        /// Permet de controler lorsqu'une ligne Detail est enregistrer sans MvtComptaMat
        /// </summary>
        /// <param name="diversView">le mouvement divers</param>
        /// <returns>true si existe</returns>
        private static bool ExisteLigneComptaMatSansMvtComptaMat(DiversView diversView)
        {
            var ligneComptaMatSansMvt = false;
            int i = 0;
            while (diversView.EstMvterComptaMat.Value && i < diversView.DiversDetail.Count)
            {
                if (!diversView.DiversDetail[i].EstMvterComptaMat.Value && diversView.DiversDetail[i].ProduitDetail.PeutMvterComptaMat)
                {
                    ligneComptaMatSansMvt = true;
                    break;
                }
                i++;
            }
            return ligneComptaMatSansMvt;
        }

        /// <summary>
        /// Controler les EntrFisc sont dans la même periodicité
        /// </summary>  
        /// <param name="listeEntrFiscId">la liste des entreprise</param>
        /// <param name="diversView">le mouvement divers</param>
        /// <param name="moduleInstanceFor">le module</param>
        /// <returns>Business result</returns>
        private static BusinessResult CtrlEntrFiscCompatible(List<Guid> listeEntrFiscId, DiversView diversView, IObjectProvider moduleInstanceFor)
        {
            BusinessResult br = new BusinessResult();
            // Tous les entrepôts fiscaux doivent avoir la même période de saisie des opérations viticoles : 
            // average, mensuel ou campagne
            if (listeEntrFiscId.Count > 1)
            {
                int cntSurExoCompta = 0;
                foreach (var entrFiscId in listeEntrFiscId)
                {
                    BusinessResult businessResult;
                    var entrFisc = moduleInstanceFor.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(entrFiscId, out businessResult);
                    br.Merge(businessResult);
                    if (entrFisc != null && DRMRules.ComptaMatSurExoCompta(entrFisc.PeriodiciteCampagne))
                    {
                        cntSurExoCompta = cntSurExoCompta + 1;
                    }
                }
                if (cntSurExoCompta > 1)
                {
                    br.EntitiesRef[diversView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.MultiEntrepotFiscauxIncompatibles, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.MultiEntrepotFiscauxIncompatibles);
                }
            }
            return br;
        }

        /// <summary>
        /// Contrôle au global la liste detail.
        /// </summary> 
        /// <param name="diversView">le mouvement divers</param>
        /// <returns>Business result</returns>
        private static BusinessResult CtrlVitiGlobalLigneDetail_Validate(DiversView diversView)
        {
            // Action résolue
            // - liste des entrepôts fiscaux + liste observation PF obligatoire
            // - merge résultat ligne detail.

            BusinessResult br = new BusinessResult();
            var observationPFObligatoire = false;
            var compteutilisAchat = 0;
            var compteutilisDetention = 0;
            var listeEntrFiscId = new List<Guid>();

            // Il faut mettre en place la réciprocité sur Observation DRM dématérialisé
            // En effet, s'il est obligatoire sur la ligne, il ne peut pas être null dans le header
            foreach (DiversDetailView ligneDetail in diversView.DiversDetail)
            {
                br.Merge(AlimenterListeIdEntrFisc(diversView, ligneDetail, listeEntrFiscId));


                // Est que l'observation est obligatoire
                if (!observationPFObligatoire
                        && MvtDiversRules.EstObservationObligatoirePourLigne(ligneDetail.UpdatingEntity.DepotId, diversView.UpdatingEntity.SocieteId, ligneDetail.UpdatingEntity.MvtComptaMatNatureId, ligneDetail.UpdatingEntity.EstMvterComptaMat, diversView.EstDepotDRMDematAvecObservation))
                {
                    // L'observation est obligatoire
                    observationPFObligatoire = true;
                }
                if ((ligneDetail.ProduitDetail != null) && string.Equals(ligneDetail.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtUSDet), StringComparison.OrdinalIgnoreCase))
                {
                    if (string.Equals(ligneDetail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                    {
                        compteutilisDetention++;
                    }
                    else
                    {
                        compteutilisAchat++;
                    }
                }
            }
            if ((compteutilisDetention != 0) && (compteutilisAchat != 0))
            {
                br.AddError(BusinessErrorKindsGestionCom.MvtDivers.DetentionDifferenteEtChangementCompte, BusinessErrorResGestionCom.MvtDivers.DetentionDifferenteEtChangementCompte);
            }

            if (observationPFObligatoire && string.IsNullOrEmpty(diversView.UpdatingEntity.ObservationsDRMDemat))
            {
                // Vous devez saisir une observation lors d'une déclaration en ligne
                var divers = diversView.UpdatingEntity;
                br.AddError(() => divers.ObservationsDRMDemat,
                    BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResGestionCom.MvtDivers.ObservationDRMDematObligatoire);
            }
            // Controler les EntrFisc sont dans la même periodicité
            br.Merge(CtrlEntrFiscCompatible(listeEntrFiscId, diversView, diversView.Module));

            if (ExisteLigneComptaMatSansMvtComptaMat(diversView))
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.MvtDivers.AvertissementMvtComptaMat"), MessageBoxButton.OK);
            }
            return br;
        }

        internal static BusinessResult AlimenterListeIdEntrFisc(DiversView diversView, DiversDetailView ligneDetail, List<Guid> listeEntrFiscId )
        {
            var result = new BusinessResult();

            if (ligneDetail.EstMvterComptaMat.Value)
            {
                BusinessResult businessResult;
                var depotSociete = diversView.Module.InstanceFor(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(ligneDetail.SocieteId, ligneDetail.DepotId, out businessResult);
                result.Merge(businessResult);
                if (depotSociete != null)
                {
                    if (depotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        result.AddError(BusinessErrorKindsComptaMat.MvtComptaMat.MouvementComptaMatDepotNonFiscal,
                                        BusinessErrorResComptaMat.MvtComptaMat.MouvementComptaMatDepotNonFiscal);
                    }
                }
                if (depotSociete != null && depotSociete.EntrFiscId.IsNullOrEmpty() == false)
                {
                    if (listeEntrFiscId.IndexOf(depotSociete.EntrFiscId.Value) == -1)
                    {
                        listeEntrFiscId.Add(depotSociete.EntrFiscId.Value);
                    }
                }
            }

            return result;
        }

        #endregion Métodes qui contrôlent le viticole

        #region Handler de l'EntityInstance

        /// <summary>
        /// Handler de l'event Validating.
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void DiversViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Divers, DiversView> e)
        {
            if (e.EntityView != this)
                return;
            // Ce controle remplace celui fait dans le moteur de règles de validation pour cause de performances
            // En effet pour des mouvements connenant beaucoup de lignes détail, l'appel au service pour contrôler
            // les EntrFisc date de saisi  consommait beacoup de temps
            ControlerDateSaisieCampagneEtDrm(e);


            // Controle de non effacement de NrMvt et Opérateur s'il était renseigné et que l'utilisateur avait choisi mouvement non compta mat
            e.BusinessResult.Merge(MvtDiversRules.ControlerRelogement(e.EntityView.UpdatingEntity));

            if (Conversion.Value)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.NonModifiableCarConversion, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.NonModifiableCarConversion);
            }
            else
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    e.BusinessResult.Merge(CtrlVitiGlobalLigneDetail_Validate(e.EntityView));
                }
            }
        }

        /// <summary>
        /// Handler de l'event SetDefaultValues.
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void DiversViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Divers, DiversView> e)
        {
            // On initialise l'Id
            e.NewEntity.Id = Guid.NewGuid();
            BusinessResult<DepotSociete> dsBr = this.Module.InstanceFor(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(dsBr) && dsBr.Value != null)
            {
                // Si dépôt entrée application est renseigné on prend son dépôt et sa société comme défaut
                e.NewEntity.SocieteId = dsBr.Value.SocieteId;
                e.NewEntity.DepotId = dsBr.Value.DepotId;
            }

            e.NewEntity.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;

            e.NewEntity.EstMvterComptaMat = false;
        }

        /// <summary>
        /// Handler de l'event PreviewEdit.
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void DiversViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<Divers, DiversView> e)
        {
            e.Handled = !ControlerModificationAutorisee();
        }

        /// <summary>
        /// Handler de l'event PreviewDelete.
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void DiversViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<Divers, DiversView> e)
        {
            if (Conversion.Value)
            {
                e.Handled = true;

                if (e.EntityView.Commentaire != null && e.EntityView.Commentaire.Contains(EnumHelper.GetResourceString(CommonCst.GCTreatmentTypeEnum.Bottling)))
                {
                    BusinessResult br = new BusinessResult();
                    br.Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.NonSupprimableCarConversion, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.NonSupprimableCarConversion);
                    CheckBusinessResult(br);
                }
                else
                {
                    BusinessResult br = new BusinessResult();
                    // Modification impossible, mouvement effectué par traitement de cave
                    br.AddError(BusinessErrorKindsGestionCom.MvtDivers.NonModifiableCarOperationCuve, BusinessErrorResGestionCom.MvtDivers.NonSupprimableCarOperationCuve);
                    CheckBusinessResult(br);
                    e.Handled = true;
                }
            }
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
            {
                foreach (DiversDetailView divers in DiversDetail)
                {
                    if (divers.ProduitDetail.VinAlc != null)
                    {
                        BusinessResult br = new BusinessResult();
                        br.Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.NonSupprimableEnCuve, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.NonSupprimableEnCuve);
                        CheckBusinessResult(br);
                        e.Handled = true;
                        break;
                    }
                }
            }
            if (EstDRMComptabilise && ContientAchatCinqPourcent)
            {
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.AvertissementSuppresionImpossible"));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler de l'event Initialized.
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void DiversViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Divers, DiversView> e)
        {
            if (e.EntityView.DiversDetail.Any(x => string.Equals(x.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtUSAch), StringComparison.OrdinalIgnoreCase)))
            {
                ContientAchatCinqPourcent = true;
                var br = ServiceProviderHelper<IMvtDiversService>.Instance.MvtDiversCorrespondDRMComptabilise(e.EntityView.Id);
                if (CheckBusinessResult(br) && br.Value)
                {
                    EstDRMComptabilise = true;
                }
            }
        }
        #endregion Handler de l'EntityInstance

        #region ViewProperty events handler
        /// <summary>
        /// Evenement sur le changement de la propriété ObservationsVisibilite
        /// </summary>
        /// <param name="sender">Object à l'origine de l'evenement.</param>
        /// <param name="e">Datas de bridge.</param>
        private void ObservationsVisibiliteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Divers, DiversView, System.Windows.Visibility> e)
        {
            if (ObservationsVisibilite == System.Windows.Visibility.Collapsed)
            {
                ObservationsDRMDemat = string.Empty;
            }
        }

        #endregion

        #region Data{Dependant} properties

        /// <summary>
        /// Valeur indiquant si la société et le dépôt sont modifiables (aucune ligne détail).
        /// </summary>
        [DependOn("DiversDetail.Count")]
        public bool EstAccessibleSocieteDepot
        {
            get
            {
                if (DiversDetail.Count != 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Droit d'accès à la société et au dépôt.
        /// </summary>
        [DependOn("EstAccessibleSocieteDepot")]
        public RightType EstAccessibleSocieteDepotRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(EstAccessibleSocieteDepot); }
        }

        /// <summary>
        /// Droit d'accès aux informations de mouvement compta mat.
        /// </summary>
        [DependOn("EstMvterComptaMat")]
        public RightType VitiCptaMvtRight
        {
            get
            {
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || !EstMvterComptaMat.Value)
                {
                    return RightType.None;
                }
                return RightType.Write;
            }
        }

        /// <summary>
        /// Droit d'accès à l'intervention liée.
        /// </summary>
        [DependOn("Id")]
        public RightType InterventionRightType
        {
            get
            {
                if (InterventionId.HasValue && UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                {
                    return RightType.Write;
                }
                return RightType.None;
            }
        }

        /// <summary>
        /// Droit d'accès en fonction de la conversion.
        /// </summary>
        [DependOn("Conversion")]
        public RightType ConversionRightType
        {
            get
            {
                if (Conversion.HasValue)
                {
                    if (Conversion.Value)
                    {
                        return RightType.Read;
                    }
                }
                return RightType.Write;
            }
        }

        #endregion Data{Dependant} properties

        public Article ArticleCourant
        {
            get
            {
                if (DiversDetail.CurrentItem != null && !DiversDetail.CurrentItem.ProduitDetail.Id.IsNullOrEmpty())
                {
                    BusinessResult br;
                    Article article = this.Module.InstanceFor(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(DiversDetail.CurrentItem.ProduitDetail.Id, out br);
                    ThrowBusinessResult(br);

                    return article;
                }
                return null;
            }
        }

        public Produit ProduitCourant
        {
            get
            {
                if (DiversDetail.CurrentItem != null && !DiversDetail.CurrentItem.ProduitDetail.Id.IsNullOrEmpty())
                {
                    BusinessResult br;
                    Produit produit = this.Module.InstanceFor(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(DiversDetail.CurrentItem.ProduitDetail.Id, out br);
                    ThrowBusinessResult(br);

                    return produit;
                }
                return null;
            }
        }

        public VinAlc VinAlcCourant
        {

            get
            {
                FamArt famArt = FamArtCourant;
                if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult br;
                    VinAlc vinAlc = this.Module.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(famArt.VinAlcId, out br);
                    ThrowBusinessResult(br);

                    return vinAlc;
                }
                return null;
            }
        }

        public FamArt FamArtCourant
        {
            get
            {
                Produit produit = ProduitCourant;
                if (produit != null && !produit.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult br;
                    FamArt famArt = this.Module.InstanceFor(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(produit.FamPdtId.Value, out br);
                    ThrowBusinessResult(br);
                    return famArt;
                }
                return null;
            }
        }

        #region Handler apres modification de la liste detail

        private void IdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid> e)
        {
            Produit produit = ProduitCourant;
            if (produit == null || !(produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE || this.DiversDetail.CurrentItem.ProduitDetail.EstVinAlcool || produit.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_DERIVE || produit.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
            {
                this.DiversDetail.CurrentItem.EstMvterComptaMat = false;
            }
            else
            {
                this.DiversDetail.CurrentItem.EstMvterComptaMat = this.EstMvterComptaMat;
                if (produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                {
                    BusinessResult br;
                    Capsule capsule = _produitDataProvider.CapsuleUIService.DonnerElement(produit.Id, out br);
                    ThrowBusinessResult(br);
                    if (capsule == null || capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.CapsulesBouteillesVidees)
                    {
                        this.DiversDetail.CurrentItem.EstMvterComptaMat = false;
                    }
                }
                else
                {
                    if (produit.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_DERIVE &&
                        (string.Equals(produit.Code, ProduitCst.CodeProduitCst.SUCRE, StringComparison.Ordinal) || string.Equals(produit.Code, ProduitCst.CodeProduitCst.MCR, StringComparison.Ordinal)))
                    {
                        this.DiversDetail.CurrentItem.EstMvterComptaMat = false;
                    }
                    else if (produit.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE)
                    {
                        BusinessResult<PdtOeno> brPdtOeno = Module.InstanceFor(ProduitOenologiqueUIService.DefaultDescription).DonnerElement(produit.Id);
                        if (!CheckBusinessResult(brPdtOeno))
                        {
                            return;
                        }
                        if (brPdtOeno.Value != null)
                        {
                            BusinessResult<TypeTraitementPdtOeno> brTypeTraitementPdtOeno = Module.InstanceFor(TypeTraitementPdtOenoUIService.DefaultDescription).DonnerElement(brPdtOeno.Value.TypeTraitementPdtOenoId);
                            if (CheckBusinessResult(brTypeTraitementPdtOeno) && brTypeTraitementPdtOeno.Value != null)
                            {
                                this.DiversDetail.CurrentItem.EstMvterComptaMat = brTypeTraitementPdtOeno.Value.MouvementeComptaMat;
                            }
                        }
                    }
                }
            }

            this.ForcerMouvementComptaMatQuandAchatEtRecoltant();

            DonnerLotParDefaut(e.EntityView);
        }

        /// <summary>
        /// Traitement sur le changement du conditionnement du produit.
        /// </summary>
        /// <param name="sender">Expéditeur de l'evenement.</param>
        /// <param name="e">Evenement.</param>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid> e)
        {
            DonnerLotParDefaut(e.EntityView);
        }

        /// <summary>
        /// Permet de donner le lot par défaut au niveau du produit.
        /// </summary>
        /// <param name="stockProduit">Produit en cours.</param>
        private void DonnerLotParDefaut(Produits.StockProduitView stockProduit)
        {
            INAOAppellation inaoAppellation = DonnerINAOAppellationCourant(stockProduit.VinAlc);

            BusinessResult<bool> result = ProduitRules.EstProduitContexteChampagneRCA(
                ProduitCourant,
                stockProduit.VinAlc,
                inaoAppellation,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif
                    || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif,
                stockProduit.CondiUtilise);

            if (CheckBusinessResult(result) && result.Value)
            {
                var lotResult = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(false, ProduitCourant.Id, stockProduit.CondiUtilise != null ? stockProduit.CondiUtilise.Id : Guid.Empty, stockProduit.Module);

                if (CheckBusinessResult(lotResult) && !stockProduit.LotId.IsEqual(lotResult.Value?.Id))
                {
                    stockProduit.BeginEdit();

                    stockProduit.LotId = lotResult.Value?.Id;
                }
            }
        }

        /// <summary>
        /// Permet de donner l'INAOAppellation en cours.
        /// </summary>
        /// <param name="vinAlc">Méthode d'acquisition ou de production.</param>
        /// <returns>Un INAOAppellation.</returns>
        private INAOAppellation DonnerINAOAppellationCourant(VinAlc vinAlc)
        {
            BusinessResult<INAOAppellation> result = new BusinessResult<INAOAppellation>();

            if (vinAlc != null && vinAlc.InaoAppelationId.HasValue)
            {
                result = this.Module.InstanceFor(INAOAppellationUIService.DefaultDescription).DonnerElement(vinAlc.InaoAppelationId.Value);
            }
            CheckBusinessResult(result);

            return result.Value;
        }
        #endregion Handler apres modification 

        #region Methodes

        /// <summary>
        /// Traitement sur le changement d'état de la case MvtComptaMat.
        /// </summary>
        /// <param name="sender">Expéditeur de l'evenement.</param>
        /// <param name="e">Evenement.</param>
        private void DiversDetailEstMvterComptaMatProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, bool?> e)
        {
            CalculerVisibiliteChampObservation(DiversDetail.CurrentItem.DepotId, DiversDetail.CurrentItem.MvtComptaMatNatureId, e.CurrentValue.Value, false);
        }
        /// <summary>
        /// Traitement sur le changement de la nature de mvt sur la ligne en cours.
        /// </summary>
        /// <param name="sender">Expéditeur de l'evenement.</param>
        /// <param name="e">Evenement.</param>
        private void MvtComptaMatNatureIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, string> e)
        {
            CalculerVisibiliteChampObservation(DiversDetail.CurrentItem.DepotId, e.CurrentValue, DiversDetail.CurrentItem.EstMvterComptaMat.Value, false);

            if (string.Equals(e.CurrentValue, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtRecu), StringComparison.OrdinalIgnoreCase))
            {
                // SPR4Defect2 : En récolte, le recoltant reçoit de sa campagne
                EstMvterComptaMat = true;
                TypeTitreMvtsId = EnumHelper.GetDataValue(TypeTitreMouvement.TRM);
            }
        }

        /// <summary>
        /// Traitement sur le changement du dépôt sur la ligne en cours.
        /// </summary>
        /// <param name="sender">Expéditeur de l'evenement.</param>
        /// <param name="e">Evenement.</param>
        private void DepotIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DiversDetail, DiversDetailView, Guid> e)
        {
            CalculerVisibiliteChampObservation(
                e.CurrentValue,
                DiversDetail.CurrentItem.MvtComptaMatNatureId,
                DiversDetail.CurrentItem.EstMvterComptaMat.Value,
                false);
        }

        private void DiversDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DiversDetail, DiversDetailView> e)
        {
            //Initialisation du StockDetail en fonction de l'entête
            e.NewEntity.DepotId = this.DepotId;
            e.NewEntity.SocieteId = this.SocieteId;
            e.NewEntity.EstPaiementDroit = string.Equals(TypeTitreMvtsId, EnumHelper.GetDataValue(TypeTitreMouvement.DSA), StringComparison.Ordinal) ? true : false;
            //Logique de l'estMvterComptaMat
            //On le propose de base et l'utilisateur le supprime si besoin
            e.NewEntity.EstMvterComptaMat = EstMvterComptaMat.Value;

            // Alimentation de l'emplacement par défaut

            BusinessResult br;
            List<Emplacement> emplacements = ServiceProviderHelper<IEmplacementService>.Instance.ChargerLstEmplacementsParDepot(e.NewEntity.DepotId, out br);
            if (br.IsSuccess)
            {
                if (emplacements.Count == 1)
                {
                    e.NewEntity.EmplacementId = emplacements.Find((Emplacement lstEmplt) => { return lstEmplt.DepotId.IsEqual(DepotId); }).Id;
                }
                else
                {
                    e.NewEntity.EmplacementId = Guid.Empty;
                }
            }
            else
            {
                ThrowBusinessResult(br);
            }
        }

        /// <summary>
        /// Permet de forcer Mouvement Compta Mat quand on Sélectionnes les Nature de Mvt (Achat/Récolte) et un entrepôts fiscaux ayant un Statut Declarant chez Recoltant
        /// </summary>
        private void ForcerMouvementComptaMatQuandAchatEtRecoltant()
        {
            //Cas de Matière ou le message ne s'affiche jamais
            if (string.Equals(this.DiversDetail.CurrentItem.MvtComptaMatNatureId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtAchat), StringComparison.Ordinal)
                && Equals(this.DiversDetail.CurrentItem.EntrFiscUtilise.StatutDeclarant, ParametreCst.StatutDeclarantEnum.Recoltant))
            {
                this.DiversDetail.CurrentItem.EstMvterComptaMatInitial = EstMvterComptaMat.Value;
                //Etant toujours a faux, on passe a Vrai
                this.DiversDetail.CurrentItem.EstMvterComptaMat = true;
            }
        }
        #endregion

        #region Automatically generated code
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Divers, DiversView> DiversViewInstance = new EntityInstanceProperty<Divers, DiversView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid> IdProperty = new EntityValueProperty<Divers, DiversView, Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, int?> DomaineIdProperty = new EntityValueProperty<Divers, DiversView, int?>("DomaineId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid> MvtStockIdProperty = new EntityValueProperty<Divers, DiversView, Guid>("MvtStockId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid?> MvtComptaMatIdProperty = new EntityValueProperty<Divers, DiversView, Guid?>("MvtComptaMatId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, int?> NrPieceProperty = new EntityValueProperty<Divers, DiversView, int?>("NrPiece");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, DateTime?> DtProperty = new EntityValueProperty<Divers, DiversView, DateTime?>("Dt");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, DateTime?> DtSystemeProperty = new EntityValueProperty<Divers, DiversView, DateTime?>("DtSysteme");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, string> CommentaireProperty = new EntityValueProperty<Divers, DiversView, string>("Commentaire");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid> DepotIdProperty = new EntityValueProperty<Divers, DiversView, Guid>("DepotId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid> SocieteIdProperty = new EntityValueProperty<Divers, DiversView, Guid>("SocieteId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, bool?> EstMvterComptaMatProperty = new EntityValueProperty<Divers, DiversView, bool?>("EstMvterComptaMat");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, string> TypeTitreMvtsIdProperty = new EntityValueProperty<Divers, DiversView, string>("TypeTitreMvtsId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, string> NrTitreMvtProperty = new EntityValueProperty<Divers, DiversView, string>("NrTitreMvt");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, bool?> ConversionProperty = new EntityValueProperty<Divers, DiversView, bool?>("Conversion");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, Guid?> InterventionIdProperty = new EntityValueProperty<Divers, DiversView, Guid?>("InterventionId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Divers, DiversView, DiversDetail, DiversDetailView> DiversDetailProperty = new EntityListProperty<Divers, DiversView, DiversDetail, DiversDetailView>("DiversDetail");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Divers, DiversView, string> ObservationsDRMDematProperty = new EntityValueProperty<Divers, DiversView, string>("ObservationsDRMDemat");

        /// <summary>
        /// Gets the Id EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Gets the DomaineId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? DomaineId
        {
            get { return GetValue(DomaineIdProperty); }
            set { SetValue(DomaineIdProperty, value); }
        }

        /// <summary>
        /// Gets the MvtStockId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return GetValue(MvtStockIdProperty); }
            set { SetValue(MvtStockIdProperty, value); }
        }

        /// <summary>
        /// Gets the MvtComptaMatId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MvtComptaMatId
        {
            get { return GetValue(MvtComptaMatIdProperty); }
            set { SetValue(MvtComptaMatIdProperty, value); }
        }

        /// <summary>
        /// Gets the NrPiece EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return GetValue(NrPieceProperty); }
            set { SetValue(NrPieceProperty, value); }
        }

        /// <summary>
        /// Gets the Dt EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        /// <summary>
        /// Gets the DtSysteme EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return GetValue(DtSystemeProperty); }
            set { SetValue(DtSystemeProperty, value); }
        }

        /// <summary>
        /// Gets the Commentaire EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        /// <summary>
        /// Gets the DepotId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// Gets the SocieteId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Gets the EstMvterComptaMat EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstMvterComptaMat
        {
            get { return GetValue(EstMvterComptaMatProperty); }
            set { SetValue(EstMvterComptaMatProperty, value); }
        }

        /// <summary>
        /// Gets the TypeTitreMvtsId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeTitreMvtsId
        {
            get { return GetValue(TypeTitreMvtsIdProperty); }
            set { SetValue(TypeTitreMvtsIdProperty, value); }
        }

        /// <summary>
        /// Gets the NrTitreMvt EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTitreMvt
        {
            get { return GetValue(NrTitreMvtProperty); }
            set { SetValue(NrTitreMvtProperty, value); }
        }

        /// <summary>
        /// Gets the Conversion EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Conversion
        {
            get { return GetValue(ConversionProperty); }
            set { SetValue(ConversionProperty, value); }
        }

        /// <summary>
        /// Gets the InterventionId EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? InterventionId
        {
            get { return GetValue(InterventionIdProperty); }
            set { SetValue(InterventionIdProperty, value); }
        }

        /// <summary>
        /// Gets the list DiversDetail EntityViewProperty values.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<DiversDetailView> DiversDetail
        {
            get { return GetValue(DiversDetailProperty); }
        }

        /// <summary>
        /// Gets the ObservationsDRMDemat EntityViewProperty value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ObservationsDRMDemat
        {
            get { return GetValue(ObservationsDRMDematProperty); }
            set { SetValue(ObservationsDRMDematProperty, value); }
        }

        /// <summary>
        /// Static constructor of DiversView class.
        /// </summary>
        static DiversView()
        {
            // Setting EntityViewProperty informations
            ((ValuePropertyDescriptor<Divers, DiversView, string>)ObservationsDRMDematProperty).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.OBSERVATIONS_DEMATDRM_TAILLE;
        }

        /// <summary>
        /// Instanciates a new DiversView object.
        /// </summary>
        public DiversView()
        {
            // Setting Events for EntityInstance
            DiversViewInstance.SetDefaultValues += DiversViewInstance_SetDefaultValues;
            DiversViewInstance.PreviewEdit += DiversViewInstance_PreviewEdit;
            DiversViewInstance.PreviewDelete += DiversViewInstance_PreviewDelete;
            DiversViewInstance.Validating += DiversViewInstance_Validating;
            // Setting Events for EntityViewProperty DiversDetailProperty
            ((ListPropertyDescriptor<Divers, DiversView, DiversDetail, DiversDetailView, ListView<DiversDetailView>>)DiversDetailProperty).PreviewDeleteItems += new EventHandler<PreviewDeleteItemsEventArgs<DiversDetailView>>(DiversDetailProperty_PreviewDeleteItems);
            ((ListPropertyDescriptor<Divers, DiversView, DiversDetail, DiversDetailView, ListView<DiversDetailView>>)DiversDetailProperty).PreviewAddItem += new EventHandler<PreviewAddItemEventArgs<DiversDetailView>>(DiversDetailProperty_PreviewAddItem);
            ((ListPropertyDescriptor<Divers, DiversView, DiversDetail, DiversDetailView, ListView<DiversDetailView>>)DiversDetailProperty).PreviewInsertItem += new EventHandler<PreviewInsertItemEventArgs<DiversDetailView>>(DiversDetailProperty_PreviewInsertItem);
            ((UpdatablePropertyDescriptor<Divers, DiversView, bool?>)EstMvterComptaMatProperty).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Divers, DiversView, bool?>>(EstMvterComptaMatProperty_Changed);
            ((ValuePropertyDescriptor<Divers, DiversView, string>)NrTitreMvtProperty).MaxLength = 21;
            ((UpdatablePropertyDescriptor<Divers, DiversView, string>)TypeTitreMvtsIdProperty).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Divers, DiversView, string>>(TypeTitreMvtsIdProperty_Changed);

            DiversViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<Divers, DiversView>>(DiversViewInstance_Initialized);

            ((UpdatablePropertyDescriptor<Divers, DiversView, Visibility>)ObservationsVisibiliteProperty).Changed += ObservationsVisibiliteProperty_Changed;

            ((UpdatablePropertyDescriptor<Produits.StockProduit, Produits.StockProduitView, Guid>)Produits.StockProduitView.IdProperty).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid>>(IdProperty_Changed);
            ((UpdatablePropertyDescriptor<Produits.StockProduit, Produits.StockProduitView, Guid>)Produits.StockProduitView.CondiIdProperty).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Produits.StockProduit, Produits.StockProduitView, Guid>>(CondiIdProperty_Changed);

            DiversDetailView.DiversDetailViewInstance.SetDefaultValues += DiversDetailViewInstance_SetDefaultValues;
            ((UpdatablePropertyDescriptor<DiversDetail, DiversDetailView, Guid>)DiversDetailView.DepotIdProperty).Changed += DepotIdProperty_Changed;
            ((UpdatablePropertyDescriptor<DiversDetail, DiversDetailView, string>)DiversDetailView.MvtComptaMatNatureIdProperty).Changed += MvtComptaMatNatureIdProperty_Changed;
            ((UpdatablePropertyDescriptor<DiversDetail, DiversDetailView, bool?>)DiversDetailView.EstMvterComptaMatProperty).Changed += DiversDetailEstMvterComptaMatProperty_Changed;
        }

        #endregion Automatically generated code

        /// <summary>
        /// Leve un evenement pour calculer le mode de paiement des droits ( sur le type de titre ) 
        /// </summary>
        /// <param name="sender">Expéditeur de l'événement.</param>
        /// <param name="e">Événement.</param>
        private void TypeTitreMvtsIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Divers, DiversView, string> e)
        {
            var isEditing = false;

            foreach (DiversDetailView detailView in DiversDetail)
            {
                isEditing = detailView.IsEditing;
                detailView.BeginEdit();

                var produitExecuteValidate = detailView.ProduitDetail.ExecuteValidate;
                var detailExecuteValidate = detailView.ExecuteValidate;
                detailView.ProduitDetail.ExecuteValidate = false;
                detailView.ExecuteValidate = false;

                try
                {
                    detailView.DeterminerPaiementDesDroits();
                    if (!isEditing)
                    {
                        detailView.EndEdit();
                    }
                }
                finally
                {
                    detailView.ProduitDetail.ExecuteValidate = produitExecuteValidate;
                    detailView.ExecuteValidate = detailExecuteValidate;
                }
            }
        }
    }
}
