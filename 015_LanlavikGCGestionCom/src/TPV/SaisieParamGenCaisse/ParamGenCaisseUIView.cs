using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.DTO.UI;
using System.Globalization;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Catalogue;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametrages;
using System.ComponentModel;
using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Compta;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    using Application = System.Windows.Application;
    using EntrepriseFacturante = Lanlavik.GC.Common.Tiers.EntrepriseFacturante;
    using ModeReglement = Lanlavik.GC.GestionCom.Reglements.ModeReglement;
    using DialogBox = Lanlavik.Windows.DialogBox;
    public class ParamGenCaisseUIView : EntityViewBase<ParamGenCaisseUI>
    {
        private List<TypeAideUtilisateurEnum> _listeAidesUtilisateurDejaAffichees = new List<TypeAideUtilisateurEnum>();

        public ParamGenCaisseUIView()
        {

            ParamGenCaisseUIViewInstance.Validating += ParamGenCaisseUIViewInstance_Validating;
            ParamGenCaisseUIViewInstance.Initialized += ParamGenCaisseUIViewInstance_Initialized;

            #region Règles de Gestion
            //Règle de gestion : Evènements en rapports aux Mvt d'espèces
            ParamGenCaisseView.EstCodeBarreInfoMultUtiliseProperty.Changing += EstCodeBarreInfoMultUtiliseProperty_Changing;

            NomPortComProperty.IsNullable = false;

            ListeCategorieMvtEspeceDepenseProperty.DeleteItems += ListeCategorieMvtEspeceDepenseProperty_DeleteItems;
            ListeCategorieMvtEspeceApportProperty.DeleteItems += ListeCategorieMvtEspeceApportProperty_DeleteItems;
            ListeCategorieMvtEspeceSortieProperty.DeleteItems += ListeCategorieMvtEspeceSortieProperty_DeleteItems;
            ListeCategorieMvtEspeceApportProperty.PreviewDeleteItems += ListeCategorieMvtEspeceApportProperty_PreviewDeleteItems;
            ListeCategorieMvtEspeceDepenseProperty.PreviewDeleteItems += ListeCategorieMvtEspeceDepenseProperty_PreviewDeleteItems;
            ListeCategorieMvtEspeceSortieProperty.PreviewDeleteItems += ListeCategorieMvtEspeceSortieProperty_PreviewDeleteItems;
            OngletCategorieSelectionneProperty.Changing += OngletCategorieSelectionneProperty_Changing;
            EntrepriseFacturanteIdProperty.Changing += EntrepriseFacturanteIdProperty_Changing;
            EntrepriseFacturanteIdProperty.Changed += EntrepriseFacturanteIdProperty_Changed;
            TPVCategorieMvtEspeceView.EstParDefautProperty.Changed += EstParDefautProperty_Changed;
            TPVCategorieMvtEspeceView.LibelleProperty.Changing += LibelleProperty_Changing;
            TPVCategorieMvtEspeceView.TPVCategorieMvtEspeceViewInstance.SetDefaultValues += TPVCategorieMvtEspeceViewInstance_SetDefaultValues;
            AfficherCategorieMvtEspeceInutilisableProperty.Changing += AfficherCategorieMvtEspeceInutilisableProperty_Changing;
            AfficherCategorieMvtEspeceInutilisableProperty.Changed += AfficherInutilisableProperty_Changed;

            #endregion

            #region règle de gestion concernant les évènements sur le LienBalance

            ParamLienBalanceView.UtiliseLienBalanceProperty.Changed += UtiliseLienBalanceProperty_Changed;

            #endregion

            #region Recherches des formes d'impression

            FormImpressionLookupModule.LookupEvents[ParamGenCaisseView.FormeImpressionCodeProperty].Initialize += ParamGenCaisseUIView_Initialize;
            FormImpressionLookupModule.LookupEvents[ParamGenCaisseView.FormeImpressionFactCodeProperty].Initialize += ParamGenCaisseUIView_Initialize;
            FormImpressionLookupModule.LookupEvents[ParamGenCaisseView.FormeImpressionCodeBalanceProperty].Initialize += ParamGenCaisseUIView_InitializeBalance;
            FormImpressionLookupModule.LookupEvents[ParamGenCaisseView.FormeImpressionFactCodeBalanceProperty].Initialize += ParamGenCaisseUIView_InitializeBalance;

            #endregion

        }

        #region Evènements
        private void TPVCategorieMvtEspeceViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
            {
                e.NewEntity.Id = Guid.NewGuid();
                e.NewEntity.EntrepriseFacturanteId = this.EntrepriseFacturanteId;
                e.NewEntity.TypeCategorieCaisse = OngletCategorieSelectionne;
                switch (this.OngletCategorieSelectionne)
                {
                    case TPVCst.TypeCategorieCaisseEnum.Apport:
                        e.NewEntity.Ordre = ListeCategorieMvtEspeceApport.Count;
                        break;
                    case TPVCst.TypeCategorieCaisseEnum.Depense:
                        e.NewEntity.Ordre = ListeCategorieMvtEspeceDepense.Count;
                        e.NewEntity.TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Aucun;
                        break;
                    case TPVCst.TypeCategorieCaisseEnum.Sortie:
                        e.NewEntity.Ordre = ListeCategorieMvtEspeceSortie.Count;
                        break;
                }
            }
        }

        #region Evènements pour les catégories de mouvement espèces (depense, apport, sortie)

        #region Aperçu avant de supprimer

        void ListeCategorieMvtEspeceApportProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            PreviewDeleteTPVCategorieMvtEspece(e);
        }

        void ListeCategorieMvtEspeceDepenseProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            PreviewDeleteTPVCategorieMvtEspece(e);
        }
        void ListeCategorieMvtEspeceSortieProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            PreviewDeleteTPVCategorieMvtEspece(e);
        }

        private void PreviewDeleteTPVCategorieMvtEspece(PreviewDeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            if (e.DeleteItems.Count == 1 && !e.DeleteItems[0].IsAdded && GuidHelper.IsEqual(e.DeleteItems[0].EntrepriseFacturanteId, EntrepriseFacturanteId))
            {
                BusinessResult<bool> result = ServiceProviderHelper<IMvtEspeceService>.Instance.EstCategorieTPVMouvementEspeceUtilisee(e.DeleteItems[0].Id);
                if (CheckBusinessResult(result))
                {
                    if (result.Value)
                    {
                        if (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.Erreur.ParamGenCaisse.SuppressionCategorieImpossible"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            e.DeleteItems[0].BeginEdit();
                            e.DeleteItems[0].EstInutilisable = true;
                            if (e.DeleteItems[0].Validate(CultureInfo.CurrentUICulture))
                                e.DeleteItems[0].EndEdit();
                        }

                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
        #region Avant suppression
        void ListeCategorieMvtEspeceApportProperty_DeleteItems(object sender, DeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            SupprimerTPVCategorieMvtEspece(e);
        }

        void ListeCategorieMvtEspeceDepenseProperty_DeleteItems(object sender, DeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            SupprimerTPVCategorieMvtEspece(e);
        }

        void ListeCategorieMvtEspeceSortieProperty_DeleteItems(object sender, DeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            SupprimerTPVCategorieMvtEspece(e);
        }

        private void SupprimerTPVCategorieMvtEspece(DeleteItemsEventArgs<TPVCategorieMvtEspeceView> e)
        {
            if (e.DeleteItems.Count == 1 && GuidHelper.IsEqual(e.DeleteItems[0].EntrepriseFacturanteId, EntrepriseFacturanteId))
            {
                int? ordre = e.DeleteItems[0].Ordre;
                if (ordre < e.ListView.Count + 1)
                {
                    //Met à jour l'ordre des entitées qui sont en dessous de la ligne supprimée
                    foreach (TPVCategorieMvtEspeceView tpvCategorieMvtEspece in e.ListView.Where(tpvCategorieMvtEspece => tpvCategorieMvtEspece.Ordre > e.ListView.CurrentItem.Ordre - 1))
                    {
                        tpvCategorieMvtEspece.BeginEdit();
                        tpvCategorieMvtEspece.Ordre--;
                        if (tpvCategorieMvtEspece.Validate(CultureInfo.CurrentUICulture))
                            tpvCategorieMvtEspece.EndEdit();
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Evènement sur ParamGenCaisseUIViewInstance

        void ParamGenCaisseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView> e)
        {
            AfficherClavierVisuel = Progiciel.Windows.Parameters.Default.UI.CanDisplayVirtualKeyboard;

            UtiliseAfficheur = ParamAfficheurUIRules.ChargerParamUtiliseAfficheur();
            NomPortCom = ParamAfficheurUIRules.ChargerParamPortCom();

            NomImprimanteFacture = ChoixNomImprimanteTPVUIRules.ChargerNomImprimanteFacture();
            NomImprimanteTicket = ChoixNomImprimanteTPVUIRules.ChargerNomImprimanteTicket();

            EntrepriseFacturanteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;

            OngletCategorieSelectionne = TPVCst.TypeCategorieCaisseEnum.Apport;

            AlimenterListesTPVCategoriesMvtEspeceParEntreprise(e.EntityView.Entity, AfficherCategorieMvtEspeceInutilisable);
            ListeCategorieMvtEspeceApport.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
            ListeCategorieMvtEspeceDepense.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
            ListeCategorieMvtEspeceSortie.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
        }

        void ParamGenCaisseUIView_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
        {
            e.Params.FormType = TypForm.TypForm_Doc;
        }

        void ParamGenCaisseUIView_InitializeBalance(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
        {
            e.Params.FormType = TypForm.TypFormBalance;
        }

        protected override void BeforeValidate()
        {
            base.BeforeValidate();
            RecupererListesTPVCategorieMvtEspece(this, EntrepriseFacturanteId, AfficherCategorieMvtEspeceInutilisable);
            ClearBusinessResult();
        }

        void ParamGenCaisseUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView> e)
        {
            //Vérifie si le compte est associé
            BusinessResult<IEnumerable<EntrepriseFacturante>> listeEntreprise = Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
            if (CheckBusinessResult(listeEntreprise))
            {
                foreach (ModeReglementView mr in e.EntityView.ModesReglements)
                {
                    if (mr.EstSelectionne)
                    {
                        if (e.BusinessResult.IsSuccess)
                        {
                            BusinessResult modeReglementResult;
                            List<CptBqSocie> listeCompteAssocie = Module.InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription).ModeReglementUIService.DonnerElement(mr.Code, out modeReglementResult).CptBqSocie;
                            //Regarde si result est bien un succès, si il ne l'est pas, on lève l'exception
                            ThrowBusinessResult(modeReglementResult);

                            bool isAbsent = false;

                            if (listeEntreprise.Value != null && listeCompteAssocie != null && listeEntreprise.Value.Count() == listeCompteAssocie.Count)
                            {
                                foreach (CptBqSocie cptBqSocie in listeCompteAssocie)
                                {
                                    if (string.IsNullOrEmpty(cptBqSocie.CptBq))
                                    {
                                        isAbsent = true;
                                    }
                                }
                            }
                            else
                            {
                                isAbsent = true;
                            }


                            if (isAbsent)
                            {
                                //MAJ de la result avec l'erreur:
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ModesReglementsProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.ParamGenCaisse.UnModeReglementCompteAssocie, BusinessViolationLevel.CriticalError, BusinessErrorResGestionCom.ParamGenCaisse.UnModeReglementCompteAssocie, mr.UpdatingEntity.Libelle);
                            }
                        }
                    }
                }

                if(e.EntityView.ParamGenCaisse.ArticleRapideModeAffichage == ModeAffichageArticleRapideEnum.parCaracteristique && string.IsNullOrWhiteSpace(e.EntityView.ParamGenCaisse.ArticleRapideTypeCaracBase))
                {
                    e.BusinessResult.AddError(() => e.EntityView.ParamGenCaisse.ArticleRapideTypeCaracBase, BusinessErrorKindsGestionCom.ParamGenCaisse.CaracteristiqueObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.CaracteristiqueObligatoire);
                }

                e.BusinessResult.Merge(ParamTPVUIRules.ControlerAffectionPeripheriquesConnectees(e.EntityView));
            }
        }

        #endregion

        #region Gestion du code barre info multi code article poids prix
        private void EstCodeBarreInfoMultUtiliseProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamGenCaisse, ParamGenCaisseView, bool?> e)
        {
            //Vérifie qu'on essaye de décocher la règle de gestion
            if (e.ProposedValue.HasValue && !e.ProposedValue.Value)
            {
                //Si oui on vérifie ancienne valeur
                if (e.CurrentValue.HasValue && e.CurrentValue.Value)
                {
                    //Si ancienne valeur était bien cochée on vérifie si une ligne est paramétrée dans la grille de saisie
                    if (!CodesBarresInfoMultCodeArticlePoidsPrixUI.IsNullOrEmpty())
                    {
                        //Si oui alors on  affiche un message à l'utilisateur pour qu'il comprenne la conséquence de son action
                        string message = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.ConfirmationDesactivationCodeBarresInfoMult");
                        if (MessageBoxResult.Yes == DialogBox.ShowMessage(message, MessageBoxButton.YesNo, MessageBoxResult.No))
                        {
                            //si l'utilisateur confirme alors ont efface toutes les lignes de la grille de saisie
                            CodesBarresInfoMultCodeArticlePoidsPrixUI.BeginEdit();
                            CodesBarresInfoMultCodeArticlePoidsPrixUI.Clear();
                            CodesBarresInfoMultCodeArticlePoidsPrixUI.EndEdit();
                            CodesBarresInfoMultCodeArticlePoidsPrixUI.Refresh();
                        }
                        else
                        {
                            //Sinon on annule le changement de propriété
                            e.CancelValue = true;
                            e.Handled = true;
                        }
                    }
                }
            }

        }

        #endregion

        #region Evènements pour la gestion des catégories mouvement espèce par caisse (par entreprise)

        #region EntrepriseFacturanteIdProperty

        private void EntrepriseFacturanteIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView, Guid> e)
        {
            e.CancelValue = !ValiderListeCategorieMvtEspece(e.EntityView, e.EntityView.OngletCategorieSelectionne);
        }

        #endregion

        #region AfficherInutilisable

        private void AfficherCategorieMvtEspeceInutilisableProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView, bool> e)
        {
            e.CancelValue = !ValiderListeCategorieMvtEspece(e.EntityView, e.EntityView.OngletCategorieSelectionne);
        }

        #endregion

        private void OngletCategorieSelectionneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCst.TypeCategorieCaisseEnum> e)
        {
            e.CancelValue = !ValiderListeCategorieMvtEspece(e.EntityView, e.CurrentValue);
        }

        private void LibelleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> e)
        {
            //Vérification de l'unicité
            IEnumerable<TPVCategorieMvtEspeceView> listeCategorieMvtEspeceApportView;
            if (e.EntityView.UpdatingEntity.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Apport)
            {
                listeCategorieMvtEspeceApportView = ListeCategorieMvtEspeceApport.Where(c => string.Equals(c.Libelle, e.ProposedValue, StringComparison.CurrentCultureIgnoreCase));
            } 
            else if (e.EntityView.UpdatingEntity.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Depense)
            {
                listeCategorieMvtEspeceApportView = ListeCategorieMvtEspeceDepense.Where(c => string.Equals(c.Libelle, e.ProposedValue, StringComparison.CurrentCultureIgnoreCase));
            } 
            else
            {
                listeCategorieMvtEspeceApportView = ListeCategorieMvtEspeceSortie.Where(c => string.Equals(c.Libelle, e.ProposedValue, StringComparison.CurrentCultureIgnoreCase));
            }

            if (listeCategorieMvtEspeceApportView.Any())
            {
                if (!listeCategorieMvtEspeceApportView.First().EstInutilisable.Value)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResGestionCom.ParamGenCaisse.LibelleExisteDeja);
                }
                else
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResGestionCom.ParamGenCaisse.LibelleExisteDejaInutilisable);
                }
            }
            else
            {
                if (!AfficherCategorieMvtEspeceInutilisable)
                {
                    listeCategorieMvtEspeceApportView = ParamGenCaisse.ListeCategorieMvtEspece.Where(delegate(TPVCategorieMvtEspeceView c)
                                                          {
                                                              if (c.TypeCategorieCaisse ==
                                                                  e.EntityView.UpdatingEntity.TypeCategorieCaisse &&
                                                                  Object.Equals(c.EntrepriseFacturanteId,
                                                                                EntrepriseFacturanteId))
                                                              {
                                                                  if (c.EstInutilisable.HasValue)
                                                                  {
                                                                      return string.Equals(c.Libelle, e.ProposedValue,
                                                                               StringComparison.CurrentCultureIgnoreCase);
                                                                  }

                                                              }
                                                              return false;
                                                          });
                    if (listeCategorieMvtEspeceApportView.Any())
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja,BusinessErrorResGestionCom.ParamGenCaisse.LibelleExisteDejaInutilisable);
                    }
                }
            }
        }

        private void EntrepriseFacturanteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView, Guid> e)
        {
            RecupererListesTPVCategorieMvtEspece(e.EntityView, e.OldValue, AfficherCategorieMvtEspeceInutilisable);
            AlimenterListesTPVCategoriesMvtEspeceParEntreprise(e.EntityView.Entity, AfficherCategorieMvtEspeceInutilisable);
            e.EntityView.ListeCategorieMvtEspeceApport.Refresh();
            e.EntityView.ListeCategorieMvtEspeceDepense.Refresh();
            e.EntityView.ListeCategorieMvtEspeceSortie.Refresh();
        }

        private void EstParDefautProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, bool?> e)
        {
            if (e.CurrentValue.Value)
            {
                ListView<TPVCategorieMvtEspeceView> listeCategorieMvtEspece;
                if (e.EntityView.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Depense)
                {
                    listeCategorieMvtEspece = ListeCategorieMvtEspeceDepense;
                }
                else if (e.EntityView.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Apport)
                {
                    listeCategorieMvtEspece = ListeCategorieMvtEspeceApport;
                }
                else
                {
                    listeCategorieMvtEspece = ListeCategorieMvtEspeceSortie;
                }

                foreach (TPVCategorieMvtEspeceView c in listeCategorieMvtEspece)
                {
                    if (c.EstParDefaut.HasValue)
                    {
                        if (c.EstParDefaut.Value && !GuidHelper.IsEqual(c.Id, e.EntityView.Id))
                        {
                            c.BeginEdit();
                            c.EstParDefaut = false;
                            if (!c.Validate(CultureInfo.CurrentUICulture))
                            {
                                return;
                            }

                            c.EndEdit();
                            break;
                        }
                    }
                }
            }
        }

        void AfficherInutilisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView, bool> e)
        {
            Wait.ShowWaitStatus();
            RecupererListesTPVCategorieMvtEspece(e.EntityView, EntrepriseFacturanteId, e.OldValue);
            AlimenterListesTPVCategoriesMvtEspeceParEntreprise(e.EntityView.Entity, e.CurrentValue);

            if (!e.CurrentValue || ListeCategorieMvtEspeceApport.Any(c => c.EstInutilisable == true))
            {
                ListeCategorieMvtEspeceApport.Refresh();
            }
            if (!e.CurrentValue || ListeCategorieMvtEspeceSortie.Any(c => c.EstInutilisable == true))
            {
                ListeCategorieMvtEspeceSortie.Refresh();
            }
            if (!e.CurrentValue || ListeCategorieMvtEspeceDepense.Any(c => c.EstInutilisable == true))
            {
                ListeCategorieMvtEspeceDepense.Refresh();
            }
        }
        
        #endregion

        #endregion

        #region Evènements pour le lien balance

        /// <summary>
        /// Active l'afficheur lorsque le paramètre utilise lien balance est coché
        /// </summary>
        void UtiliseLienBalanceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamLienBalance, ParamLienBalanceView, bool?> e)
        {
            if (e.CurrentValue.Value)
            {
                if (!UtiliseAfficheur)
                {
                    UtiliseAfficheur = true;
                }
            }
        }
        #endregion

        #region Propriétés

        public bool? AfficherClavierVisuel
        {
            get { return GetValue(AfficherClavierVisuelProperty); }
            set { SetValue(AfficherClavierVisuelProperty, value); }
        }



        public bool UtiliseAfficheur
        {
            get { return GetValue(UtiliseAfficheurProperty); }
            set { SetValue(UtiliseAfficheurProperty, value); }
        }

        public string NomPortCom
        {
            get { return GetValue(NomPortComProperty); }
            set { SetValue(NomPortComProperty, value); }
        }

        public string NomImprimanteFacture
        {
            get { return GetValue(NomImprimanteFactureProperty); }
            set { SetValue(NomImprimanteFactureProperty, value); }
        }

        public string NomImprimanteTicket
        {
            get { return GetValue(NomImprimanteTicketProperty); }
            set { SetValue(NomImprimanteTicketProperty, value); }
        }

        public Guid EntrepriseFacturanteId
        {
            get { return GetValue(EntrepriseFacturanteIdProperty); }
            set { SetValue(EntrepriseFacturanteIdProperty, value); }
        }

        public TPVCst.TypeCategorieCaisseEnum OngletCategorieSelectionne
        {
            get { return GetValue(OngletCategorieSelectionneProperty); }
            set { SetValue(OngletCategorieSelectionneProperty, value); }
        }

        [DependOn("ParamGenCaisse.SiteId")]
        public string LibelleSite
        {
            get
            {
                BusinessResult<Site> result = this.Module.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(ParamGenCaisse.SiteId);
                if (CheckBusinessResult(result) && result.Value != null)
                {
                    return result.Value.Nom;
                }
                return string.Empty;
            }
        }

        public Visibility EntrepriseVisibilite
        {
            get { return BoolToVisibility(InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes); }
        }

        public bool AfficherCategorieMvtEspeceInutilisable
        {
            get { return GetValue(AfficherCategorieMvtEspeceInutilisableProperty); }
            set { SetValue(AfficherCategorieMvtEspeceInutilisableProperty, value); }
        }

        public List<TypeAideUtilisateurEnum> ListeAidesUtilisateurDejaAffichees
        {
            get { return _listeAidesUtilisateurDejaAffichees; }
        }

        #region Afficher entreprise concernée quand sélection d'une catégorie de mvt d'espèce déjà prise par une entreprise
        private static void AlimenterListeTPVCategoriesMvtEspece(List<TPVCategorieMvtEspece> listeCategorieMvtEspece, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse, IEnumerable<TPVCategorieMvtEspece> listeCategorieMvtEspeceSocieteCourante, bool afficherInutilisable)
        {
            listeCategorieMvtEspece.Clear();
            if (afficherInutilisable)
                listeCategorieMvtEspece.AddRange(CloneableManager.DeepCopy(listeCategorieMvtEspeceSocieteCourante.Where(c => (c.TypeCategorieCaisse == typeCategorieCaisse)).ToList()));
            else
                listeCategorieMvtEspece.AddRange(CloneableManager.DeepCopy(listeCategorieMvtEspeceSocieteCourante.Where(c => (c.TypeCategorieCaisse == typeCategorieCaisse) && (!c.EstInutilisable)).ToList()));
        }

        internal static bool ValiderListeCategorieMvtEspece(ParamGenCaisseUIView paramGenCaisseUIView, TPVCst.TypeCategorieCaisseEnum ongletSelectionne)
        {
            bool valide = true;
            if (ongletSelectionne == TPVCst.TypeCategorieCaisseEnum.Apport)
            {
                if ((paramGenCaisseUIView.ListeCategorieMvtEspeceApport.CurrentItem != null))
                {
                    if (!paramGenCaisseUIView.ListeCategorieMvtEspeceApport.CurrentItem.IsValidated)
                    {
                        valide = paramGenCaisseUIView.ListeCategorieMvtEspeceApport.CurrentItem.Validate(CultureInfo.CurrentCulture);
                    }
                }
            }
            else if (ongletSelectionne == TPVCst.TypeCategorieCaisseEnum.Depense)
            {
                if ((paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.CurrentItem != null))
                {
                    if (!paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.CurrentItem.IsValidated)
                    {
                        valide = paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.CurrentItem.Validate(CultureInfo.CurrentCulture);
                    }
                }
            }
            else if (ongletSelectionne == TPVCst.TypeCategorieCaisseEnum.Sortie)
            {
                if ((paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.CurrentItem != null))
                {
                    if (!paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.CurrentItem.IsValidated)
                    {
                        valide = paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.CurrentItem.Validate(CultureInfo.CurrentCulture);
                    }
                }
            }
            return valide;
        }
        #endregion

        #region Fonctions générant la liste des catégories mvt espèce pour chaque caisse

        public void AlimenterListesTPVCategoriesMvtEspeceParEntreprise(ParamGenCaisseUI paramGenCaisseUI, bool inutilisable)
        {
            List<TPVCategorieMvtEspece> listeCategorieMvtEspeceSocieteCourante = paramGenCaisseUI.ParamGenCaisse.ListeCategorieMvtEspece.Where(c => GuidHelper.IsEqual(c.EntrepriseFacturanteId, EntrepriseFacturanteId)).ToList();
            AlimenterListeTPVCategoriesMvtEspece(paramGenCaisseUI.ListeCategorieMvtEspeceApport, TPVCst.TypeCategorieCaisseEnum.Apport, listeCategorieMvtEspeceSocieteCourante, inutilisable);
            AlimenterListeTPVCategoriesMvtEspece(paramGenCaisseUI.ListeCategorieMvtEspeceDepense, TPVCst.TypeCategorieCaisseEnum.Depense, listeCategorieMvtEspeceSocieteCourante, inutilisable);
            AlimenterListeTPVCategoriesMvtEspece(paramGenCaisseUI.ListeCategorieMvtEspeceSortie, TPVCst.TypeCategorieCaisseEnum.Sortie, listeCategorieMvtEspeceSocieteCourante, inutilisable);
        }

        #endregion

        #region Fonction retournant la liste des catégories mvt espèces pour toutes les entreprises à partir des 3 liste associée aux 3 onglets
        public static void RecupererListesTPVCategorieMvtEspece(ParamGenCaisseUIView paramGenCaisseUIView, Guid entrepriseFacturanteId, bool inutilisable)
        {
            if (paramGenCaisseUIView.ListeCategorieMvtEspeceApport.IsEditing)
            {
                if (paramGenCaisseUIView.ListeCategorieMvtEspeceApport.Validate(CultureInfo.CurrentCulture))
                {
                    paramGenCaisseUIView.ListeCategorieMvtEspeceApport.EndEdit();
                }
                else
                {
                    return;
                }
            }
            if (paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.IsEditing)
            {
                if (paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.Validate(CultureInfo.CurrentCulture))
                {
                    paramGenCaisseUIView.ListeCategorieMvtEspeceDepense.EndEdit();
                }
                else
                {
                    return;
                }
            }
            if (paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.IsEditing)
            {
                if (paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.Validate(CultureInfo.CurrentCulture))
                {
                    paramGenCaisseUIView.ListeCategorieMvtEspeceSortie.EndEdit();
                }
                else
                {
                    return;
                }
            }

            if (inutilisable)
            {
                paramGenCaisseUIView.Entity.ParamGenCaisse.ListeCategorieMvtEspece.RemoveAll(c => GuidHelper.IsEqual(c.EntrepriseFacturanteId, entrepriseFacturanteId));
            }
            else
            {
                paramGenCaisseUIView.Entity.ParamGenCaisse.ListeCategorieMvtEspece.RemoveAll(c => (GuidHelper.IsEqual(c.EntrepriseFacturanteId, entrepriseFacturanteId) && !c.EstInutilisable));
            }
            paramGenCaisseUIView.Entity.ParamGenCaisse.ListeCategorieMvtEspece.AddRange(paramGenCaisseUIView.Entity.ListeCategorieMvtEspeceApport);
            paramGenCaisseUIView.Entity.ParamGenCaisse.ListeCategorieMvtEspece.AddRange(paramGenCaisseUIView.Entity.ListeCategorieMvtEspeceDepense);
            paramGenCaisseUIView.Entity.ParamGenCaisse.ListeCategorieMvtEspece.AddRange(paramGenCaisseUIView.Entity.ListeCategorieMvtEspeceSortie);
        }
        #endregion

        #region Fonction permettant de dupliquer une ligne de tpvCategorieMvtEspece pour chaque entreprise
        public void DupliquerTPVCategorieMvtEspece(TPVCategorieMvtEspeceView tpcCategorieMvtEspeceView)
        {
            var result = new BusinessResult();
            if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes && !tpcCategorieMvtEspeceView.IsAdded && tpcCategorieMvtEspeceView.IsAdding)
            {
                if (MessageBoxResult.Yes == DialogBox.ShowMessage("GestionCom.TPV.SaisieParamGenCaisseForm.SouhaitezVousDupliquerLigneEnsembleEntreprise", MessageBoxButton.YesNo))
                {
                    BusinessResult<IEnumerable<EntrepriseFacturante>> rechercheListeEntreprises = this.Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListeVisible();
                    result.Merge(rechercheListeEntreprises);

                    if (result.IsSuccess)
                    {
                        foreach (EntrepriseFacturante entreprise in rechercheListeEntreprises.Value)
                        {
                            result.Merge(DupliquerTPVCategorieMvtEspecePourEntreprise(tpcCategorieMvtEspeceView, entreprise));
                        }
                    }
                }
                CheckBusinessResult(result);
            }
        }
        #endregion

        #region Fonction permettant de dupliquer la categorie vers l'ensemble des entreprises
        public BusinessResult DupliquerTPVCategorieMvtEspecePourEntreprise(TPVCategorieMvtEspeceView tpcCategorieMvtEspeceView, EntrepriseFacturante entreprise)
        {
            var result = new BusinessResult();

            if (!GuidHelper.IsEqual(entreprise.Id, tpcCategorieMvtEspeceView.EntrepriseFacturanteId))
            {
                bool isOk = false;

                var tpvCategorieDuppliquer = CloneableManager.DeepCopy(tpcCategorieMvtEspeceView.UpdatingEntity);
                tpvCategorieDuppliquer.EntrepriseFacturanteId = entreprise.Id;
                tpvCategorieDuppliquer.Id = Guid.NewGuid();

                BusinessResult<bool> existeLibelle = ExisteLibelleListeCategorieMvtEspece(tpvCategorieDuppliquer, entreprise.Dossier.Code);
                result.Merge(existeLibelle);
                if (result.IsSuccess && !existeLibelle.Value)
                {
                    BusinessResult<ExoComptaSocie> exoComptable = this.Module.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(entreprise.Dossier.Code, InfosDossierUIContext.DefaultContext.DateTravail);
                    result.Merge(exoComptable);

                    if (result.IsSuccess && exoComptable.Value != null)
                    {
                        BusinessResult<bool> existeCompte = ExisteComptePourEntreprise(tpvCategorieDuppliquer.Compte, exoComptable.Value, entreprise);
                        result.Merge(existeCompte);
                        if (result.IsSuccess && existeCompte.Value)
                        {
                            if (tpvCategorieDuppliquer.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Depense && !string.IsNullOrWhiteSpace(tpvCategorieDuppliquer.CodeTva))
                            {
                                BusinessResult<bool> existeTVA = ExisteTVAPourEntreprise(tpvCategorieDuppliquer, exoComptable.Value, entreprise);
                                result.Merge(existeTVA);
                                if (existeTVA.Value)
                                    isOk = true;
                            }
                            else
                            {
                                isOk = true;
                            }
                        }

                        if (isOk)
                        {
                            var listeCatMvtEspece = ParamGenCaisse.ListeCategorieMvtEspece.Where(c => (c.TypeCategorieCaisse == tpvCategorieDuppliquer.TypeCategorieCaisse) && GuidHelper.IsEqual(c.EntrepriseFacturanteId, tpvCategorieDuppliquer.EntrepriseFacturanteId));
                            tpvCategorieDuppliquer.Ordre = listeCatMvtEspece.Count() + 1;
                            if (tpvCategorieDuppliquer.EstParDefaut)
                            {
                                if (listeCatMvtEspece.FirstOrDefault(c => c.EstParDefaut == true) != null)
                                {
                                    tpvCategorieDuppliquer.EstParDefaut = false;
                                }
                            }
                            this.Entity.ParamGenCaisse.ListeCategorieMvtEspece.Add(tpvCategorieDuppliquer);
                        }
                    }
                }
            }
            return result;
        }

        private BusinessResult<bool> ExisteTVAPourEntreprise(TPVCategorieMvtEspece tpvCategorieMvtExpece, ExoComptaSocie exercice, EntrepriseFacturante entreprise)
        {
            var businessResult = new BusinessResult<bool> { Value = false };
            var criteresTva = new CriteresListeTva { Societe = entreprise, Exercice = exercice, TypeTva = TypeTVA.TTVAEncaissement };
            BusinessResult<bool> existeTva = this.Module.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).ExisteTVA(tpvCategorieMvtExpece.CodeTva, criteresTva);
            businessResult.Merge(existeTva);
            if (businessResult.IsSuccess)
            {
                if (existeTva.Value)
                {
                    BusinessResult<bool> existeTauxTVA = this.Module.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).ExisteTauxTVADuCodeTva(tpvCategorieMvtExpece.CodeTva, tpvCategorieMvtExpece.TauxTva.Value, criteresTva);
                    businessResult.Merge(existeTauxTVA);
                    if (businessResult.IsSuccess)
                    {
                        if (existeTauxTVA.Value)
                        {
                            businessResult.Value = true;
                        } 
                        else
                        {
                            DialogBox.Warning("GestionCom.TPV.SaisieParamGenCaisseForm.TauxTVANExistePasPourEntreprise", tpvCategorieMvtExpece.TauxTva.Value.ToString(".00", CultureInfo.CurrentCulture), tpvCategorieMvtExpece.CodeTva, entreprise.Dossier.Code);
                        }
                    }
                }
                else
                {
                    DialogBox.Warning("GestionCom.TPV.SaisieParamGenCaisseForm.CodeTVANExistePasPourEntreprise", tpvCategorieMvtExpece.CodeTva, entreprise.Dossier.Code);
                }
            }
            return businessResult;
        }

        private BusinessResult<bool> ExisteComptePourEntreprise(string compte, ExoComptaSocie exercice, EntrepriseFacturante entreprise)
        {
            var businessResult = new BusinessResult<bool> { Value = false };

            var criteresListeComptes = new CriteresListeComptes { Societe = entreprise, Exercice = exercice };
            BusinessResult<bool> existeCompte = this.Module.InstanceFor<ComptesBusinessDataProvider>(ComptesBusinessDataProvider.DefaultDescription).ExisteCompte(compte, criteresListeComptes);
            businessResult.Merge(existeCompte);

            if (businessResult.IsSuccess)
            {
                businessResult.Value = existeCompte.Value;
                if (!businessResult.Value)
                {
                    DialogBox.Warning("GestionCom.TPV.SaisieParamGenCaisseForm.CompteNExistePasPourEntreprise", compte, entreprise.Dossier.Code);
                }
            }

            return businessResult;
        }

        private BusinessResult<bool> ExisteLibelleListeCategorieMvtEspece(TPVCategorieMvtEspece tpvCategorieMvtExpece, string codeEntreprise)
        {
            var businessResult = new BusinessResult<bool> {Value = false};
            //Vérification de l'unicité
            if(this.ParamGenCaisse.ListeCategorieMvtEspece.Where(c => c.Libelle.Equals(tpvCategorieMvtExpece.Libelle, StringComparison.CurrentCultureIgnoreCase) && (c.TypeCategorieCaisse == tpvCategorieMvtExpece.TypeCategorieCaisse) && GuidHelper.IsEqual(c.EntrepriseFacturanteId, tpvCategorieMvtExpece.EntrepriseFacturanteId)).Any())
            {
                businessResult.Value = true;
                DialogBox.Warning("GestionCom.TPV.SaisieParamGenCaisseForm.LibelleExisteDejaPourEntreprise", codeEntreprise);
            }
            return businessResult;
        }
        #endregion

        #endregion

        #region Propriétés de l'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommentaireLibelle
        {
            get { return GetValue(CommentaireLibelleProperty); }
            set { SetValue(CommentaireLibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<FiltreCatalogueView> ListeFiltreCatalogue
        {
            get { return GetValue(ListeFiltreCatalogueProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeForm
        {
            get { return GetValue(TypeFormProperty); }
            set { SetValue(TypeFormProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamLienBalanceView LienBalanceParametres
        {
            get { return GetValue(LienBalanceParametresProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CodeBarreInfoMultCodeArticlePoidsPrixUIView> CodesBarresInfoMultCodeArticlePoidsPrixUI
        {
            get { return GetValue(CodesBarresInfoMultCodeArticlePoidsPrixUIProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamGenCaisseView ParamGenCaisse
        {
            get { return GetValue(ParamGenCaisseProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceApport
        {
            get { return GetValue(ListeCategorieMvtEspeceApportProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceDepense
        {
            get { return GetValue(ListeCategorieMvtEspeceDepenseProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ModeReglementView> ModesReglements
        {
            get { return GetValue(ModesReglementsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceSortie
        {
            get { return GetValue(ListeCategorieMvtEspeceSortieProperty); }
        }

        #endregion

        #region Descripteurs de propriétés

        public static readonly ViewValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, bool?> AfficherClavierVisuelProperty = new ViewValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, bool?>("AfficherClavierVisuel", ViewPropertyOptions.AffectsIsChanged);
        public static readonly ViewValueProperty<ParamGenCaisseUIView, bool> UtiliseAfficheurProperty = new ViewValueProperty<ParamGenCaisseUIView, bool>("UtiliseAfficheur", ViewPropertyOptions.AffectsIsChanged);
        public static readonly ViewValueProperty<ParamGenCaisseUIView, string> NomPortComProperty = new ViewValueProperty<ParamGenCaisseUIView, string>("NomPortCom", ViewPropertyOptions.AffectsIsChanged);
        public static readonly ViewValueProperty<ParamGenCaisseUIView, string> NomImprimanteFactureProperty = new ViewValueProperty<ParamGenCaisseUIView, string>("NomImprimanteFacture", ViewPropertyOptions.AffectsIsChanged);
        public static readonly ViewValueProperty<ParamGenCaisseUIView, string> NomImprimanteTicketProperty = new ViewValueProperty<ParamGenCaisseUIView, string>("NomImprimanteTicket", ViewPropertyOptions.AffectsIsChanged);
        public static readonly ViewValueProperty<ParamGenCaisseUIView, Guid> EntrepriseFacturanteIdProperty = new ViewValueProperty<ParamGenCaisseUIView, Guid>("EntrepriseFacturanteId");
        public static readonly ViewValueProperty<ParamGenCaisseUIView, TPVCst.TypeCategorieCaisseEnum> OngletCategorieSelectionneProperty = new ViewValueProperty<ParamGenCaisseUIView, TPVCst.TypeCategorieCaisseEnum>("OngletCategorieSelectionne");
        public static readonly ViewValueProperty<ParamGenCaisseUIView, bool> AfficherCategorieMvtEspeceInutilisableProperty = new ViewValueProperty<ParamGenCaisseUIView, bool>("AfficherCategorieMvtEspeceInutilisable", false);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamGenCaisseUI, ParamGenCaisseUIView> ParamGenCaisseUIViewInstance = new EntityInstanceProperty<ParamGenCaisseUI, ParamGenCaisseUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, string> CommentaireLibelleProperty = new EntityValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, string>("CommentaireLibelle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, FiltreCatalogue, FiltreCatalogueView> ListeFiltreCatalogueProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, FiltreCatalogue, FiltreCatalogueView>("ListeFiltreCatalogue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, string> TypeFormProperty = new EntityValueProperty<ParamGenCaisseUI, ParamGenCaisseUIView, string>("TypeForm");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ParamLienBalance, ParamLienBalanceView> LienBalanceParametresProperty = new EntityReferenceProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ParamLienBalance, ParamLienBalanceView>("LienBalanceParametres");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView> CodesBarresInfoMultCodeArticlePoidsPrixUIProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView>("CodesBarresInfoMultCodeArticlePoidsPrixUI");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ParamGenCaisse, ParamGenCaisseView> ParamGenCaisseProperty = new EntityReferenceProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ParamGenCaisse, ParamGenCaisseView>("ParamGenCaisse");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceApportProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceApport");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceDepenseProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceDepense");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ModeReglement, ModeReglementView> ModesReglementsProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, ModeReglement, ModeReglementView>("ModesReglements");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceSortieProperty = new EntityListProperty<ParamGenCaisseUI, ParamGenCaisseUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceSortie");

        #endregion
    }
}
