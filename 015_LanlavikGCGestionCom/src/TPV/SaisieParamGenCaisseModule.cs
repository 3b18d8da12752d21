using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Licence;

using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Touch.Behavior;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.TabTailles;
using Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Rules;
using IciRules = Lanlavik.GC.GestionCom.Interop.Rules;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities.Documents;
using Lanlavik.GC.GestionCom.UIEntities.Produits;
using Lanlavik.GC.GestionCom.UIEntities.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.UIEntities.Produits.ProduitsPreferentiels;
using Lanlavik.GC.GestionCom.UIEntities.Reglements;
using Lanlavik.GC.GestionCom.UIEntities.Stock;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Tiers.Lookup;
using Lanlavik.GC.GestionCom.UIEntities.Lookup;
using Lanlavik.GC.GestionCom.UIEntities.Lookup.Factory;
using Lanlavik.GC.GestionCom.Lookup;

using Lanlavik.GC.ComptaMat.Parametre;

using Lanlavik.GC.GestionCom.TPV.Catalogue;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;

using Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.Prototype;
using Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class SaisieParamGenCaisseModule : UIItemModuleGC<ParamGenCaisseUI, ParamGenCaisseUIView, ParamGenCaisseListe, ParamGenCaisseNavigationModule>
    {
        /// <summary>
        /// L'id du site auquel appartient la Param de caisse actuellement chargée
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamGenCaisseModule, Guid> SiteIdProperty = new ViewValueProperty<SaisieParamGenCaisseModule, Guid>("SiteId");

        /// <summary>
        /// L'onglet actuellement sélectionné : utilisé pour changer automatiquement d'onglet
        /// quand on tente de quitter la fenêtre sans avoir sélectionné de catégorie caisse sur un onglet openspace
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamGenCaisseModule, TPVCst.OngletParamTPVSelectionne> OngletSelectionneProperty =
            new ViewValueProperty<SaisieParamGenCaisseModule, TPVCst.OngletParamTPVSelectionne>("OngletSelectionne", TPVCst.OngletParamTPVSelectionne.ModesReglement);

        /// <summary>
        /// Visibilité des paramètres réseaux (Visible si le param "Paramétrage TPV par site" est actif, Collapsed sinon)
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamGenCaisseModule, Visibility> TPVReseauVisibiliteProperty = new ViewValueProperty<SaisieParamGenCaisseModule, Visibility>("TPVReseauVisibilite");

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> ImportNormeEANCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("ImportNormeEANCommand", ImportNormeEANCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> TesterPortComCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("TesterPortComCommand", TesterPortComCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> EnSavoirPlusPosteCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("EnSavoirPlusPosteCommand", EnSavoirPlusPosteCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> DupliquerParametrageCommandProperty =
            new ViewCommandProperty<SaisieParamGenCaisseModule>("DupliquerParametrageCommand", DupliquerParametrageCommandProperty_Execute, DupliquerParametrageCommandProperty_CanExecute, CanExecuteTrigger.PropertyChanged);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> MonterProduitPreferentielCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("MonterProduitPreferentielCommand", MonterProduitPreferentielCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> DescendreProduitPreferentielCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("DescendreProduitPreferentielCommand", DescendreProduitPreferentielCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> MonterValeurFiltreCatalogueCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("MonterValeurFiltreCatalogueCommand", MonterValeurFiltreCatalogueCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> DescendreValeurFiltreCatalogueCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("DescendreValeurFiltreCatalogueCommand", DescendreValeurFiltreCatalogueCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> MonterModeReglementCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("MonterModeReglementCommand", MonterModeReglementCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> DescendreModeReglementCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("DescendreModeReglementCommand", DescendreModeReglementCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> AjouterListeProduitPreferentielCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("AjouterListeProduitPreferentielCommand", AjouterListeProduitPreferentielCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> MonterTPVCategorieMvtEspCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("MonterTPVCategorieMvtEspCommand", MonterTPVCategorieMvtEspCommandProperty_Execute);

        public static readonly ViewCommandProperty<SaisieParamGenCaisseModule> DescendreTPVCategorieMvtEspCommandProperty = new ViewCommandProperty<SaisieParamGenCaisseModule>("DescendreTPVCategorieMvtEspCommand", DescendreTPVCategorieMvtEspCommandProperty_Execute);

        static SaisieParamGenCaisseModule()
        {
            SiteIdProperty.Changed += SiteIdProperty_Changed;
            OngletSelectionneProperty.Changing += OngletSelectionneProperty_Changing;
            OngletSelectionneProperty.Changed += OngletSelectionneProperty_Changed;
        }

        protected InteropDataProvider InteropDataProvider
        {
            get { return InstanceFor<InteropDataProvider>(DataProviderGCBase<InteropDataProvider, InteropRequetesCache>.DefaultDescription); }
        }

        /// <summary>
        /// Id du site auquel est rattachée la Param de caisse ADC
        /// </summary>
        public Guid SiteId
        {
            get { return this.GetValue(SiteIdProperty); }
            set { this.SetValue(SiteIdProperty, value); }
        }

        /// <summary>
        /// L'onglet actuellement sélectionné dans l'écran : utilisé lors de la sauvegarde
        /// de l'écran pour aiguiller l'utilisateur vers l'onglet adéquat si celui-ci n'a pas
        /// rempli les information sur l'onglet courant et veut directement sauvegarder
        /// </summary>
        public TPVCst.OngletParamTPVSelectionne OngletSelectionne
        {
            get { return this.GetValue(OngletSelectionneProperty); }
            set { this.SetValue(OngletSelectionneProperty, value); }
        }

        /// <summary>
        /// Donne la visibilité des paramètres réseaux sur la param gen de caisse
        /// </summary>
        public Visibility TPVReseauVisibilite
        {
            get { return this.GetValue(TPVReseauVisibiliteProperty); }
            set { this.SetValue(TPVReseauVisibiliteProperty, value); }
        }

        public SaisieParamGenCaisseModule()
        {
            ParamGenCaisseView.CommentaireIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ParamGenCaisse, ParamGenCaisseView, Guid?>>(CommentaireIdProperty_Changed);
            ProduitPreferentielView.ProduitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ProduitPreferentiel, ProduitPreferentielView, Guid>>(ProduitIdProperty_Changed);
            ParamGenCaisseView.ProduitsPreferentielsProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<ProduitPreferentielView>>(ProduitsPreferentielsProperty_DeleteItems);

            ParamGenCaisseUIView.ParamGenCaisseUIViewInstance.SetDefaultValues += ParamGenCaisseUIViewInstance_SetDefaultValues;
            ModeReglementView.ModeReglementViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ModeReglement, ModeReglementView>>(ModeReglementViewInstance_Initialized);
            ParamGenCaisseUIView.ParamGenCaisseUIViewInstance.Validating += ParamGenCaisseUIViewInstance_Validating;
            CodeBarreInfoMultCodeArticlePoidsPrixUIView.CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance.SetDefaultValues += CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_SetDefaultValues;

            //Ces évenements sont déclenchés un à un
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            this.Manager.AfterSaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_AfterSaveExecuted);
            Manager.OnNavigationChanged += new NavigationListeHandler<ParamGenCaisseListe, EntityViewBase<ParamGenCaisseListe>>(Manager_OnNavigationChanged);
            Manager.PreviewCommandExecuted += new EventHandler<PreviewCommandEventArgs>(Manager_PreviewCommandExecuted);
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);

            //Modale pour les paramètres TPV réseaux : Filtre sur les sites avec paramétrage TPV actif
            SiteTPVReseauLookupModule.LookupEvents[SiteIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SiteCaisseFiltre>>(SiteCaisseLookup_Initialize);

            this.TPVReseauVisibilite = ParamTPVUIRules.ParametrageTPVParSiteActif() ? Visibility.Visible : Visibility.Collapsed;
        }

        private void CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView> e)
        {
            e.NewEntity.SiteId = this.SiteId;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            this.CheckBusinessResult(this.InitialiserCaches());
            this.ImportNormeEANVisibility = this.BoolToVisibility(this.ExisteCodeBarreInfoMultDescriptionParPaysId());

            // With at least one usable setting the first one is loaded. Otherwise the user must
            // pick a site, and a new setting is created for it.
            BusinessResult<bool> res = ServiceProviderHelper<IParamGenCaisseService>.Instance.ExisteParamGenCaisseUtilisable();
            if (CheckBusinessResult(res))
            {
                //Existence des parametres utilisables
                if (res.Value)
                {
                    // Charge le premier paramGenCaisse de la liste
                    Manager.MoveCurrentToFirst();
                }
                else
                {
                    // Mise à jour de la liste des paramètres de caisse des sites.
                    Manager.ListeNavigation.ChargerListe();

                    // ChoisirSiteAParametrer returns true only when the site has no setting list
                    // yet, so Add creates one. An existing list is added by the lookup itself.
                    if (ChoisirSiteAParametrer())
                    {
                        // Si utilisation standard, un site doit impérativement être spécifié ici.
                        // la param caisse est créée sur le site sélectionné sinon on charge la premiere param caisse de la liste de droite
                        this.Manager.Add();
                    }
                    else if (Lanlavik.GuidHelper.IsNullOrEmpty(SiteId))
                    {
                        //On force l'utilisateur à choisir un site ou un en-tete ou tous les sites pour pouvoir afficher quelque chose et l'enregistrer.
                        this.IsCriticalState = true;
                    }
                }
            }
            
        }

        static void OngletSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ParamGenCaisseUI>, SaisieParamGenCaisseModule, TPVCst.OngletParamTPVSelectionne> e)
        {
            // The help message is shown at most once per loaded setting, through
            // ListeAidesUtilisateurDejaAffichees. It is shown only if the user has not turned it
            // off, which the help service decides.
            if (e.CurrentValue == TPVCst.OngletParamTPVSelectionne.Categories)
            {
                if (!e.EntityView.CurrentItem.ListeAidesUtilisateurDejaAffichees.Any(a => a == CommonCst.TypeAideUtilisateurEnum.TPVCategorieMvtEspecePrincipale))
                {
                    BusinessResult<bool> resultAfficher = e.EntityView.InstanceFor<AideUtilisateurUIService>(AideUtilisateurUIService.DefaultDescription).EstTypeAideUtilisateurAAfficher(CommonCst.TypeAideUtilisateurEnum.TPVCategorieMvtEspecePrincipale);

                    if (e.EntityView.CheckBusinessResult(resultAfficher) && resultAfficher.Value)
                    {
                        NePlusVoirMsgUI content = new NePlusVoirMsgUI
                        {
                            Titre = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.TitreMouvementsEspeces"),
                            MessagePrincipal = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.InfoNouveauParamCategMvtEspeceOuvrirParam"),
                            MessageAvantBouton = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.AideNouveauParamCategMvtEspeceMsg"),
                            MessageBouton = ApplicationResources.Instance.GetString("Common.AideContextuelle.EnSavoirPlus"),
                            MinWidth = 575,
                            LienBouton = AideContextuelle.Default.EnSavoirPlus.TPVMouvementsEspeces
                        };

                        // Affichage du message d'aide une première fois. Au cours de la premiere session de paramGenCaisse
                        AffichageNePlusVoirMsgFormProxy.Instance.ShowDialog(content, DialogHostButton.Close);
                        // The help is recorded as shown before the "don't show again" choice is
                        // handled, so closing the dialog either way stops it reappearing in this
                        // session.
                        e.EntityView.CurrentItem.ListeAidesUtilisateurDejaAffichees.Add(CommonCst.TypeAideUtilisateurEnum.TPVCategorieMvtEspecePrincipale);

                        // Désactivation des avertissements pour les prochaines fois
                        if (content.NePlusVoirMsg)
                        {
                            // The opt-out is stored on the server. The help list cache is then
                            // invalidated so the next check reads the new setting.
                            BusinessResult res = ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(new AideUtilisateur { EstAAfficher = false, TypeAideUtilisateur = CommonCst.TypeAideUtilisateurEnum.TPVCategorieMvtEspecePrincipale });
                            if (e.EntityView.CheckBusinessResult(res))
                            {
                                e.EntityView.InstanceFor<AideUtilisateurUIService>(AideUtilisateurUIService.DefaultDescription).InvaliderListe();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appelée à chaque fois qu'une propriété de Param Gen Caisse passe en mode Erreur (IsValid de paramGenCaisseUIView à faux)
        /// </summary>        
        private void ParamGenCaisseUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView> e)
        {
            // Contrôle pour la verification de la volumétrie
            //FQ 18653
            if ((e.EntityView.ParamGenCaisse.Inutilisable != null) && (!e.EntityView.ParamGenCaisse.Inutilisable.Value))
            {
                e.BusinessResult.Merge(VerifierVolumetrie(e.EntityView.ParamGenCaisse.SiteId));
            }

            //Controles de cohérence entre les titres d'utilisation seule et les titres multi entreprises
            BusinessResult<IEnumerable<EntrepriseFacturante>> res = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
            if (this.CheckBusinessResult(res))
            {
                // Each invoicing company must keep at least one usable cash-in category and one
                // usable cash-out category. See ControleListeCategorieApportSortie.
                e.BusinessResult.Merge(ControleListeCategorieApportSortie(e.EntityView, res.Value.Select(ent => ent.Id)));
            }
        }

        /// <summary>
        /// La verifie de la volumétrie du nombre de point de caisse
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        private static BusinessResult VerifierVolumetrie(Guid siteId)
        {
            BusinessResult br = new BusinessResult();
            // The till count is checked only when the file owns the networked till module.
            // Otherwise an empty, successful result is returned.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau)
            {
                using (DossierInteropService serviceDossier = new DossierInteropService())
                {
                    // The count is asked for with this site included, so the site being set up is
                    // counted before it is saved.
                    int nbPointDeCaissesDeLaBase = serviceDossier.DonnerVolumetrieConsommePourTPVReseauAvecCeSite(siteId.ToString());

                    // The licensed cap is the volume whose code matches the networked till volume,
                    // compared without regard to case. If the licence has no such volume,
                    // volumeMax is null and no limit applies.
                    Volume volumeMax = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.TPVReseau, StringComparison.OrdinalIgnoreCase));

                    // An error is raised only when usage is strictly above the cap. For example, a
                    // cap of 5 with 5 tills in use passes, and 6 fails. The message carries the
                    // cap value.
                    if (volumeMax != null && volumeMax.Value < nbPointDeCaissesDeLaBase)
                        br.AddError(FrameworkBusinessErrorKinds.ProtectionRef.ExhaustedVolumes, BusinessErrorResGestionCom.ParamGenCaisse.NombreMaxCaisse, volumeMax.Value);
                }
            }

            return br;
        }

        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CheckBusinessResult(ServiceProviderHelper<IParamGenCaisseService>.Instance.RendreParamInutilisable(CurrentItem.ParamGenCaisse.Id, CurrentItem.ParamGenCaisse.SiteId)))
            {
                Manager.ListeNavigation.ChargerListe();
                InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).InvaliderListe();

                //On rafraîchit le catalogue TPV si son paramétrage a changé (on ne peut pas savoir).
                InstanceFor<FiltreCatalogueListeUIService>(FiltreCatalogueListeUIService.DefaultDescription).InvaliderListe();
            }
        }

        void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
        {
            if (e.CanExecute)
            {
                // Append is blocked unless pending work is saved and a site is then chosen in the
                // lookup. When the lookup has already added the element itself
                // (ChoisirSiteAParametrer returned false), the standard append must not add a
                // second one.
                if (e.Command.Equals(UIModuleManager.AppendCommand) && e.Parameter == this && !(this.EnregistrerAvantNavigation() && this.ChoisirSiteAParametrer()))
                {
                    //Si c'est le lookup modal pour le choix du site TPV qui demande l'ajout, on l'empêche, c'est la modale qui ajoute.
                    e.CanExecute = false;
                }
            }
        }

        void ModeReglementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ModeReglement, ModeReglementView> e)
        {
            // A view's Position is its index in the loaded list, which ChargerParametrage built
            // with the selected methods first, in their stored order.
            e.EntityView.Position = CurrentItem.ModesReglements.IndexOf(e.EntityView);

            //On initialise la sélection de chaque mode règlement lors d'une bascule vers un autre onglet différent du paramèrtrage.
            e.EntityView.EstSelectionne = false;
            //On vérifie si l'une des liste est renseigné.
            if (CurrentItem.ParamGenCaisse.ModesReglements.Count > 0)
            {
                // A payment method is shown as selected when its code, compared without regard to
                // case, is among the setting's stored methods. With no stored methods all start
                // unselected.
                e.EntityView.EstSelectionne = CurrentItem.ParamGenCaisse.ModesReglements.FirstOrDefault(mr => string.Equals(mr.Code, e.EntityView.Code, StringComparison.OrdinalIgnoreCase)) != null;
            }
        }

        /// <summary>
        /// Vérifie la valeur de l'onglet sélectionné, pour empêcher la sélection d'un onglet si le paramètre n'est pas renseigné.
        /// Met à jour le paramètre avec la bonne valeur sinon
        /// </summary>
        static void OngletSelectionneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ParamGenCaisseUI>, SaisieParamGenCaisseModule, TPVCst.OngletParamTPVSelectionne> e)
        {
            // Leaving the categories tab is refused while the category list of the selected type
            // fails validation. The user stays on the tab until it is consistent.
            if (e.CurrentValue == TPVCst.OngletParamTPVSelectionne.Categories)
            {
                e.CancelValue = !ParamGenCaisseUIView.ValiderListeCategorieMvtEspece(e.EntityView.CurrentItem, e.EntityView.CurrentItem.OngletCategorieSelectionne);
            }
        }

        void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            // After a save the category lists are rebuilt per company, except when unusable
            // categories are shown.
            if (!(CurrentItem.AfficherCategorieMvtEspeceInutilisable))
            {
                CurrentItem.AlimenterListesTPVCategoriesMvtEspeceParEntreprise(this.CurrentItem.Entity, CurrentItem.AfficherCategorieMvtEspeceInutilisable);
                //On rafraîchi les listes des onglets Openspace
                CurrentItem.ListeCategorieMvtEspeceApport.Refresh();
                CurrentItem.ListeCategorieMvtEspeceDepense.Refresh();
                CurrentItem.ListeCategorieMvtEspeceSortie.Refresh();
            }

            //FQ 18653
            Guid siteId = SiteId;
            // The navigation is reloaded and put back on the saved site, because reloading loses
            // the current position.
            Manager.ListeNavigation.ChargerListe();
            var newItem = Manager.ListeNavigation.CurrentItems.Where(x => x.Entity.SiteId == siteId).FirstOrDefault();
            if (newItem != null)
            {
                Manager.ListeNavigation.CurrentItems.MoveCurrentTo(newItem);
            }
        }

        void ParamGenCaisseUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamGenCaisseUI, ParamGenCaisseUIView> e)
        {
            this.InitialiserNouveauParametrage(e.NewEntity);
            //On considère que les valeurs par défaut sont acceptables
            e.IsRecordable = true;
        }

        /// <summary>
        /// Evénement de PreferentielUIView permettant de reclasser les produits préférentiels suivants afin que la liste soit claire
        /// après suppression d'un produit préférentiel à une position donnée
        /// </summary>
        void ProduitsPreferentielsProperty_DeleteItems(object sender, DeleteItemsEventArgs<ProduitPreferentielView> e)
        {
            // Only the first deleted row is looked at, and an empty row (no product) triggers no
            // renumbering.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.DeleteItems[0].ProduitId))
            {
                //Récupération de la position de l'élément à supprimer afin
                //de reclasser les élément de liste suivants au dessus d'une position
                int? newPosition = e.DeleteItems[0].Position;

                if (newPosition < CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count())
                {
                    // Every row whose position is at or after the current row's position moves up
                    // one place to close the gap. For example, after deleting the row at 2 in
                    // 0..4, the rows at 2, 3 and 4 become 1, 2 and 3.
                    var produitsPreferentielsAReclasser = CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Where(item => item.Position > CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Position - 1);

                    foreach (var produitPreferentiel in produitsPreferentielsAReclasser)
                    {
                        produitPreferentiel.BeginEdit();

                        newPosition = produitPreferentiel.Position;

                        produitPreferentiel.Position = newPosition - 1;

                        produitPreferentiel.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Evénement de PreferentielUIView permettant de modifier l'ordre d'affectation si l'ordre par défaut est 0
        /// </summary>
        void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProduitPreferentiel, ProduitPreferentielView, Guid> e)
        {
            //Un ordre à 0 n'est pas permit, d'où l'affectation d'un nouvel ordre dans ce cas.
            if (e.EntityView.Position == 0 && e.EntityView.IsAdding)
            {
                // A new row must not keep position 0. It is given Count - 1 because the row being
                // added is already in the list. For example, 2 existing rows plus the new one give
                // Count 3, so the new row gets position 2.
                e.EntityView.Position = CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count - 1;
            }
        }        

        void CommentaireIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamGenCaisse, ParamGenCaisseView, Guid?> e)
        {
            //Mise à jour du libellé du commentaire affiché dans l'UI
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult br;
                CurrentItem.CommentaireLibelle = ExceptionHelper.CheckNullRef(InteropDataProvider.ArticleUIService.DonnerElement(e.CurrentValue.Value, out br), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Article, CultureInfo.CurrentUICulture)).LibLong;

                CheckBusinessResult(br);
            }
            else
            {
                CurrentItem.CommentaireLibelle = string.Empty;
            }
        }

        static void SiteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ParamGenCaisseUI>, SaisieParamGenCaisseModule, Guid> e)
        {
            //FQ 106312
            EntityViewBase<ParamGenCaisseListe> newItem = e.EntityView.Manager.ListeNavigation.CurrentItems.Where(x => x.Entity.SiteId == e.CurrentValue).FirstOrDefault();
            if (newItem != null)
            {
                e.EntityView.Manager.ListeNavigation.CurrentItems.MoveCurrentTo(newItem);
            }
        }

        /// <summary>
        /// Lors de la navigation dans la liste, le paramètre de caisse correspondant est chargé par un service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<ParamGenCaisseListe, EntityViewBase<ParamGenCaisseListe>> e)
        {
            // One setting per site is assumed: it is loaded by site id, not by list entry id.
            BusinessResult<ParamGenCaisse> res = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerParamGenCaisseParSite(e.Entity.SiteId);
            CheckBusinessResult(res);
            // SiteId is set even when the load fails or returns null, so the commands and the
            // visibilities that depend on it follow the selected site.
            this.SiteId = e.Entity.SiteId;

            if (res.Value != null)
            {
                // le système actuel n'est pas compatible avec plusieurs param de caisse par site
                this.ChargerParametrage(res.Value);

                //Si on charge un site inutilisable, on rend le paramèrtrage modifiable.
                //Le fait de rendre la Param gen caisse modifiable, déclanche l'appel à l'event "Valeur modifié" permettant d'activer le bouton "Enregistrer" sans passer par le rafraichissement des propriétés sur le control "TPVSelectionEmplacement"
                if (CurrentItem.ParamGenCaisse.Entity.Inutilisable)
                {
                    CurrentItem.BeginEdit();
                    CurrentItem.ParamGenCaisse.BeginEdit();
                    CurrentItem.ParamGenCaisse.Inutilisable = false;
                }
            }

            //NCP-FQ-GPH01 Initialisation à  des  "SortDescription"
            CurrentItem.ModesReglements.SortDescriptions.Add(new SortDescription() { Direction = System.ComponentModel.ListSortDirection.Ascending, PropertyName = "Position" });
            CurrentItem.ParamGenCaisse.ProduitsPreferentiels.SortDescriptions.Add(new SortDescription() { Direction = System.ComponentModel.ListSortDirection.Ascending, PropertyName = "Position" });
            // Only the current catalogue filter gets the Ordre sort on its values. This needs
            // ListeFiltreCatalogue to have a current item.
            CurrentItem.ListeFiltreCatalogue.CurrentItem.ListeValeursPossibles.SortDescriptions.Add(new SortDescription() { Direction = System.ComponentModel.ListSortDirection.Ascending, PropertyName = "Ordre" });

            //Par défaut le type de forme est Tickets de caisse pour les paramétrages classiques.
            CurrentItem.SetValueWithoutEdit(ParamGenCaisseUIView.TypeFormProperty, ParamGenCaisseRules.DonnerTypeForm(CurrentItem.LienBalanceParametres.UtiliseLienBalance.Value));
        }

        void LookupSiteModale_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseFiltre> e)
        {
            e.Params.EstSiteAvecParamTPVActif = false;
        }

        void SiteCaisseLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseFiltre> e)
        {
            e.Params.EstSiteAvecParamTPVActif = true;
        }

        /// <summary>
        /// Ouvre le lookup de choix du site lors de la première ouverture de l'écran des param caisse
        /// </summary>
        public bool ChoisirSiteAParametrer()
        {
            bool retour = false;

            // Single selection: only the first selected key is used.
            LookupHelper lkp = new LookupHelper()
            {
                KindId = "GC.GestionCom.SiteTPVReseauAConfigurerModale",
                IsMultiSelection = false,
            };
            // This handler sets EstSiteAvecParamTPVActif to false, so the modal offers sites
            // without an active till setting. The navigation lookup (SiteCaisseLookup_Initialize)
            // filters the other way.
            SiteTPVReseauLookupModule.LookupEvents[lkp].Initialize += LookupSiteModale_Initialize;
            if (lkp.ShowDialog() == DialogResult.OK)
            {
                Guid siteId = (lkp.SelectedKeys as IList<Guid>).FirstOrDefault();
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(siteId))
                {
                    //Vérification du volumétrique avant la création d'une prise en compte de Param Gen Caisse
                    BusinessResult br = VerifierVolumetrie(siteId);
                    if (CheckBusinessResult(br))
                    {
                        //Création de tous les paramètres caisse non existants par defaut
                        BusinessResult<ParamGenCaisseListe> res = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerParamGenCaisseListe(siteId);
                        if (CheckBusinessResult(res))
                        {
                            if (res.Value != null)
                            {
                                // An existing list is added to the navigation here, and false is
                                // returned so the caller does not Add again.
                                Manager.AjouterElement(res.Value, true);
                            }
                            else
                            {
                                retour = true;
                            }

                            //FQ NCP-11353 : PERF10 - FQ-GPH07
                            this.SiteId = siteId;
                        }
                    }
                }
            }

            return retour;
        }

        /// <summary>
        /// Complète un objet ParamGenCaisseUI dans les cas où ADC n'est plus both side. Utilisation de ExtendedFramework pour rendre ADC both side
        /// </summary>
        /// <param name="paramGenCaisseUI">Un objet ParamGenCaisseUI</param>
        private void InitialiserNouveauParametrage(ParamGenCaisseUI paramGenCaisseUI)
        {
            // A new setting gets a fresh id tied to the current site. SiteId must therefore be set
            // before Add.
            paramGenCaisseUI.ParamGenCaisse = new ParamGenCaisse
            {
                Id = Guid.NewGuid(),
                SiteId = this.SiteId
            };

            // Defaults differ by country: the Spanish application posts all invoices and caps the
            // amount at 3000. Elsewhere posting is online numbering.
            if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
            {
                paramGenCaisseUI.ParamGenCaisse.ModeComptabilisation = DocumentCst.ModeComptabilisationEnum.AllInvoice;
                paramGenCaisseUI.ParamGenCaisse.MontantMax = 3000d;
            }
            else
            {
                paramGenCaisseUI.ParamGenCaisse.ModeComptabilisation = DocumentCst.ModeComptabilisationEnum.NumOnLine;
            }
            //FQ NCP-3719 : Création d'un paramètre avec un nombre d'exemplaires de ticket à  imprimer à 1
            paramGenCaisseUI.ParamGenCaisse.NbExemplaire = 1;

            //FQ 10284
            paramGenCaisseUI.ParamGenCaisse.NbExemplaireFact = 1;

            BusinessResult br;
            //Mise à jour des sites sociétés, attention sans l'appel à CheckBusinessResult, la méthode standard ne sait pas chercher
            //les éventuels messages de warnings ou d'erreurs dans le service Interop.Il ne faut donc pas aller rechercher les messages
            //au premier niveau.
            paramGenCaisseUI.ParamGenCaisse.ParametresSitesSocietes.AddRange(
                InstanceFor<StockDataProvider>(DataProviderGCBase<StockDataProvider, StockRequetesCache>.DefaultDescription).SiteSocieUIService.DonnerListe(out br));
            // CheckBusinessResult must be called here so that warnings and errors returned by the
            // interop service are shown. Looking only at the first level of messages would miss
            // them.
            CheckBusinessResult(br);

            if (br.IsSuccess)
            {
                //Création des modes de règlements par défaut
                IEnumerable<ModeReglement> mdRgl = null;
                mdRgl = InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription).ModeReglementUIService.DonnerListe(out br);

                CheckBusinessResult(br);
                if (br.IsSuccess)
                {
                    foreach (ModeReglement modeReglement in mdRgl)
                    {
                        // Only cash-type payment methods are copied into a new setting. Each copy
                        // gets the default purse icon and is posted through the till settings.
                        if (modeReglement.TypeReglement == ReglementCst.TypeReglementEnum.Especes)
                        {
                            ModeReglement mdGenCaisse = new ModeReglement
                            {
                                Code = modeReglement.Code,
                                CptBq = modeReglement.CptBq,
                                Devise = modeReglement.Devise,
                                EdBor = modeReglement.EdBor,
                                Libelle = modeReglement.Libelle,
                                TypeReglement = modeReglement.TypeReglement,
                                CodeIcone = TPVCst.LookupIcone.Bourse
                            };

                            //Lecture et ajout des CptBqSocie s'il y en a
                            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(modeReglement.CptBqSocie))
                            {
                                mdGenCaisse.CptBqSocie.AddRange(modeReglement.CptBqSocie);
                            }

                            mdGenCaisse.TypeComptabilisation = TPVCst.TypeComptabilisationEnum.ParameterTPV;

                            paramGenCaisseUI.ModesReglements.Add(mdGenCaisse);
                            // The same instance is added to both the UI list and the entity list,
                            // so a new setting starts with all cash methods selected.
                            paramGenCaisseUI.ParamGenCaisse.ModesReglements.Add(mdGenCaisse);
                        }
                    }
                }
            }

            // br here holds the last service result, so the catalogue filters are loaded only if
            // the payment-method loading succeeded.
            if (br.IsSuccess)
            {
                ChargerListeFiltreCatalogue(paramGenCaisseUI);
            }

            paramGenCaisseUI.ParamGenCaisse.EstCodeBarreInfoMultUtilise = false;

            // 18735 : pour la France
            InitialiserTPVCategorieMvtEspece(paramGenCaisseUI.ParamGenCaisse);

            paramGenCaisseUI.LienBalanceParametres = LienBalanceUIRules.ChargerParamLienBalance();

            // Valeurs par défaut pour les paramètres de formes
            paramGenCaisseUI.ParamGenCaisse.FormeImpressionCode = CommonCst.CodeForm.CodeForm_DocTicketCaisse;
            paramGenCaisseUI.ParamGenCaisse.FormeImpressionCodeBalance = CommonCst.CodeForm.CodeFormTicketBalance;
            paramGenCaisseUI.ParamGenCaisse.FormeImpressionFactCodeBalance = CommonCst.CodeForm.CodeFormTicketBalance;
        }

        private void InitialiserTPVCategorieMvtEspece(ParamGenCaisse paramGenCaisse)
        {
            // Default cash-movement categories are created only for the French application, for
            // each invoicing company that has an open accounting year.
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                BusinessResult<IEnumerable<EntrepriseFacturante>> rtn = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
                if (CheckBusinessResult(rtn))
                {
                    foreach (EntrepriseFacturante entrepriseSolution in rtn.Value)
                    {
                        // Lecture de l'exercice ouvert de l'entrepriseFacturante
                        BusinessResult<Lanlavik.GC.Common.ExoComptaSocie> exoComptaSocieBR = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerDernierExerciceOuvert(entrepriseSolution.Dossier.Code);
                        if (CheckBusinessResult(exoComptaSocieBR))
                        {
                            // capture de type des catégories de la caisse par caisse
                            // lire des comptes Etalon
                            if (exoComptaSocieBR.Value != null)
                            {
                                // Only template accounts of the open year are read.
                                // RecupererCompte builds the categories from them.
                                BusinessResult<List<Compte>> comptesBR = InstanceFor<ComptesBusinessDataProvider>(ComptesBusinessDataProvider.DefaultDescription).LireListeComptes(
                                    new CriteresListeComptes { Societe = entrepriseSolution, Exercice = exoComptaSocieBR.Value, ComptesEtalon = true });

                                if (CheckBusinessResult(comptesBR))
                                {
                                    RecupererCompte(paramGenCaisse.ListeCategorieMvtEspece, entrepriseSolution.Id, comptesBR.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recupere le type des objets d'une caisse
        /// Comptes, devise
        /// </summary>
        /// <param name="listeCategorieMvtEspece"></param>
        /// <param name="entrepriseId"></param>
        /// <param name="listeCompte"></param>
        private static void RecupererCompte(List<TPVCategorieMvtEspece> listeCategorieMvtEspece, Guid entrepriseId, List<Compte> listeCompte)
        {
            // Within each type, order starts at 1. The second category gets 2 only if the first
            // one was created; otherwise it takes 1. For example, with no account for the first
            // code, the cash-in category gets order 1.
            int ordre = 1;
            TPVCategorieMvtEspece itemID = ParamGenCaisseRules.InitialiserTPVCategorieMvtEspeceAvecValeurParDefaut
                ("758", listeCompte, entrepriseId,
                ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.EcartCaissePositif"), true, ordre, TPVCst.TypeCategorieCaisseEnum.ApportEspeces);
            if (itemID != null)
            {
                ordre++;
                listeCategorieMvtEspece.Add(itemID);
            }

            TPVCategorieMvtEspece itemIE = ParamGenCaisseRules.InitialiserTPVCategorieMvtEspeceAvecValeurParDefaut
                ("58", listeCompte, entrepriseId,
                ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.ApportEspeces"), false, ordre, TPVCst.TypeCategorieCaisseEnum.ApportEspeces);
            if (itemIE != null)
            {
                listeCategorieMvtEspece.Add(itemIE);
            }

            // Order restarts at 1 for cash-out categories, because orders are counted per category
            // type.
            ordre = 1;
            TPVCategorieMvtEspece itemSD = ParamGenCaisseRules.InitialiserTPVCategorieMvtEspeceAvecValeurParDefaut
                ("658", listeCompte, entrepriseId,
                ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.EcartCaisseNegatif"), true, ordre, TPVCst.TypeCategorieCaisseEnum.SortieEspeces);
            if (itemSD != null)
            {
                ordre++;
                listeCategorieMvtEspece.Add(itemSD);
            }

            TPVCategorieMvtEspece itemSI = ParamGenCaisseRules.InitialiserTPVCategorieMvtEspeceAvecValeurParDefaut
                ("58", listeCompte, entrepriseId,
                ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.SortieEspeces"), false, ordre, TPVCst.TypeCategorieCaisseEnum.SortieEspeces);
            if (itemSI != null)
            {
                listeCategorieMvtEspece.Add(itemSI);
            }
        }

        /// <summary>
        /// Affiche le paramGenCaisse en paramètre, dans la fenêtre
        /// </summary>
        /// <param name="paramGenCaisse">Le paramGenCaisse que l'on affiche dans la fenêtre</param>
        public void ChargerParametrage(ParamGenCaisse paramGenCaisse)
        {
            ParamGenCaisseUI paramGenCaisseUI = new ParamGenCaisseUI();
            if (paramGenCaisse != null)
            {
                paramGenCaisseUI.ParamGenCaisse = paramGenCaisse;

                paramGenCaisseUI.CommentaireLibelle = ChargerCommentaireLibelle(paramGenCaisse.CommentaireId);

                // Création et remplissage de la liste des modes de règlement généraux associés à la caisse sélectionnée.
                // Pour chaque mode de règlement caisse, on associe le mode de règlement correspondant afin de gérer l'ordre des modes de règlements
                List<ModeReglement> listeModeRglmtCaisse = new List<ModeReglement>(); //liste des modes de règlement ...non triée
                IEnumerable<ModeReglement> listeModRgl;
                BusinessResult br;
                listeModRgl = InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription).ModeReglementUIService.DonnerListe(out br);
                CheckBusinessResult(br);
                if (br.IsSuccess && listeModRgl != null)
                {
                    TranfererListeModeReglement(listeModeRglmtCaisse, listeModRgl);

                    // Sélectionner les modes de règlement associés et les positionner dans le bon ordre
                    // Tri de la liste à utiliser dans l'IHM froms triés
                    List<ModeReglement> listeModeRglmtCasseTriee = new List<ModeReglement>();
                    foreach (ModeReglement modeRglmtCaisse in paramGenCaisse.ModesReglements)
                    {
                        // Stored methods are matched with the current cash methods by code,
                        // without regard to case. A stored method whose code no longer exists is
                        // dropped.
                        ModeReglement modeRglmtCaisseRecup = listeModeRglmtCaisse.Find(mr => string.Equals(mr.Code, modeRglmtCaisse.Code, StringComparison.OrdinalIgnoreCase));

                        if (modeRglmtCaisseRecup != null)
                        {
                            //Mise à jour de l'icône
                            if (!String.IsNullOrEmpty(modeRglmtCaisse.CodeIcone))
                            {
                                modeRglmtCaisseRecup.CodeIcone = modeRglmtCaisse.CodeIcone;
                            }
                            else
                            {
                                modeRglmtCaisseRecup.CodeIcone = TPVCst.LookupIcone.Bourse;
                            } // END 24331 : Modif pour contourner le faite que dans la base l'icone n'était pas renseigné !!!    

                            //Type de comptabilisation du mode de règlement dans le paramétrage de la caisse
                            modeRglmtCaisseRecup.TypeComptabilisation = modeRglmtCaisse.TypeComptabilisation;

                            listeModeRglmtCasseTriee.Add(modeRglmtCaisseRecup);
                            // Removing the matched method leaves only the unselected ones in the
                            // list, and they are appended after the selected ones. The result is
                            // the stored order first, then the rest.
                            listeModeRglmtCaisse.Remove(modeRglmtCaisseRecup);
                        }
                    }

                    //Ensuite on rajoute en fin de liste les modes de règlements non selectionnés
                    foreach (ModeReglement item in listeModeRglmtCaisse)
                    {
                        item.CodeIcone = TPVCst.LookupIcone.Bourse;
                    }

                    listeModeRglmtCasseTriee.AddRange(listeModeRglmtCaisse);

                    // Renseigner les modes de règlements associés à la caisse sélectionnée, triés dans l'ordre inscrit en base
                    paramGenCaisseUI.ModesReglements.AddRange(listeModeRglmtCasseTriee);
                }

                // Remplissage de la listes des filtres généraux (catalogue des produits)
                if (br.IsSuccess)
                {
                    ChargerListeFiltreCatalogue(paramGenCaisseUI);
                }

                //Chargement de la liste des codes barres information multiple si elle est utilisée
                if (br.IsSuccess && paramGenCaisseUI.ParamGenCaisse.EstCodeBarreInfoMultUtilise)
                {
                    // Weighed-item barcode formats are loaded only when the feature is used, and
                    // tied to the current SiteId.
                    paramGenCaisseUI.CodesBarresInfoMultCodeArticlePoidsPrixUI.Clear();
                    paramGenCaisseUI.CodesBarresInfoMultCodeArticlePoidsPrixUI.AddRange(CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.ListeCodeBarreInfoMultDescriptionVersListeCodeBarreInfoMultCodeArticlePoidsPrixUI(paramGenCaisseUI.ParamGenCaisse.CodesBarresInfoMultDescriptions, SiteId));
                }

                //Chargement des paramètres du lien de la balance
                paramGenCaisseUI.LienBalanceParametres = LienBalanceUIRules.ChargerParamLienBalance();
            }

            //Ajout des produits préférentielsAuCatalogueProduit en cache
            AjouterCacheProduitsPreferentiels(paramGenCaisseUI);

            // Affichage des informations du paramGenCaisse sélectionnée
            Manager.MoveCurrentTo(paramGenCaisseUI);
        }

        private static void TranfererListeModeReglement(List<ModeReglement> modesRgltNonTries, IEnumerable<ModeReglement> listeModRg)
        {
            ModeReglement mdRgl;
            foreach (ModeReglement mr in listeModRg)
            {
                if (mr.TypeReglement == ReglementCst.TypeReglementEnum.Especes)
                {
                    mdRgl = new ModeReglement();
                    // A deep copy, so that changes made on screen do not touch the cached payment
                    // method.
                    Lanlavik.Data.CloneableManager.DeepCopy(mr, mdRgl);
                    modesRgltNonTries.Add(mdRgl);
                }
            }
        }

        /// <summary>
        /// Récupére le libellé du site/commentaire à partir de sa clé technique
        /// </summary>
        private string ChargerCommentaireLibelle(Guid? commentaireId)
        {
            string retour = string.Empty;
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(commentaireId))
            {
                BusinessResult br;
                retour = InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(commentaireId.Value, out br).LibLong;
                CheckBusinessResult(br);
            }
            return retour;
        }

        /// <summary>
        /// Ajoute une requete en cache pour chaque produit préférentiel de l'onglet produits préférentiels
        /// </summary>
        /// <param name="paramGenCaisseUI"></param>
        private void AjouterCacheProduitsPreferentiels(ParamGenCaisseUI paramGenCaisseUI)
        {
            //Chargement de cache GC pour gérer le comportement InGC des produits preferentiels
            ProduitRequetesCache produitsRequetesCache = new ProduitRequetesCache();
            ProduitRequeteCache produitRequetesCache = null;
            foreach (ProduitPreferentiel produitPreferentiel in paramGenCaisseUI.ParamGenCaisse.ProduitsPreferentiels)
            {
                produitRequetesCache = new ProduitRequeteCache();
                produitRequetesCache.CleTechnique = produitPreferentiel.ProduitId;
                produitsRequetesCache.ProduitRequeteCache.Add(produitRequetesCache);
            }
            BusinessResult br;
            InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ChargerCache(produitsRequetesCache, out br);
            CheckBusinessResult(br);
        }

        /// <summary>
        /// Charge la liste des filtres catalogues pour le paramétrage en cours d'affichage.
        /// </summary>
        private void ChargerListeFiltreCatalogue(ParamGenCaisseUI paramGenCaisseUI)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult<IEnumerable<FiltreCatalogue>> resChargementListe = InstanceFor<FiltreCatalogueListeUIService>(FiltreCatalogueListeUIService.DefaultDescription).ChargerListeParSiteId(paramGenCaisseUI.ParamGenCaisse.SiteId);
            br.Merge(resChargementListe);
            if (br.IsSuccess)
            {
                //Cas spécifique lors de la première ouverture du TPV, il n'y a pas encore de filtre créé en base il faut les créer "en dur"
                //Ces filtres catalogues doivent rester à Guid.Empty tant que l'utilisateur n'a pas enregistré.
                if (!resChargementListe.Value.Any())
                {
                    FiltreCatalogueDataProvider dataProviderFiltreCatalogue = new FiltreCatalogueDataProvider(this);
                    BusinessResult<IEnumerable<FiltreCatalogue>> resChargementNouveauParametrage = ParamGenCaisseRules.ChargerNouveauParametrage(SiteId, dataProviderFiltreCatalogue);
                    br.Merge(resChargementNouveauParametrage);
                    if (br.IsSuccess)
                    {
                        paramGenCaisseUI.ListeFiltreCatalogue.AddRange(resChargementNouveauParametrage.Value);
                    }
                }
                else
                {
                    paramGenCaisseUI.ListeFiltreCatalogue.AddRange(resChargementListe.Value);
                }
            }
            CheckBusinessResult(br);
        }

        /// <summary>
        /// Sauvegarde la paramétrage de la caisse en cours d'affichage
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            //Controles et validation préalable de la liste de code barre info mult de l'onglet code barre info mult
            BusinessResult br = new BusinessResult();
            // Turning on weighed-item barcodes with no format is refused. Formats that are present
            // are checked for overlap before anything is saved.
            if (CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultUtilise && CurrentEntity.CodesBarresInfoMultCodeArticlePoidsPrixUI.Count == 0)
            {
                br.AddError(() => CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultUtilise, BusinessErrorKindsGestionCom.CodeBarreInfoMult.AucunFormatEnUtilisation, BusinessErrorResGestionCom.ParamGenCaisse.AucunFormatEnUtilisation);
            }
            else if (CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultUtilise && !CurrentEntity.CodesBarresInfoMultCodeArticlePoidsPrixUI.IsNullOrEmpty())
            {
                //Lancer dans le metier la mise à jour de la liste des code barres info mult dans le moteur de lecture des code barres
                br.Merge(AjouterDescriptionAuMoteur());
            }

            CheckBusinessResult(br);

            // Nothing below up to the printers is saved if the barcode check failed. The display,
            // scale link and printer settings are saved in every case.
            if (br.IsSuccess)
            {
                //Mise à jour du libellé du commentaire de paramétrage du TPV
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(CurrentItem.ParamGenCaisse.CommentaireId))
                {
                    Article commentaire = new Article
                    {
                        LibLong = CurrentItem.CommentaireLibelle,
                        ProduitId = CurrentItem.ParamGenCaisse.CommentaireId.Value
                    };

                    BusinessResult brLib;
                    ParamGenCaisseInteropServiceProxy.Instance.MajLibLongCommentaire(commentaire, out brLib);

                    br.Merge(brLib);

                    if (CheckBusinessResult(br))
                    {
                        //Vider le cache cote adc du commentaire de paramétrage du TPV
                        InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.InvaliderCache();
                    }
                }

                //Récupère les règlements
                CurrentEntity.ParamGenCaisse.ModesReglements.Clear();
                List<ModeReglementView> lstModesReglements = CurrentItem.ModesReglements.OrderBy(modeRglt => modeRglt.Position).ToList();

                //Récupère les modes de règlements sélectionnés
                RecupererModeReglementAEnregistrer(lstModesReglements);

                //Met à jour les codes de composition TPV des filtres catalogue
                MiseAjourTPVCompositionCode();

                //Récupère les descriptions du moteur et les sauvegarde en base
                CurrentEntity.ParamGenCaisse.CodesBarresInfoMultDescriptions.Clear();
                // Stored formats are replaced by the screen list, or emptied when the feature is
                // off.
                if (CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultUtilise)
                {
                    CurrentEntity.ParamGenCaisse.CodesBarresInfoMultDescriptions.AddRange(CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.ListeCodeBarreInfoMultCodeArticlePoidsPrixUIVersListeCodeBarreInfoMultDescription(CurrentEntity.CodesBarresInfoMultCodeArticlePoidsPrixUI));
                }

                br.Merge(ServiceProviderHelper<IParamGenCaisseService>.Instance.SauverParamGenCaisse(CurrentItem.UpdatingEntity.ParamGenCaisse));

                if (CheckBusinessResult(br))
                {
                    //Mettre à jour la valeur par défaut tactile si elle a changée
                    InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).InvaliderListe();

                    //On rafraîchit le catalogue TPV si son paramétrage a changé.
                    InstanceFor<FiltreCatalogueListeUIService>(FiltreCatalogueListeUIService.DefaultDescription).InvaliderListe();

                    // Par défaut le comportement en tactile est celui-ci
                    Progiciel.Windows.Parameters.Default.UI.CanDisplayVirtualKeyboard = CurrentItem.AfficherClavierVisuel;
                    // The virtual keyboard setting applies right after a successful save.
                    ExtendedTextBoxTouchBehavior.DisplayKeyboard = CurrentItem.AfficherClavierVisuel.Value;
                }
            }

            if (br.IsSuccess && CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultUtilise)
            {
                //On informe l'utilisateur s'il active "prendre en compte les zéros précédents" et qu'un préfixe commence par 0
                if (CurrentEntity.ParamGenCaisse.EstCodeBarreInfoMultPrendreEnCompteZerosPrec ||
                    CurrentEntity.CodesBarresInfoMultCodeArticlePoidsPrixUI.Any(cbi => !string.IsNullOrEmpty(cbi.Prefixe) ? string.Equals(cbi.Prefixe.Substring(0, 1), "0", StringComparison.OrdinalIgnoreCase) : false))
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.AvertissementLecturePrefixeZero"), MessageBoxButton.OK);
                }
            }

            //Sauvegarde du paramètre relatif à l'afficheur 2*20.
            ParamAfficheurUIRules.SauverParametres(CurrentItem.UtiliseAfficheur, CurrentItem.NomPortCom);

            //Sauvegarde du paramètre relatif au lien balance
            br.Merge(LienBalanceUIRules.SauverParamLienBalance(CurrentItem.LienBalanceParametres.UpdatingEntity));

            //Sauvegarde des noms des imprimantes d'impression de tickets et de factures.
            ChoixNomImprimanteTPVUIRules.SauverChoixNomImprimantes(CurrentItem.NomImprimanteFacture, CurrentItem.NomImprimanteTicket);

            //On affiche les éventuels messages
            CheckBusinessResult(br);

            //Note : e.Success est à vrai si l'on n'a pas d'erreur
            e.Success = br.IsSuccess;
        }

        /// <summary>
        /// Ajout de la liste des CodeBarreInfoMultCodeArticlePoidsPrixUI au moteur de lecture des Code Barre Info Mult
        ///  Attention : il faut que la valorisation de StockConfig.ProduitConfig.CodeBarreInfoMultService soit bien effectué avant l'appel de cette méthode
        /// </summary>
        private BusinessResult AjouterDescriptionAuMoteur()
        {
            BusinessResult br = new BusinessResult();
            CodeBarreCodeArticlePoidsPrixUIRules codeBarreCodeArticlePoidsPrixUIRules = new CodeBarreCodeArticlePoidsPrixUIRules(new List<CodeBarreInfoMultDescription>(), false/*isUsed*/, SiteId/*siteId*/, br);

            //Controle de chevauchement avant sauvegarde en ordonnant par préfixe
            foreach (CodeBarreInfoMultCodeArticlePoidsPrixUI cbi in CurrentEntity.CodesBarresInfoMultCodeArticlePoidsPrixUI.OrderBy(cbi => cbi.Prefixe))
            {
                CodeBarreInfoMultDescription cbiToAdd = CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(cbi);
                if (!codeBarreCodeArticlePoidsPrixUIRules.AjouterDescriptionAuMoteurSiPasChevauchement(cbiToAdd))
                {
                    br.AddError(BusinessErrorKindsGestionCom.CodeBarreInfoMult.ChevauchementCodeBarre, BusinessErrorResGestionCom.ParamGenCaisse.ChevauchementCodeBarre, cbi.LongueurCodeBarre.ToString(CultureInfo.CurrentCulture), cbi.Prefixe);
                }
            }
            return br;
        }

        /// <summary>
        /// Récupère les modes de règlements à enregistrer dans le paramétrage
        /// </summary>
        /// <param name="lstModesReglements">Tous les modes de règlements de la liste de l'onglet mode de règlements</param>
        private void RecupererModeReglementAEnregistrer(List<ModeReglementView> lstModesReglements)
        {
            ModeReglement mr;
            foreach (ModeReglementView modeRglt in lstModesReglements)
            {
                if (modeRglt.EstSelectionne)
                {
                    mr = new ModeReglement();
                    Lanlavik.Data.CloneableManager.DeepCopy(modeRglt.Entity, mr);
                    //Validation de l'enregistrement : Validation des modes de règlements
                    CurrentEntity.ParamGenCaisse.ModesReglements.Add(mr);
                }
            }
        }

        /// <summary>
        /// Récupère les valeurs correspondantes à chaque filtre catalogue. 
        /// Ajoute une valeur ou la met à jour.
        /// Supprime les valeurs supprimées par l'utilisateur en base de données.
        /// </summary>
        private void MiseAjourTPVCompositionCode()
        {
            TPVCompositionCodeView tpvCodeView;
            foreach (FiltreCatalogueView filtreCatalogue in CurrentItem.ListeFiltreCatalogue)
            {
                // Composition codes are renumbered 1, 2, 3... in Ordre order for each filter. For
                // example, values with Ordre 2, 5 and 9 are stored as 1, 2 and 3.
                int i = 1;
                //Récupère la valeur tri de la liste des valeurs du filtre catalogue selectionnée.
                foreach (ValeurFiltreCatalogueView valeur in filtreCatalogue.ListeValeursPossibles.OrderBy(v => v.Ordre))
                {
                    tpvCodeView = CurrentItem.ParamGenCaisse.TPVCompositionsCodes.FirstOrDefault(t => Lanlavik.GuidHelper.IsEqual(t.Id, valeur.Id));

                    //Si la valeur n'est pas encore lié à une TPVComposition du TPVParamGenCaisse, nous chercons dans la liste des
                    //TPVComposition du TPVParamGenCaisse si une TPVComposition a le même code et a bien pour Objet le même type de filtre catalogue que le filtre traité dans la boucle foreach extérieure
                    if (tpvCodeView == null)
                    {
                        // With no match by id, an entry with the same code (ignoring case) and the
                        // same filter type is reused, so a value that is recreated keeps its row.
                        tpvCodeView = CurrentItem.ParamGenCaisse.TPVCompositionsCodes.FirstOrDefault(t => string.Compare(t.Code, valeur.Code, StringComparison.OrdinalIgnoreCase) == 0 && t.Objet == filtreCatalogue.TypeFiltre);
                    }

                    if (tpvCodeView != null)
                    {
                        if (!tpvCodeView.IsEditing)
                        {
                            tpvCodeView.BeginEdit();
                        }
                        tpvCodeView.Code = valeur.Code;
                        tpvCodeView.Id = valeur.Id;
                        tpvCodeView.Couleur = valeur.Couleur;
                        tpvCodeView.Ordre = i;
                        // The edit is committed only if it validates. Otherwise the row stays in
                        // edit mode.
                        if (tpvCodeView.Validate(System.Globalization.CultureInfo.CurrentCulture))
                        {
                            tpvCodeView.EndEdit();
                        }
                    }
                    else
                    {
                        TPVCompositionCode tpvCode = new TPVCompositionCode
                        {
                            Code = valeur.Code,
                            Couleur = valeur.Couleur,
                            TPVParamGenCaisseId = CurrentItem.ParamGenCaisse.Id,
                            TPVParamGenCaisseSiteId = CurrentItem.ParamGenCaisse.SiteId,
                            Id = valeur.Id,
                            Objet = filtreCatalogue.TypeFiltre,
                            Ordre = i
                        };

                        CurrentItem.ParamGenCaisse.TPVCompositionsCodes.AddEntity(tpvCode);
                    }
                    i++;
                }

                //Supprimer les valeurs non cochées
                List<TPVCompositionCodeView> listeValeurASupprimerUI = CurrentItem.ParamGenCaisse.TPVCompositionsCodes.Where(t => t.Objet == filtreCatalogue.TypeFiltre && filtreCatalogue.ListeValeursPossibles.FirstOrDefault(lvp => string.Equals(lvp.Code, t.Code, StringComparison.Ordinal)) == null).ToList();
                if (listeValeurASupprimerUI.Count != 0)
                {
                    foreach (TPVCompositionCodeView tpvCodeViewASupprimer in listeValeurASupprimerUI)
                    {
                        CurrentItem.ParamGenCaisse.TPVCompositionsCodes.Remove(tpvCodeViewASupprimer);
                    }
                    CheckBusinessResult(ServiceProviderHelper<IParamGenCaisseService>.Instance.SupprimerTPVCompositionCodeParListeIds(listeValeurASupprimerUI.Select(li => li.Id).ToList()));
                }
            }
        }

        #region ImportNormeEAN

        public ViewCommand ImportNormeEANCommand
        {
            get { return this.GetValue(ImportNormeEANCommandProperty); }
        }

        static void ImportNormeEANCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Contrôle la validité de la ligne sélectionnée
            if (e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.CurrentItem == null || e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.CurrentItem.Validate(CultureInfo.CurrentUICulture))
            {
                ParametrageNormeEANUI paramNormeEAN = new ParametrageNormeEANUI();
                //Ouverture de la fenetre de description des paramètres
                if (DialogResult.OK == ParametrageNormeEANFormProxy.Instance.ShowDialog(paramNormeEAN, DialogHostButton.OKCancel))
                {
                    e.EntityView.CheckBusinessResult(ImporterNormeEAN(e, paramNormeEAN));
                }
            }
        }

        private static BusinessResult ImporterNormeEAN(ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e, ParametrageNormeEANUI paramNormeEAN)
        {
            //Chargement du pays du site et de sa langue pour récupérer la norme GS1 la plus proche
            BusinessResult br;
            Pays paysSite = e.EntityView.DonnerPaysSiMemePaysPourToutesSocietesDossierCourant(out br);
            if (br.IsSuccess && paysSite != null)
            {
                //Controle sur la suppression ou le remplacement d'une norme
                //D'abord récupérer les descriptions correspondantes dans le moteur du site courant et du pays courant
                List<CodeBarreInfoMultCodeArticlePoidsPrixUIView> modeleDescriptionExistantes = e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.Where(descrip => descrip.EstImportNorme.HasValue && descrip.EstImportNorme.Value).ToList();
                bool replacementValider = true;
                if (!modeleDescriptionExistantes.IsNullOrEmpty())
                {
                    string msgReplacement = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.RemplacementNorme");
                    // Earlier imported formats are replaced only after the user confirms.
                    // Answering No leaves everything unchanged.
                    replacementValider = MessageBoxResult.Yes == DialogBox.ShowMessage(msgReplacement, MessageBoxButton.YesNo);
                }

                if (replacementValider)
                {
                    //Supprimer les modèles de descriptions correspondantes au site courant et au pays courant du moteur et de l'UI
                    if (!modeleDescriptionExistantes.IsNullOrEmpty())
                    {
                        e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.BeginEdit();
                        foreach (CodeBarreInfoMultCodeArticlePoidsPrixUIView cbi in modeleDescriptionExistantes)
                        {
                            e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.Remove(cbi);
                        }
                        e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.EndEdit();
                    }

                    BusinessResult brChargement;
                    IEnumerable<CodeBarreInfoMultDescription> descriptions = ServiceProviderHelper<ICodeBarreInfoMultService>.Instance.ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(paysSite.Id, out brChargement);
                    br.Merge(brChargement);
                    if (br.IsSuccess && !descriptions.IsNullOrEmpty())
                    {
                        //Attention : ChargeListeCodeBarreInfoMultDescriptionRefParPaysID renvoi les descriptions pour tous les sites du même pays, mais pas les modèles de descriptions
                        //Mettre à jour l'UI avec les descriptions et les descriptions du moteur
                        IEnumerable<CodeBarreInfoMultCodeArticlePoidsPrixUI> listeDescriptionAbsentes = CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.ListeCodeBarreInfoMultDescriptionVersListeCodeBarreInfoMultCodeArticlePoidsPrixUI(descriptions.Where(descrip => !string.IsNullOrEmpty(descrip.Prefixe) && descrip.Prefixe.Length == paramNormeEAN.LongueurPrefixe), e.EntityView.SiteId);
                        if (!listeDescriptionAbsentes.IsNullOrEmpty())
                        {
                            e.EntityView.CurrentItem.CodesBarresInfoMultCodeArticlePoidsPrixUI.AddRangeEntityWithoutMove(listeDescriptionAbsentes);
                        }
                    }
                }
            }

            return br;
        }

        #endregion

        #region TesterPortCom

        public ViewCommand TesterPortComCommand
        {
            get { return this.GetValue(TesterPortComCommandProperty); }
        }

        static void TesterPortComCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Test du port de communication de l'afficheur 2*20.
            BusinessResult br = ParamAfficheurUIRules.TesterPortComAfficheur(e.EntityView.CurrentItem.NomPortCom);

            //Vérification du résultat du test de port :
            //  => Affichage d'un message si le test n'est pas concluant.
            if (e.EntityView.CheckBusinessResult(br))
            {
                //Confirmation du port à renseigner.
                DialogBox.ShowMessage("GestionCom.TPV.SaisieParamGenCaisseForm.MessageTest", MessageBoxButton.OK);
            }
        }

        #endregion

        #region EnSavoirPlus

        public ViewCommand EnSavoirPlusCommand
        {
            get { return this.GetValue(EnSavoirPlusCommandProperty); }
        }

        static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Ouvrir l'aide contextuelle "En savoir plus" pour les paramètres TPV
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.TPVMouvementsEspeces);
        }

        #endregion

        public ViewCommand EnSavoirPlusPosteCommand
        {
            get { return this.GetValue(EnSavoirPlusPosteCommandProperty); }
        }

        static void EnSavoirPlusPosteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Ouvrir l'aide contextuelle "En savoir plus" pour les paramètres de caisse - Poste de caisse
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.ParamTPVPoste);
        }

        #region DupliquerParametrage

        /// <summary>
        /// Bouton dupliquer paramétrage du TPV pour le site en cours dans la liste de gauche
        /// </summary>
        [DependOn("SiteId")]
        public ViewCommand DupliquerParametrageCommand
        {
            get { return this.GetValue(DupliquerParametrageCommandProperty); }
        }
        /// <summary>
        /// Version simplifiée aux FQ 18678 & 24734 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void DupliquerParametrageCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieParamGenCaisseModule> e)
        {
            // The command is enabled only once a site is set. It is re-evaluated whenever SiteId
            // changes.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.SiteId))
            {
                e.CanExecute = true;
            }
        }

        static void DupliquerParametrageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            // Fenêtre de confirmation de sauvegarde du travail en cours.
            if ((e.EntityView.IsRecordable && e.EntityView.Manager.SaveExecutedDefault(e.EntityView.UpdatingEntity)) || !e.EntityView.IsRecordable)
            {
                // Enregistrement du travail en cours EN CAS DE SUCCES
                // Déclenche un eventuel refresh du form appelant

                // Création du fenêtre de paramétrage de la dupplication
                if (UIFormProxy<SaisieDuplicationParametrageTPVFormProxy>.Instance.ShowDialog(e.EntityView.SiteId) == DialogResult.OK)
                {
                    // Demande de rechargement de tous les paramètres de la caisse du site sélectionné
                    e.EntityView.Manager.ListeNavigation.ChargerListe();

                    // Invalidation de la liste du moteur de paramètres utilisateur 'TPV' (pour le refresh du TPV en TPV réseau)
                    e.EntityView.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).InvaliderListe();

                    //On rafraîchit le catalogue TPV si son paramétrage a changé.
                    e.EntityView.InstanceFor<FiltreCatalogueListeUIService>(FiltreCatalogueListeUIService.DefaultDescription).InvaliderListe();
                }
            }
        }

        #endregion

        #region MonterProduitPreferentiel

        public ViewCommand MonterProduitPreferentielCommand
        {
            get { return this.GetValue(MonterProduitPreferentielCommandProperty); }
        }

        static void MonterProduitPreferentielCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Vérification que la ligne a été validée pour pouvoir procéder, dans le cas contraire on ne monte pas on déplace pas.
            if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem != null && e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Validate(CultureInfo.CurrentCulture))
            {
                //Permets de vérifier qu'il y a au moins un élément dans la liste
                if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count > 0)
                {
                    //L'élément concernant la permutation ne doit pas être null et il ne doit pas s'agir d'un élément vierge
                    if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem != null && !Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.ProduitId))
                    {
                        //L'élément ne doit pas être le premier élément, sinon il n'y a pas lieu de déplacer l'élément.
                        if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentPosition > 0)
                        {
                            //Récupérer dans le recordSet, l'élément qui est situé avant celui sélectionné dans la grille,
                            //il faut qu'il soit différent de null, s'il est null, la valeur récupérée en fin de établi ne pourra pas être mise à 0
                            ProduitPreferentielView produitPreferentielPerm = e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Where(carac => carac.Position + 1 == e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Position).FirstOrDefault();

                            if (produitPreferentielPerm != null)
                            {
                                //Modification de l'élément à permuter, l'élément situé à M-1 prend la valeur de M (Avant de prendre la valeur de M-1)
                                produitPreferentielPerm.BeginEdit();
                                produitPreferentielPerm.Position++;
                                //Validation de l'enregistrement
                                if (produitPreferentielPerm.Validate(CultureInfo.CurrentUICulture))
                                {
                                    produitPreferentielPerm.EndEdit();
                                }

                                //Modification de l'élément courant, l'élément situé à M prend la valeur antérieure de M-1
                                e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.BeginEdit();
                                e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Position--;
                                //Validation de l'enregistrement
                                if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                                {
                                    e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.EndEdit();
                                }
                            }

                            //Rafraichir la liste pour la réordonner par POSITION et garder cette ligne en position lors de la navigation via les onglets
                            e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Refresh();
                        }
                    }
                }
            }
        }

        #endregion

        #region DescendreProduitPreferentiel

        public ViewCommand DescendreProduitPreferentielCommand
        {
            get { return this.GetValue(DescendreProduitPreferentielCommandProperty); }
        }

        static void DescendreProduitPreferentielCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Vérification que la ligne a été validée pour pouvoir procéder, dans le cas contraire on ne descend pas on déplace pas.
            if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem != null && e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Validate(CultureInfo.CurrentCulture))
            {
                //Permets de vérifier qu'il y a au moins un élément dans la liste
                if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count > 0)
                {
                    //L'élément concernant la permutation ne doit pas être null
                    if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem != null)
                    {
                        //L'élément ne doit pas être de dernier élément, sinon il n'y a pas lieu de déplacer l'élément.
                        if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentPosition < (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count() - 1))
                        {
                            if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentPosition < e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Count - 1)
                            {
                                //Récupérer dans le recordSet, l'élément qui est situé après celui sélectionné dans la grille,
                                //il faut qu'il soit différent de null, s'il est null, la valeur récupérée en fin de établi ne pourra pas être mise à M+1
                                ProduitPreferentielView produitPreferentielPerm = e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Where(carac => carac.Position - 1 == e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Position).FirstOrDefault();

                                if (produitPreferentielPerm != null)
                                {
                                    //Modification de l'élément à permuter, l'élément situé à M prend la valeur de M-1
                                    produitPreferentielPerm.BeginEdit();
                                    produitPreferentielPerm.Position--;
                                    //Validation de l'enregistrement
                                    if (produitPreferentielPerm.Validate(CultureInfo.CurrentUICulture))
                                    {
                                        produitPreferentielPerm.EndEdit();
                                    }

                                    //Modification de l'élément courant, l'élément situé à M-1 prend la valeur antérieure de M
                                    e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.BeginEdit();
                                    e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Position++;
                                    //Validation de l'enregistrement
                                    if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                                    {
                                        e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.EndEdit();
                                    }
                                }
                            }

                            //Rafraichir la liste pour la réordonner par POSITION et garder cette ligne en position lors de la navigation via les onglets
                            e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Refresh();
                        }
                    }
                }
            }
        }

        #endregion

        #region MonterValeurFiltreCatalogue

        public ViewCommand MonterValeurFiltreCatalogueCommand
        {
            get { return this.GetValue(MonterValeurFiltreCatalogueCommandProperty); }
        }

        static void MonterValeurFiltreCatalogueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            if (!e.EntityView.CurrentItem.ListeFiltreCatalogue.IsNullOrEmpty())
            {
                //Filtre sélectionné par la grille
                FiltreCatalogueView filtreActuelle = e.EntityView.CurrentItem.ListeFiltreCatalogue.CurrentItem;
                if (filtreActuelle != null)
                {
                    //Valeur du filtre sélectionnée
                    if (!filtreActuelle.ListeValeursPossibles.IsNullOrEmpty() && filtreActuelle.ListeValeursPossibles.CurrentItem != null)
                    {
                        int ordreValeurFiltre = filtreActuelle.ListeValeursPossibles.CurrentItem.Ordre.Value;

                        //On évite de déplacer la première valeur
                        if (ordreValeurFiltre > 1)
                        {
                            // The current value swaps its Ordre with the nearest lower Ordre,
                            // which may not be adjacent. For example, with orders 1, 3 and 4,
                            // moving up the value at 3 gives it 1, and the value at 1 takes 3.
                            int? indiceValeurPrecedente = filtreActuelle.ListeValeursPossibles.Where(valeur => valeur.Ordre < ordreValeurFiltre).Select(valeur => valeur.Ordre).Max();
                            if (indiceValeurPrecedente.HasValue)
                            {
                                MonterValeurFiltreCatalogueSiValeurOrdrePlusPetit(filtreActuelle.ListeValeursPossibles, ordreValeurFiltre, indiceValeurPrecedente);
                            }
                        }
                    }
                }
            }
        }

        static void MonterValeurFiltreCatalogueSiValeurOrdrePlusPetit(ListView<ValeurFiltreCatalogueView> listeValeurFiltreCatalogueView, int ordreValeurFiltre, int? indiceValeurPrecedente)
        {
            //On récupère la valeur à déplacer
            ValeurFiltreCatalogueView valeurPrecedente = listeValeurFiltreCatalogueView.FirstOrDefault(v => v.Ordre == indiceValeurPrecedente.Value);
            if (valeurPrecedente != null)
            {
                //On déplace la valeur d'ordre inférieur
                if (!valeurPrecedente.IsEditing)
                {
                    valeurPrecedente.BeginEdit();
                }
                valeurPrecedente.Ordre = ordreValeurFiltre;
                if (valeurPrecedente.Validate(CultureInfo.CurrentUICulture))
                {
                    valeurPrecedente.EndEdit();
                }

                //On change la position de l'ordre de celui qui a remonté
                if (!listeValeurFiltreCatalogueView.CurrentItem.IsEditing)
                {
                    listeValeurFiltreCatalogueView.CurrentItem.BeginEdit();
                }
                listeValeurFiltreCatalogueView.CurrentItem.Ordre = indiceValeurPrecedente.Value;
                if (listeValeurFiltreCatalogueView.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                {
                    listeValeurFiltreCatalogueView.CurrentItem.EndEdit();
                }
                listeValeurFiltreCatalogueView.Refresh();
            }
        }

        #endregion

        #region DescendreValeurFiltreCatalogue

        public ViewCommand DescendreValeurFiltreCatalogueCommand
        {
            get { return this.GetValue(DescendreValeurFiltreCatalogueCommandProperty); }
        }

        static void DescendreValeurFiltreCatalogueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            if (!e.EntityView.CurrentItem.ListeFiltreCatalogue.IsNullOrEmpty())
            {
                //Filtre sélectionné par la grille
                FiltreCatalogueView filtreActuelle = e.EntityView.CurrentItem.ListeFiltreCatalogue.CurrentItem;
                if (filtreActuelle != null)
                {
                    //Valeur du filtre sélectionnée
                    if (!filtreActuelle.ListeValeursPossibles.IsNullOrEmpty() && filtreActuelle.ListeValeursPossibles.CurrentItem != null)
                    {
                        int ordreValeurFiltre = filtreActuelle.ListeValeursPossibles.CurrentItem.Ordre.Value;

                        //Seules les valeurs d'ordre positif sont déplacées
                        if (ordreValeurFiltre > 0)
                        {
                            // The current value swaps with the nearest higher Ordre.
                            int? indiceValeurPrecedente = filtreActuelle.ListeValeursPossibles.Where(valeur => valeur.Ordre > ordreValeurFiltre).Select(valeur => valeur.Ordre).Min();
                            if (indiceValeurPrecedente.HasValue)
                            {
                                DescendreValeurFiltreCatalogueSiValeurOrdrePlusGrand(filtreActuelle.ListeValeursPossibles, ordreValeurFiltre, indiceValeurPrecedente);
                            }
                        }
                    }
                }
            }
        }

        static void DescendreValeurFiltreCatalogueSiValeurOrdrePlusGrand(ListView<ValeurFiltreCatalogueView> listeValeurFiltreCatalogueView, int ordreValeurFiltre, int? indiceValeurPrecedente)
        {
            //On récupère la valeur à déplacer
            ValeurFiltreCatalogueView valeurPrecedente = listeValeurFiltreCatalogueView.FirstOrDefault(v => v.Ordre == indiceValeurPrecedente.Value);
            if (valeurPrecedente != null)
            {
                //On déplace la valeur d'ordre supérieur
                if (!valeurPrecedente.IsEditing)
                {
                    valeurPrecedente.BeginEdit();
                }
                valeurPrecedente.Ordre = ordreValeurFiltre;
                valeurPrecedente.EndEdit();

                //On change la position de l'ordre de celui qui a descendu
                if (!listeValeurFiltreCatalogueView.CurrentItem.IsEditing)
                {
                    listeValeurFiltreCatalogueView.CurrentItem.BeginEdit();
                }
                listeValeurFiltreCatalogueView.CurrentItem.Ordre = indiceValeurPrecedente.Value;
                listeValeurFiltreCatalogueView.CurrentItem.EndEdit();
                listeValeurFiltreCatalogueView.Refresh();
            }
        }

        #endregion

        #region MonterModeReglement

        public ViewCommand MonterModeReglementCommand
        {
            get { return this.GetValue(MonterModeReglementCommandProperty); }
        }

        static void MonterModeReglementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            if (e.EntityView.CurrentItem.ModesReglements.Count > 0 && e.EntityView.CurrentItem.ModesReglements != null &&
                e.EntityView.CurrentItem.ModesReglements.CurrentPosition > 0 && e.EntityView.CurrentItem.ModesReglements.CurrentPosition > 0)
            {
                //On récupère la valeur à remonter dans l'ordre par position amont de sa valeur actuelle
                ModeReglementView modePrecedent = e.EntityView.CurrentItem.ModesReglements.Where(carac => carac.Position + 1 == e.EntityView.CurrentItem.ModesReglements.CurrentItem.Position).FirstOrDefault();

                if (modePrecedent != null)
                {
                    //On remonte la valeur de position immédiatement supérieure à la valeur actuelle
                    modePrecedent.BeginEdit();
                    modePrecedent.Position++;
                    if (modePrecedent.Validate(CultureInfo.CurrentUICulture))
                    {
                        modePrecedent.EndEdit();
                    }

                    //On redescend la valeur d'ordre actuelle
                    e.EntityView.CurrentItem.ModesReglements.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItem.ModesReglements.CurrentItem.Position--;
                    if (e.EntityView.CurrentItem.ModesReglements.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                    {
                        e.EntityView.CurrentItem.ModesReglements.CurrentItem.EndEdit();
                    }
                }
            }

            //On rafraichit la liste pour qu'elle soit de nouveau ordonnée par position
            e.EntityView.CurrentItem.ModesReglements.Refresh();
        }

        [DependOn("CurrentItem.ModesReglements.Count")]
        public RightType BoutonsModesReglementsVisibiliteRightType
        {
            // The arrows are shown only when there are at least two methods to reorder.
            get { return CurrentItem.ModesReglements.Count > 1 ? RightType.Enabled : RightType.HiddenViaContainer; }
        }

        #endregion

        #region DescendreModeReglement

        public ViewCommand DescendreModeReglementCommand
        {
            get { return this.GetValue(DescendreModeReglementCommandProperty); }
        }

        static void DescendreModeReglementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            if (e.EntityView.CurrentItem.ModesReglements.Count > 0 && e.EntityView.CurrentItem.ModesReglements.CurrentItem != null
                  && e.EntityView.CurrentItem.ModesReglements.CurrentPosition < (e.EntityView.CurrentItem.ModesReglements.Count() - 1)
                  && e.EntityView.CurrentItem.ModesReglements.CurrentPosition < e.EntityView.CurrentItem.ModesReglements.Count - 1)
            {
                //On récupère la valeur à descendre dans l'ordre par position aval de sa position actuelle
                ModeReglementView modeSuivant = e.EntityView.CurrentItem.ModesReglements.Where(carac => carac.Position - 1 == e.EntityView.CurrentItem.ModesReglements.CurrentItem.Position).FirstOrDefault();
                if (modeSuivant != null)
                {
                    //On descend la valeur de position immédiatement inférieure à la valeur actuelle
                    modeSuivant.BeginEdit();
                    modeSuivant.Position--;
                    if (modeSuivant.Validate(CultureInfo.CurrentUICulture))
                    {
                        modeSuivant.EndEdit();
                    }

                    //On descend la valeur d'ordre actuelle à l'ordre précédant celui de la valeur actuelle
                    e.EntityView.CurrentItem.ModesReglements.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItem.ModesReglements.CurrentItem.Position++;
                    if (e.EntityView.CurrentItem.ModesReglements.Validate(CultureInfo.CurrentUICulture))
                    {
                        e.EntityView.CurrentItem.ModesReglements.CurrentItem.EndEdit();
                    }
                }
            }

            //On rafraichit la liste pour qu'elle soit de nouveau ordonnée par position
            e.EntityView.CurrentItem.ModesReglements.Refresh();
        }

        #endregion

        #region AjouterListeProduitPreferentiel

        public ViewCommand AjouterListeProduitPreferentielCommand
        {
            get { return this.GetValue(AjouterListeProduitPreferentielCommandProperty); }
        }

        static void AjouterListeProduitPreferentielCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            //Vérification que la valeur sélectionnée dans la grille soit null, sinon la valeur n'a pas été validé, on cesse tout traitement
            //De plus il faut que la dernière ligne ait été validée avant de continuer les traitements, cette vérif permet de ne pas avoir des lignes vides
            if (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem == null || (e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem != null && e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.CurrentItem.Validate(CultureInfo.CurrentCulture)))
            {
                List<Article> lstArticlesSelectionnees;
                BusinessResult br;
                //Chargement des informations du produit sélectionné pour l'affectation dans la grille
                lstArticlesSelectionnees = ArticleInteropServiceProxy.Instance.OuvrirListeArticlesMultiSelect(null/*cles*/, ArtListKind.ListeArticleLookupToutesFamilles, FamArtKind.Unknown/*typeFamille*/, true/*etatArticleActif*/, true/*zoomStockArticle*/, out br);
                if (br.IsSuccess && lstArticlesSelectionnees != null)
                {
                    //Nombre de produits présents dans la grille, pour pouvoir les ordonner sous la forme
                    //(NbProd+1) (NbProd+2) (NbProd+3) ... même lorsque l'utilisateur sélectionne plusieurs produits à ajouter
                    int nombreProduit = e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Where(carac => !Lanlavik.GuidHelper.IsNullOrEmpty(carac.ProduitId)).Select(carac => carac.Position.Value).Count();

                    ProduitRequetesCache produitsRequetesCache = new ProduitRequetesCache();
                    ProduitRequeteCache produitRequetesCache = null;
                    foreach (Article articleDejaPreferentiel in lstArticlesSelectionnees)
                    {
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(articleDejaPreferentiel.ProduitId))
                        {
                            produitRequetesCache = new ProduitRequeteCache();
                            produitRequetesCache.CleTechnique = articleDejaPreferentiel.ProduitId;
                            produitsRequetesCache.ProduitRequeteCache.Add(produitRequetesCache);
                        }
                    }
                    BusinessResult brCache;
                    e.EntityView.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ChargerCache(produitsRequetesCache, out brCache);
                    br.Merge(brCache);

                    foreach (Article articleAAjouter in lstArticlesSelectionnees)
                    {
                        //Ne pas ajouter un produit qui est deja préférentiel
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(articleAAjouter.ProduitId) && e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.FirstOrDefault(l => Lanlavik.GuidHelper.IsEqual(l.ProduitId, articleAAjouter.ProduitId)) == null)
                        {
                            //Ajouter un produit à la liste quand il ne s'y trouve pas déjà
                            ProduitPreferentielView produitPreferentiel = e.EntityView.CurrentItem.ParamGenCaisse.ProduitsPreferentiels.Add();
                            produitPreferentiel.ProduitId = articleAAjouter.ProduitId;
                            produitPreferentiel.LibelleTPV = articleAAjouter.LibCourt;
                            produitPreferentiel.Position = nombreProduit;
                            nombreProduit++;
                        }
                    }
                }
                e.EntityView.ThrowBusinessResult(br);
            }
        }

        #endregion

        #region MonterTPVCategorieMvtEsp

        public ViewCommand MonterTPVCategorieMvtEspCommand
        {
            get { return this.GetValue(MonterTPVCategorieMvtEspCommandProperty); }
        }

        static void MonterTPVCategorieMvtEspCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            ListView<TPVCategorieMvtEspeceView> listeCategorieMvtEspece;
            // The command parameter selects the list: the expense list, the cash-in list, or the
            // cash-out list for any other value.
            TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse = (TPVCst.TypeCategorieCaisseEnum)e.Parameter;
            if (typeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.DepenseEspeces)
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceDepense;
            }
            else if (typeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.ApportEspeces)
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceApport;
            }
            else
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceSortie;
            }

            if (!listeCategorieMvtEspece.IsNullOrEmpty() && listeCategorieMvtEspece.CurrentItem != null &&
                listeCategorieMvtEspece.Validate(CultureInfo.CurrentCulture) &&
                listeCategorieMvtEspece.CurrentPosition > 0)
            {
                TPVCategorieMvtEspeceView catTriee;
                // When unusable categories are shown, the neighbour is exactly Ordre - 1.
                // Otherwise it is the nearest lower Ordre among the listed categories, skipping
                // gaps left by hidden ones.
                if (e.EntityView.CurrentItem.AfficherCategorieMvtEspeceInutilisable)
                {
                    catTriee = listeCategorieMvtEspece.Where(carac => carac.Ordre + 1 == listeCategorieMvtEspece.CurrentItem.Ordre).FirstOrDefault();
                }
                else
                {
                    //On ne remonte que des categories utilisables
                    catTriee = listeCategorieMvtEspece.Where(c => c.Ordre < listeCategorieMvtEspece.CurrentItem.Ordre).OrderByDescending(c => c.Ordre).FirstOrDefault();
                }


                if (catTriee != null)
                {
                    //Modification de l'élément à permuter, l'élément situé à M-1 prend la valeur de M (Avant de prendre la valeur de M-1)
                    catTriee.BeginEdit();
                    // The orders are swapped through a saved value, so both rows keep distinct
                    // orders.
                    int? ordreActuel = catTriee.Ordre;
                    catTriee.Ordre = listeCategorieMvtEspece.CurrentItem.Ordre;
                    //Validation de l'enregistrement
                    if (catTriee.Validate(CultureInfo.CurrentUICulture))
                    {
                        catTriee.EndEdit();
                    }

                    //Modification de l'élément courant, l'élément situé à M prend la valeur antérieure de M-1
                    listeCategorieMvtEspece.CurrentItem.BeginEdit();
                    listeCategorieMvtEspece.CurrentItem.Ordre = ordreActuel;
                    //Validation de l'enregistrement
                    if (listeCategorieMvtEspece.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                    {
                        listeCategorieMvtEspece.CurrentItem.EndEdit();
                    }
                }
            }
        }

        #endregion

        #region DescendreTPVCategorieMvtEsp

        public ViewCommand DescendreTPVCategorieMvtEspCommand
        {
            get { return this.GetValue(DescendreTPVCategorieMvtEspCommandProperty); }
        }

        static void DescendreTPVCategorieMvtEspCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenCaisseModule> e)
        {
            ListView<TPVCategorieMvtEspeceView> listeCategorieMvtEspece;
            TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse = (TPVCst.TypeCategorieCaisseEnum)e.Parameter;
            if (typeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.DepenseEspeces)
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceDepense;
            }
            else if (typeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.ApportEspeces)
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceApport;
            }
            else
            {
                listeCategorieMvtEspece = e.EntityView.CurrentItem.ListeCategorieMvtEspeceSortie;
            }

            if (!listeCategorieMvtEspece.IsNullOrEmpty() && listeCategorieMvtEspece.CurrentItem != null &&
                listeCategorieMvtEspece.Validate(CultureInfo.CurrentCulture) &&
                listeCategorieMvtEspece.CurrentPosition < (listeCategorieMvtEspece.Count() - 1))
            {
                TPVCategorieMvtEspeceView catTriee;
                // The same rule downward: Ordre + 1 exactly, or the nearest higher Ordre.
                if (e.EntityView.CurrentItem.AfficherCategorieMvtEspeceInutilisable)
                {
                    catTriee = listeCategorieMvtEspece.Where(carac => carac.Ordre - 1 == listeCategorieMvtEspece.CurrentItem.Ordre).FirstOrDefault();
                }
                else
                {
                    //On ne descend que des valeurs utilisables
                    catTriee = listeCategorieMvtEspece.Where(c => c.Ordre > listeCategorieMvtEspece.CurrentItem.Ordre).OrderBy(c => c.Ordre).FirstOrDefault();
                }

                if (catTriee != null)
                {
                    //Modification de l'élément à permuter, l'élément situé à M+1 prend la valeur de M (Avant de prendre la valeur de M+1)
                    catTriee.BeginEdit();
                    int? ordreActuel = catTriee.Ordre;
                    catTriee.Ordre = listeCategorieMvtEspece.CurrentItem.Ordre;
                    //Validation de l'enregistrement
                    if (catTriee.Validate(CultureInfo.CurrentUICulture))
                    {
                        catTriee.EndEdit();
                    }

                    //Modification de l'élément courant, l'élément situé à M prend la valeur antérieure de M+1
                    listeCategorieMvtEspece.CurrentItem.BeginEdit();
                    listeCategorieMvtEspece.CurrentItem.Ordre = ordreActuel;
                    //Validation de l'enregistrement
                    if (listeCategorieMvtEspece.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                    {
                        listeCategorieMvtEspece.CurrentItem.EndEdit();
                    }
                }
            }
        }

        #endregion

        #region Gestion de l'affichage des la balance

        /// <summary>
        /// Visibilité du bouton permettant d'importer la norme EAN, il est visible si une norme EAN existe pour au moins un des sites du pays du dossier courant
        /// </summary>
        public Visibility ImportNormeEANVisibility { get; set; }

        private bool ExisteCodeBarreInfoMultDescriptionParPaysId()
        {
            BusinessResult br;
            Pays paysDossierAvecUneNormeEAN = DonnerPaysSiMemePaysPourToutesSocietesDossierCourant(out br);
            if (br.IsSuccess && paysDossierAvecUneNormeEAN != null)
            {
                BusinessResult brExiste;
                bool valeur = ServiceProviderHelper<ICodeBarreInfoMultService>.Instance.ExisteCodeBarreInfoMultDescriptionParPaysId(paysDossierAvecUneNormeEAN.Id, out brExiste);
                br.Merge(brExiste);
                if (br.IsSuccess && valeur)
                {
                    return true;
                }
            }

            CheckBusinessResult(br);
            return false;
        }

        /// <summary>
        /// Indique la visibilité du bouton permettant d'interroger le(s) port(s) com 
        /// Ce bouton n'est visible que si le les params utilise l'afficheur est à vrai
        /// </summary>
        [DependOn("CurrentItem.UtiliseAfficheur")]
        public RightType AccesPortsComLookup
        {
            get { return CurrentItem.UtiliseAfficheur ? RightType.Enabled : RightType.ReadOnly; }
        }

        /// <summary>
        /// Indique la visibilité du bouton permettant de tester le port 
        /// Ce bouton n'est visible que si le les params utilise l'afficheur est à vrai
        /// </summary>
        [DependOn("CurrentItem.UtiliseAfficheur")]
        [DependOn("CurrentItem.NomPortCom")]
        public RightType AccesBoutonTester
        {
            get { return (CurrentItem.UtiliseAfficheur && !CurrentItem.NomPortCom.IsNullOrEmpty()) ? RightType.Enabled : RightType.ReadOnly; }
        }

        /// <summary>
        /// Accès à la case à cocher "utilise l'afficheur" : lecture seule si le lien balance est utilisé et actif
        /// </summary>
        [DependOn("CurrentItem.LienBalanceParametres.UtiliseLienBalance")]
        public RightType AccesUtiliseAfficheur
        {
            // The display checkbox is read-only while the scale link is used and its module is
            // active.
            get { return (CurrentItem.LienBalanceParametres.UtiliseLienBalance.Value && (LienBalanceHelper.EstLienBalanceModuleActif())) ? RightType.ReadOnly : RightType.Enabled; }
        }

        #endregion

        #region Gestion de l'affichage des bouton "En savoir plus"
        public Visibility EnSavoirPlusVisibilite
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("SiteId")]
        public Visibility ParametresPosteVisibilite
        {
            get
            {
                Visibility visibilite = Visibility.Visible; // Par défaut, on considère que le site est un site local

                BusinessResult<Site> resultLectureSite = InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(SiteId);
                // Sites flagged as remote hide the station settings. If the site cannot be read,
                // the settings stay visible.
                if (CheckBusinessResult(resultLectureSite) && resultLectureSite.Value != null && resultLectureSite.Value.EstSiteDistant)
                {
                    visibilite = Visibility.Collapsed;
                }

                return visibilite;
            }
        }

        /// <summary>
        /// Donne la visibilité des paramètres de lien balance au niveau de l'accès du form
        /// </summary>
        public static Visibility ParamLienBalanceVisibilite
        {
            get { return LienBalanceHelper.EstLienBalanceModuleActif() ? Visibility.Visible : Visibility.Collapsed; }
        }

        #endregion

        /// <summary>
        /// Returns a country only when every invoicing company of the current file has its head
        /// office in the same country code. With companies in two countries, or with none, it
        /// returns null, so the EAN import is hidden and does nothing.
        /// </summary>
        private Pays DonnerPaysSiMemePaysPourToutesSocietesDossierCourant(out BusinessResult br)
        {
            IEnumerable<EntrepriseFacturante> societesDossierEnCours = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe(out br);
            if (br.IsSuccess && !societesDossierEnCours.IsNullOrEmpty())
            {
                // Distinct on the head-office country code: one value means a single country. For
                // example, three companies all coded for the same country give 1; one abroad gives
                // 2 and ends here with null.
                if (societesDossierEnCours.Select(sco => sco.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays).Distinct().Count() == 1)
                {
                    BusinessResult brPays;
                    Pays p = InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(societesDossierEnCours.First().Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, out brPays);
                    br.Merge(brPays);
                    if (CheckBusinessResult(br))
                    {
                        return p;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Initialise les caches, appelé au OnInitialized
        /// </summary>
        private BusinessResult InitialiserCaches()
        {
            GestionComDataProvider dataProviderGC = InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            ProduitDataProvider dataProviderProduit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            CommonDataProvider dataProviderCommon = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription);
            StockDataProvider dataProviderStock = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            ParametreComptaMatDataProvider dataProviderParametreComptaMat = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);

            //Vider les requetesCacheListes
            dataProviderGC.ViderRequetesCacheListe();

            //Chargement des données du cache utilisées par les listes de refs du panneau
            dataProviderCommon.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(dataProviderGC);
            dataProviderCommon.PaysUIService.AjouterDonneesRefACharger(dataProviderGC);
            dataProviderCommon.ExoComptaSocieUIService.AjouterDonneesRefACharger(dataProviderGC);
            dataProviderCommon.AideUtilisateurUIService.AjouterDonneesRefACharger(dataProviderGC);
            dataProviderProduit.FamArtUIService.AjouterDonneesRefACharger(dataProviderGC);
            dataProviderProduit.ConditionnementUIService.AjouterDonneesRefACharger(dataProviderGC); //Liste conditionnement
            dataProviderProduit.CompoCodeUIService.AjouterDonneesRefACharger(dataProviderGC); //Liste composantCode
            dataProviderStock.SiteUIService.AjouterDonneesRefACharger(dataProviderGC);

            // Cuvée and vintage reference data are loaded only for the wine application.
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                dataProviderStock.NotionCuveeUIService.AjouterDonneesRefACharger(dataProviderGC);
                dataProviderStock.CuveeUIService.AjouterDonneesRefACharger(dataProviderGC);
                dataProviderParametreComptaMat.MillesimeUIService.AjouterDonneesRefACharger(dataProviderGC);
            }

            //Chargement des données de la persistance
            BusinessResult res;
            dataProviderGC.ChargerDonneesRef(out res);
            return res;
        }

        /// <summary>
        /// Sélectionne un nouvel onglet courant
        /// </summary>
        /// <param name="onglet">l'onglet à sélectionner</param>
        public void ChangerOngletSelectionne(TPVCst.OngletParamTPVSelectionne onglet)
        {
            this.OngletSelectionne = onglet;
        }

        /// <summary>
        /// Vérifie que chaque entreprise facturante possède au moins une catégorie d'apport et une catégorie de sortie utilisables.
        /// Positionne l'onglet des catégories sur la première entreprise en défaut.
        /// </summary>
        private BusinessResult ControleListeCategorieApportSortie(ParamGenCaisseUIView paramGenCaisseUIView, IEnumerable<Guid> listeEntrepriseFacturanteId)
        {
            BusinessResult br = new BusinessResult();
            foreach (Guid entrepriseFacturanteId in listeEntrepriseFacturanteId)
            {
                // On the first company lacking a usable cash-in category, the screen is switched
                // to the categories tab for that company and type. Then the loop stops, so only
                // one error is reported per validation.
                if (paramGenCaisseUIView.UpdatingEntity.ParamGenCaisse.ListeCategorieMvtEspece.Where(c => Lanlavik.GuidHelper.IsEqual(c.EntrepriseFacturanteId, entrepriseFacturanteId) && !c.EstInutilisable && c.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.ApportEspeces).IsNullOrEmpty())
                {
                    paramGenCaisseUIView.EntrepriseFacturanteId = entrepriseFacturanteId;
                    paramGenCaisseUIView.OngletCategorieSelectionne = TPVCst.TypeCategorieCaisseEnum.ApportEspeces;
                    OngletSelectionne = TPVCst.OngletParamTPVSelectionne.Categories;
                    br.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.CategorieUtilisableParEntrepriseObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.CategorieUtilisableParEntrepriseObligatoire);
                    break;
                }

                // Same rule for cash-out categories. Cash-in is tested first, so a company missing
                // both is sent to the cash-in tab.
                if (paramGenCaisseUIView.UpdatingEntity.ParamGenCaisse.ListeCategorieMvtEspece.Where(c => Lanlavik.GuidHelper.IsEqual(c.EntrepriseFacturanteId, entrepriseFacturanteId) && !c.EstInutilisable && c.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.SortieEspeces).IsNullOrEmpty())
                {
                    paramGenCaisseUIView.EntrepriseFacturanteId = entrepriseFacturanteId;
                    paramGenCaisseUIView.OngletCategorieSelectionne = TPVCst.TypeCategorieCaisseEnum.SortieEspeces;
                    OngletSelectionne = TPVCst.OngletParamTPVSelectionne.Categories;
                    br.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.CategorieUtilisableParEntrepriseObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.CategorieUtilisableParEntrepriseObligatoire);
                    break;
                }
            }
            return br;
        }

        #region Propriétés permettant d'indiquer si l'on peut accéder à certains composants de l'interface graphique

        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteConsultation
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
