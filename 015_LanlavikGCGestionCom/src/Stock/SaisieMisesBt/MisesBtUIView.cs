#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Stock;
using System.Collections;
using System.ServiceModel.Web;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Produits.Lookups;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.Cuverie.Inventaire.Views;
#endregion

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	public class MisesBtUIView : EntityViewBase<MisesBtUI>
	{
		
		#region Commandes
		#endregion

		#region Données
		#endregion
		
		#region CustomCode
        /// <summary>
        /// propriété de visibilité pour les ecart pour le xaml
        /// </summary>
        public static readonly ViewValueProperty<MisesBtUI, MisesBtUIView, Visibility> EcartVisibiliteProperty = new ViewValueProperty<MisesBtUI, MisesBtUIView, Visibility>("EcartVisibilite");

        /// <summary>
        /// propriété représentant l'expanded des ecart
        /// </summary>
        public static readonly ViewValueProperty<MisesBtUI, MisesBtUIView, Boolean> EcartExpandedProperty = new ViewValueProperty<MisesBtUI, MisesBtUIView, Boolean>("EcartExpanded", false);

        /// <summary>
        /// propriété de visibilité pour les ecart pour le xaml
        /// </summary>
        public static readonly ViewValueProperty<MisesBtUI, MisesBtUIView, Visibility> EcartNonVisibiliteProperty = new ViewValueProperty<MisesBtUI, MisesBtUIView, Visibility>("EcartNonVisibilite");

        /// <summary>
        /// Le libellé du produit utilisé
        /// </summary>
        [DependOn("VinAlcVracUtiliseId")]
        public String VinAlcVracUtiliseLib
        {
            get { return VinAlc == null ? String.Empty : VinAlc.Libelle; }
        }


        /// <summary>
        /// Le produit utilisé
        /// </summary>
        public Produit Produit
        {
            get
            {
                BusinessResult brDonnerElement;
                Produit retour = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(VinAlcVracUtiliseId, out brDonnerElement);
                ThrowBusinessResult(brDonnerElement);
                return retour;
            }
        }

        /// <summary>
        /// Le Vin alcool assocé au produit utilisé
        /// </summary>
        public VinAlc VinAlc
        {
            get
            {
                if (Produit == null) return null;
                BusinessResult brDonnerElement;
                VinAlc retour = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElementParCode(Produit.Code, out brDonnerElement);
                ThrowBusinessResult(brDonnerElement);
                return retour;
            }
        }

        /// <summary>
        /// Le paramétrage stock pour l'entreprise
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult businessResult;
                ParamStock retour = Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResult);
                ThrowBusinessResult(businessResult);
                return retour;
            }
        }

        /// <summary>
        /// Abonnement aux évènements de l'instance
        /// </summary>
        static MisesBtUIView()
        {
            MisesBtUIViewInstance.SetDefaultValues += MisesBtUIViewInstance_SetDefaultValues;
            MisesBtUIViewInstance.Initialized += MisesBtUIViewInstance_Initialized;
        }

        /// <summary>
        /// Initialisation de la visibilité des ecarts et du mode de saisie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MisesBtUIViewInstance_Initialized(Object sender, EntityInstancePropertyInitializedEventArgs<MisesBtUI, MisesBtUIView> e)
        {
            e.EntityView.EcartVisibilite = e.EntityView.BoolToVisibility(e.EntityView.EcartExpanded);
            e.EntityView.EcartNonVisibilite = e.EntityView.BoolToVisibility(!e.EntityView.EcartExpanded);
            (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = (e.EntityView.Module as SaisieMisesBtModule).ParamGeneralMiseSaisieTireBouche;
        }

        /// <summary>
        /// Abonnement aux évènements des propriétés et des lookups
        /// </summary>
        public MisesBtUIView()
        {
            EcartExpandedProperty.Changed += EcartExpandedProperty_Changed;
            VinAlcVracUtiliseIdProperty.Changed += VinAlcVracUtiliseIdProperty_Changed;
            VinAlcVracObtenuIdProperty.Changed += VinAlcVracObtenuIdProperty_Changed;
            VinAlcVracUtiliseIdProperty.Changing += VinAlcVracUtiliseIdProperty_Changing;
            VinAlcVracObtenuIdProperty.Changing += VinAlcVracObtenuIdProperty_Changing;
            MisesBtView.DetailsProperty.AddItem += DetailsProperty_AddItem;
            MisesBtView.ProduitObtenuIdProperty.Changed += ProduitObtenuIdProperty_Changed;
            NomencConsoLigneView.NomencConsoLigneViewInstance.Initialized += NomencConsoLigneViewInstance_Initialized;
            MisesBtDetailsView.MisesBtDetailsViewInstance.Validating += MisesBtDetailsViewInstance_Validating;
            NomencConsoView.LigneProperty.DeleteItems += NomencConsoViewLigneProperty_DeleteItems;
            NomencConsoLigneView.FournitureProperty.DeleteItems += NomencConsoLigneViewFournitureProperty_DeleteItems;
            NomencConsoLigneView.QtProperty.Changed += NomencConsoLigneViewQtProperty_Changed;
            NomencConsoFournitureView.QtProperty.Changed += NomencConsoFournitureViewQtProperty_Changed;
            MisesBtView.PuUtiliseProperty.Changed += MisesBtViewPuUtiliseProperty_Changed;
            MisesBtDetailsView.ProduitIdProperty.Changed += MisesBtDetailsViewProduitIdProperty_Changed;
            MisesBtView.LotUtiliseIdProperty.MaxLength = 13;
            ListeContenusLookupModule.LookupEvents[MisesBtView.ListeContenuIdProperty].Initialize += FiltreLookupContenus_Initialize;
            ListeContenusLookupModule.LookupEvents[MisesBtView.LiesContenuIdProperty].Initialize += FiltreLookupContenusLies_Initialize;
            ListeContenantsLookupModule.LookupEvents[MisesBtView.ListeContenantIdProperty].Initialize += FiltreLookupContenants_Initialize;
            ProduitVracLookupModule.LookupEvents[VinAlcVracObtenuIdProperty].Initialize += LookupVinAlcVracObtenu_Initialize;
            ProduitVracLookupModule.LookupEvents[VinAlcVracUtiliseIdProperty].Initialize += LookupVinAlcVracUtilise_Initialize;
        }

        /// <summary>
        /// Initialisation du lookup du VIN en VRAC utilisé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LookupVinAlcVracUtilise_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
        {
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                e.Params.Filtrer = FiltrerVinAlcVracUtilise;
            }
        }

        /// <summary>
        /// Filtre pour le doseur VIN en VRAC
        /// </summary>
        /// <param name="famArtListe"></param>
        /// <returns></returns>
        private Boolean FiltrerVinAlcVracUtilise(FamArtListe famArtListe)
        {
            Boolean filtrer = true;

            BusinessResult<Produit> brProduit = Module.InstanceFor<ProduitUIService>().DonnerElement(famArtListe.Id);
            if (CheckBusinessResult(brProduit))
            {
                if (brProduit.Value != null && !brProduit.Value.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult<FamArt> brFamArt = Module.InstanceFor<FamArtUIService>().DonnerElement(brProduit.Value.FamPdtId.Value);
                    if (CheckBusinessResult(brFamArt))
                    {
                        if (brFamArt.Value != null && !brFamArt.Value.VinAlcId.IsNullOrEmpty())
                        {
                            BusinessResult<VinAlc> brVinAlc = Module.InstanceFor<VinAlcUIService>().DonnerElement(brFamArt.Value.VinAlcId);
                            if (CheckBusinessResult(brVinAlc) && brVinAlc.Value != null)
                            {
                                if ((brVinAlc.Value.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE) && !brVinAlc.Value.EstReserve)
                                {
                                    filtrer = false;
                                }
                            }
                        }
                    }
                }
    }

            return filtrer;
        }

        /// <summary>
        /// Initialisation du lookup du VIN ISSU DE PRODUITS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LookupVinAlcVracObtenu_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
        {
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                e.Params.Filtrer = FiltrerVinAlcVracObtenu;
            }
        }

        /// <summary>
        /// Call back du filtre pour le VIN ISSU DE PRODUITS
        /// </summary>
        /// <param name="famArt"></param>
        /// <returns></returns>
        public Boolean FiltrerVinAlcVracObtenu(FamArtListe famArt)
        {
            //Chargement du produit
            Requires.NotNull(famArt, "famArt");
            BusinessResult resultatBusiness = new BusinessResult();
            Boolean filtrer = true;

            if (MiseBt.VinAlcUtilise != null)
            {
                if (VinAlcRules.EstVinDestineElaborationChampagne(MiseBt.VinAlcUtilise.InaoAppelationId.GetValueOrDefault()))
                {
                    BusinessResult<VinAlc> brVinAlcObtenu = ProduitRules.DonnerVinAlcDuProduit(famArt.Id,
                        Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement,
                        Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement,
                        Module.InstanceFor<VinAlcUIService>().DonnerElement
                        );
                    resultatBusiness.Merge(brVinAlcObtenu);

                    resultatBusiness.Merge(brVinAlcObtenu);
                    if (resultatBusiness.IsSuccess && brVinAlcObtenu.Value != null)
                    {
                        BusinessResult<Boolean> brEstAppellationChampagne = VinAlcRules.EstAppellationChampagne(brVinAlcObtenu.Value.Id, vin => { return new BusinessResult<VinAlc> { Value = brVinAlcObtenu.Value }; });
                        resultatBusiness.Merge(brEstAppellationChampagne);
                        if (resultatBusiness.IsSuccess)
                        {
                            filtrer = (brEstAppellationChampagne.Value) && (String.Equals(MiseBt.VinAlcUtilise.CouleurId, brVinAlcObtenu.Value.CouleurId, StringComparison.Ordinal));
                        }
                    }
                }
            }

            CheckBusinessResult(resultatBusiness);
            return filtrer;
        }

        /// <summary>
        /// Evenement lors du changement du VIN alcool du vin traité
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        private void ProduitObtenuIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Nullable<Guid>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                VinAlcVracObtenuId = e.CurrentValue.Value;
            }
            else
            {
                VinAlcVracObtenuId = Guid.Empty;
            }
        }

        /// <summary>
        /// Evenement lors du changement du VIN alcool du vin tirée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VinAlcVracUtiliseIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBtUI, MisesBtUIView, Guid> e)
        {
            BusinessResult<VinAlc> brVinAlcUtilise = ProduitRules.DonnerVinAlcDuProduit(e.ProposedValue,
                Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement,
                Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement,
                Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement
                );
            if (CheckBusinessResult(brVinAlcUtilise) && brVinAlcUtilise.Value != null)
            {
                BusinessResult brControle = MisesBtRules.ControlerVinAlcUtilise(brVinAlcUtilise.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                CheckBusinessResult(brControle);
            }
        }
        private void VinAlcVracObtenuIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBtUI, MisesBtUIView, Guid> e)
        {
            BusinessResult<VinAlc> brVinAlcObtenu = ProduitRules.DonnerVinAlcDuProduit(e.ProposedValue,
             Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement,
             Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement,
             Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement
             );
            if (CheckBusinessResult(brVinAlcObtenu) && brVinAlcObtenu.Value != null)
            {
                BusinessResult brControle = MisesBtRules.ControlerVinAlcObtenu(brVinAlcObtenu.Value);
                CheckBusinessResult(brControle);
            }
        }

        #region Gestion des filtres lookup

        private void FiltreLookupContenants_Initialize(object sender, InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI> e)
        {
            e.Params.ContenantFiltre.TypeContenantBarrique = false;
            e.Params.ContenantFiltre.TypeContenantBarriqueDisponible = false;
            e.Params.ContenantFiltre.TypeContenantBarriqueVPD = false;
            // Groupe
            e.Params.ContenantFiltre.TypeContenantGroupe = false;
            e.Params.ContenantFiltre.TypeContenantGroupeDisponible = false;
            e.Params.ContenantFiltre.TypeContenantGroupeVPD = false;
            // Lot bouteille
            e.Params.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            // Lot bouteille dégorgé
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            // Société
            e.Params.ContenantFiltre.EntreprisesDisponible = false;
            // Lieu
            e.Params.ContenantFiltre.LieuxDisponible = false;

            if (!MiseBt.SocieteId.IsNullOrEmpty() && !e.Params.ContenantFiltre.Entreprises.Contains(MiseBt.SocieteId))
            {
                e.Params.ContenantFiltre.Entreprises.Add(MiseBt.SocieteId);
                e.Params.ContenantFiltre.EntreprisesVPD.Add(MiseBt.SocieteId);
            }

            if (!MiseBt.ProduitUtiliseDepotId.IsNullOrEmpty() && !e.Params.ContenantFiltre.Lieux.Contains(MiseBt.ProduitUtiliseDepotId))
            {
                e.Params.ContenantFiltre.Lieux.Add(MiseBt.ProduitUtiliseDepotId);
                e.Params.ContenantFiltre.LieuxVPD.Add(MiseBt.ProduitUtiliseDepotId);
            }
        }

        private void FiltreLookupContenusLies_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.Date = MiseBt.Dt == null ? DateTime.Now : MiseBt.Dt.Value;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarriqueVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarrique = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            e.Params.ContenuFiltre.TypeRemplissagePlein = false;
            e.Params.ContenuFiltre.TypeRemplissagePleinDisponible = false;
            e.Params.ContenuFiltre.TypeRemplissagePleinVPD = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.Vides;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;
            e.Params.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.Vides;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;
        }

        private void FiltreLookupContenus_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.Date = MiseBt.Dt == null ? DateTime.Now : MiseBt.Dt.Value;
            e.Params.ContenuFiltre.TypeRemplissageVide = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.MasquerContenuAvecProduitMout = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarrique = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarriqueDisponible = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarriqueVPD = false;

            //Groupe
            e.Params.ContenuFiltre.TypeRemplissageVide = false;
            e.Params.ContenuFiltre.TypeRemplissageVideVPD = false;
            e.Params.ContenuFiltre.TypeRemplissageVideDisponible = false;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.Vides;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;
            e.Params.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.Vides;

            e.Params.ContenuFiltre.FamPdtsDisponible = false;
            if (MiseBt.VinAlcUtilise != null && !MiseBt.VinAlcUtilise.Id.IsNullOrEmpty() && !e.Params.ContenuFiltre.FamPdts.Contains(MiseBt.VinAlcUtilise.Id))
            {
                e.Params.ContenuFiltre.FamPdts.Add(MiseBt.VinAlcUtilise.Id);
                e.Params.ContenuFiltre.FamPdtsVPD.Add(MiseBt.VinAlcUtilise.Id);
            }

            e.Params.ContenuFiltre.MillesimesDisponible = false;
            if (!MiseBt.MillesimeId.IsNullOrEmpty())
            {
                if (!e.Params.ContenuFiltre.Millesimes.Contains(MiseBt.MillesimeId.Value))
                {
                    e.Params.ContenuFiltre.Millesimes.Add(MiseBt.MillesimeId.Value);
                    e.Params.ContenuFiltre.MillesimesVPD.Add(MiseBt.MillesimeId.Value);
                }
            }

            e.Params.ContenuFiltre.ContenantFiltre.EntreprisesDisponible = false;
            if (!MiseBt.SocieteId.IsNullOrEmpty() && !e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Contains(MiseBt.SocieteId))
            {
                e.Params.ContenuFiltre.ContenantFiltre.Entreprises.Add(MiseBt.SocieteId);
                e.Params.ContenuFiltre.ContenantFiltre.EntreprisesVPD.Add(MiseBt.SocieteId);
            }
            e.Params.ContenuFiltre.ContenantFiltre.LieuxDisponible = false;
            if (!MiseBt.ProduitUtiliseDepotId.IsNullOrEmpty() && !e.Params.ContenuFiltre.ContenantFiltre.Lieux.Contains(MiseBt.ProduitUtiliseDepotId))
            {
                e.Params.ContenuFiltre.ContenantFiltre.Lieux.Add(MiseBt.ProduitUtiliseDepotId);
                e.Params.ContenuFiltre.ContenantFiltre.LieuxVPD.Add(MiseBt.ProduitUtiliseDepotId);
            }

        }

        #endregion

        /// <summary>
        /// on a besoin de finir les liste, avant de valider les liste
        /// sinon l'objet MisesBtDetails n'est accepté
        /// </summary>
        /// <param Name="sender"></param>
        /// <param Name="e"></param>
        void MisesBtDetailsViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            if (Consommation.UneLigne(e.EntityView.Id) != null && Consommation.UneLigne(e.EntityView.Id).IsEditing)
            {
                if (Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem != null && Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.IsEditing)
                {
                    Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.ExterneEndEdit(e.BusinessResult);
                }
                if (e.BusinessResult.IsSuccess && Consommation.UneLigne(e.EntityView.Id).Validate(LocalizedResourceManager.UICulture))
                {
                    Consommation.UneLigne(e.EntityView.Id).EndEdit();
                }
            }
        }

        void NomencConsoLigneViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            e.EntityView.OnAjouterFourniture += new AjouterFournitureEventHandler(EntityView_OnAjouterFourniture);
        }

        void EntityView_OnAjouterFourniture(object sender, AjouterFournitureEventArgs e)
        {
            BusinessResult brProduit;
            Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(e.FournitureIdAVerifier, out brProduit);
            ThrowBusinessResult(brProduit);

            if (produit != null && !produit.FamPdtId.IsNullOrEmpty())
            {
                if (produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                {
                    e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneIgnoree;
                }
                else
                {
                    BusinessResult brFamArt;
                    FamArt famArtFourniture = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out brFamArt);
                    ThrowBusinessResult(brFamArt);

                    if (famArtFourniture != null && !famArtFourniture.VinAlcId.IsNullOrEmpty())
                    {
                        BusinessResult brVinAlc;
                        VinAlc vinAlcFourniture = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArtFourniture.VinAlcId, out brVinAlc);
                        ThrowBusinessResult(brVinAlc);

                        if (vinAlcFourniture != null)
                        {
                            e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneIgnoree;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajoute automatiquement le produit à la consommation, lors de la création d'une mise à bt
        /// </summary>
        void DetailsProperty_AddItem(object sender, AddItemEventArgs<MisesBtDetailsView> e)
        {
            NomencConsoLigneView viewNomconsoligne = Consommation.Ligne.Add();
            viewNomconsoligne.BeginEdit();
            viewNomconsoligne.Id = e.NewItem.Id;
        }

        /// <summary>
        /// Lors du changement du produitUtilise
        /// </summary>
        /// <param Name="sender"></param>
        /// <param Name="e"></param>
        void VinAlcVracUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtUI, MisesBtUIView, Guid> e)
        {
            //Si on est en édition 
            if (IsEditing)
            {
                //Si la ligne de contenants est en cours d'édition
                if (MiseBt.Details.CurrentItem != null && MiseBt.Details.CurrentItem.IsEditing)
                {
                    //on annule la saisie
                    MiseBt.Details.CurrentItem.CancelEdit();

                }
                if (!MiseBt.ProduitUtiliseId.IsEqual(VinAlcVracUtiliseId))
                {
                    if (!MiseBt.IsEditing)
                    {
                        // Lorsque l'on change le produitVinAlcVracIssuId on oblige la sauvegarde
                        MiseBt.BeginEdit();
                    }

                    if (VinAlc == null || MiseBt.VinAlcUtilise == null ||
                        !VinAlc.Id.IsEqual(MiseBt.VinAlcUtilise.Id))
                    {
                        MiseBt.ProduitUtiliseId = VinAlcVracUtiliseId;
                    }

                    MiseBt.ViderContenantsEtContenus();
                }
            }
        }

        /// <summary>
        ///  Evenement déclenché lors du changement du produitVinAlcVracIssu
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        void VinAlcVracObtenuIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtUI, MisesBtUIView, Guid> e)
        {
            //Si on est en édition 
            if (IsEditing)
            {
                //Si la ligne de contenants est en cours d'édition
                if (MiseBt.Details.CurrentItem != null && MiseBt.Details.CurrentItem.IsEditing)
                {
                    //on annule la saisie
                    MiseBt.Details.CurrentItem.CancelEdit();

                }

                if (!MiseBt.ProduitObtenuId.IsEqual(VinAlcVracObtenuId))
                {
                    // Lorsque l'on change le produitVinAlcVracIssuId on oblige la sauvegarde
                    if (!MiseBt.IsEditing)
                    {
                        MiseBt.BeginEdit();
                    }
                    if (VinAlc == null || MiseBt.VinAlcObtenu == null || !VinAlcVracObtenuId.IsEqual(MiseBt.VinAlcObtenu.Id))
                    {
                        MiseBt.ProduitObtenuId = VinAlcVracObtenuId;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode pour changer la propriété de visibilité en fonction de la propriété d'expanded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EcartExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtUI, MisesBtUIView, Boolean> e)
        {
            e.EntityView.EcartVisibilite = BoolToVisibility(EcartExpanded);
            e.EntityView.EcartNonVisibilite = BoolToVisibility(!EcartExpanded);
        }

        /// <summary>
        /// Initialisation par défaut de l'instance.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArgs qui contient le modèle d'entité créé</param>
        private static void MisesBtUIViewInstance_SetDefaultValues(Object sender, EntityInstancePropertySetDefaultValuesEventArgs<MisesBtUI, MisesBtUIView> e)
        {
            // Surcharge de l'initialisation par défaut du Model .Le contenant doit etre initialisé par défaut.

            (e.EntityView.Module as SaisieMisesBtModule).InitialiserConso(e.NewEntity.Consommation);
            e.NewEntity.Addition = new MisesBtAdditionUI();

            e.NewEntity.MiseBt.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            e.NewEntity.MiseBt.DtDebut = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;

            if (e.EntityView.Module != null)
            {
                e.NewEntity.MiseBt.ProduitUtiliseDepotId = (e.EntityView.Module as SaisieMisesBtModule).DepotIdParDefaut;
                e.NewEntity.MiseBt.SocieteId = (e.EntityView.Module as SaisieMisesBtModule).SocieteIdParDefaut;
                e.NewEntity.MiseBt.VinObtenuDepotId = (e.EntityView.Module as SaisieMisesBtModule).DepotIdParDefaut;
                if ((e.EntityView.Module as SaisieMisesBtModule).EmbouteilleurIdParDefaut.HasValue)
                {
                    e.NewEntity.MiseBt.EmbouteilleurId = (e.EntityView.Module as SaisieMisesBtModule).EmbouteilleurIdParDefaut;
                }

                BusinessResult brDonnerListe;
                IEnumerable<MisesBtMotifEcart> listeMotifs = e.EntityView.Module.InstanceFor<ParametreComptaMatDataProvider>().MisesBtMotifEcartUIService.DonnerListe(out brDonnerListe);
                e.EntityView.ThrowBusinessResult(brDonnerListe);

                foreach (MisesBtMotifEcart motif in listeMotifs)
                {
                    MisesBtEcarts misesBtEcart = new MisesBtEcarts();
                    e.NewEntity.MiseBt.Ecarts.Add(misesBtEcart);

                    misesBtEcart.Id = Guid.NewGuid();
                    misesBtEcart.MotifEcartId = motif.Id;
                }
            }

            e.EntityView.AjouterLigneCondiParDefaut(e.NewEntity, null);
        }

        public void AjouterLigneCondiParDefaut(MisesBtUI entiteMiseBtUI, MisesBtView viewMiseBt)
        {
            int nbrLigneAF = 0;

            BusinessResult brDonnerListeCondiLoge;
            IEnumerable<Conditionnement> listeCondi = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerListeCondiLoge(out brDonnerListeCondiLoge);
            ThrowBusinessResult(brDonnerListeCondiLoge);

            foreach (Conditionnement condi in Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.TrierParVolume(listeCondi))
            {
                //le condi == 0 pour les contenants
                if (condi.Volume != decimal.Zero)
                {
                    if (entiteMiseBtUI != null)
                    {
                        MisesBtDetails entiteMiseBtDetails = new MisesBtDetails();
                        entiteMiseBtUI.MiseBt.Details.Add(entiteMiseBtDetails);
                        entiteMiseBtDetails.Id = Guid.NewGuid();
                        entiteMiseBtDetails.CondiId = condi.Id;

                        entiteMiseBtDetails.MvtStockInstruction = new MvtStockInstruction();

                        NomencConsoLigne entiteConsoLigne = new NomencConsoLigne();
                        entiteMiseBtUI.Consommation.Ligne.Add(entiteConsoLigne);
                        entiteConsoLigne.Id = entiteMiseBtDetails.Id;
                        entiteConsoLigne.CondiId = condi.Id;
                    }
                    else if (viewMiseBt != null)
                    {
                        MisesBtDetailsView viewMiseBtDetails = viewMiseBt.Details.Add();
                        viewMiseBtDetails.BeginEdit();
                        viewMiseBtDetails.CondiId = condi.Id;
                        viewMiseBtDetails.EndEdit();
                    }
                    nbrLigneAF++;



                    if (nbrLigneAF >= 8 && (this.Module as SaisieMisesBtModule).MiseSaisieTireBouche)
                    {
                        break;
                    }
                }
            }
        }
        #region ECART



        /// <summary>
        /// Propriété liee au visibilité pour le xaml pour les ecart
        /// </summary>
        public Visibility EcartVisibilite
        {
            get
            {
                return GetValue<Visibility>(EcartVisibiliteProperty);
            }
            set
            {
                SetValue<Visibility>(EcartVisibiliteProperty, value);
            }
        }

        /// <summary>
        /// Etat controlant s'afficher les ecart ou non 
        /// </summary>
        public Boolean EcartExpanded
        {
            get
            {
                return GetValue<Boolean>(EcartExpandedProperty);
            }
            set
            {
                SetValue<Boolean>(EcartExpandedProperty, value);
            }
        }

        /// <summary>
        /// Propriété liee au visibilité pour le xaml pour les ecart
        /// </summary>
        public Visibility EcartNonVisibilite
        {
            get
            {
                return GetValue<Visibility>(EcartNonVisibiliteProperty);
            }
            set
            {
                SetValue<Visibility>(EcartNonVisibiliteProperty, value);
            }
        }

        /// <summary>
        /// Visibilité de la combo des ecart
        /// </summary>
        [DependOn("MiseBt.Ecarts[AnyItems].Volume")]
        [DependOn("EcartExpanded")]
        [DependOn("ExpanderEcartVisibilite")]
        public Visibility ComboEcartVisibilite
        {
            get
            {
                Int32 nbrEcart = 0;
                if (MiseBt != null && !EcartExpanded)
                {
                    foreach (MisesBtEcartsView ecart in MiseBt.Ecarts)
                    {
                        if (ecart.Volume != decimal.Zero)
                        {
                            nbrEcart++;
                        }
                        if (nbrEcart > 1)
                        {
                            break;
                        }
                    }
                }
                return BoolToVisibility((!EcartExpanded || ExpanderEcartVisibilite != Visibility.Visible) && !(nbrEcart > 1));
            }
        }

        /// <summary>
        /// Header de l'expander des ecarts
        /// </summary>
        [DependOn("MiseBt.VolEcart")]
        [DependOn("MiseBt.VolEcartDetail")]
        [DependOn("ComboEcartVisibilite")]
        public String ExpanderEcartHeader
        {
            get
            {
                if (MiseBt != null && MiseBt.VolEcart != MiseBt.VolEcartDetail)
                {
                    return string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.SoldeEcart"),
                                         EcartExpanded ? Convert.ToString(MiseBt.VolEcart - MiseBt.VolEcartDetail, CultureInfo.CurrentUICulture) : Convert.ToString(Math.Round(MiseBt.VolEcart - MiseBt.VolEcartDetail, 1), CultureInfo.CurrentUICulture));
                }
                return ComboEcartVisibilite == Visibility.Visible
                           ? ""
                           : ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DetailEcart");
            }
        }

        /// <summary>
        /// On regarde si il existe plusieurs ecart associé
        /// </summary>
        [DependOn("MiseBt.Ecarts[AnyItems].Volume")]
        [DependOn("EcartExpanded")]
        public Visibility PlusieursEcartVisibilite
        {
            get
            {
                Int32 nbrEcart = 0;
                if (MiseBt != null && !EcartExpanded)
                {
                    foreach (MisesBtEcartsView ecart in MiseBt.Ecarts)
                    {
                        if (ecart.Volume != decimal.Zero)
                        {
                            nbrEcart++;
                        }
                        if (nbrEcart > 1)
                        {
                            break;
                        }
                    }
                }
                return BoolToVisibility(!EcartExpanded && nbrEcart > 1);
            }
        }

        /// <summary>
        /// Visibilité du pourcentage d'ecart
        /// </summary>
        [DependOn("MiseBt.PourcentEcart")]
        [DependOn("EcartExpanded")]
        public Visibility PourcentEcartVisibilite
        {
            get
            {
                return BoolToVisibility(MiseBt != null && !EcartExpanded && MiseBt.PourcentEcart != decimal.Zero);
            }
        }

        /// <summary>
        /// Visibilité de l'expander des ecarts
        /// </summary>
        [DependOn("MiseBt.PourcentEcart")]
        public Visibility ExpanderEcartVisibilite
        {
            get
            {
                return BoolToVisibility(MiseBt != null && MiseBt.PourcentEcart != decimal.Zero);
            }
        }

        #endregion

        #region Prix unitaire

        private void NomencConsoViewLigneProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoLigneView> e)
        {
            RecalculerPrixUnitaire();
        }

        private void NomencConsoFournitureViewQtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, Nullable<double>> e)
        {
            RecalculerPrixUnitaire();
        }

        private void NomencConsoLigneViewQtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Nullable<double>> e)
        {
            RecalculerPrixUnitaire();
        }

        private void NomencConsoLigneViewFournitureProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoFournitureView> e)
        {
            RecalculerPrixUnitaire();
        }

        private void MisesBtViewPuUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Nullable<double>> e)
        {
            RecalculerPrixUnitaire();
        }

        private void MisesBtDetailsViewProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtDetails, MisesBtDetailsView, Guid> e)
        {
            RecalculerPrixUnitaire();
        }

        /// <summary>
        /// Recalcule le prix unitaire de chaque ligne de la mise à partir des fournitures consommées
        /// </summary>
        private void RecalculerPrixUnitaire()
        {
            if (ParamStock != null && ParamStock.ValorisationStock && MiseBt.ProduitUtilise != null && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PrixRevient)
            {
                Conditionnement condiProduit = null;
                if (!MiseBt.ProduitUtilise.CondiProduitId.IsNullOrEmpty())
                {
                    BusinessResult brCondi;
                    condiProduit = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(MiseBt.ProduitUtilise.CondiProduitId.Value, out brCondi);
                    ThrowBusinessResult(brCondi);
                }

                Emballage emballage = null;
                if (!MiseBt.ProduitUtilise.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult brEmballage;
                    emballage = Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(MiseBt.ProduitUtilise.EmballageId.Value, out brEmballage);
                    ThrowBusinessResult(brEmballage);
                }

                for (int index = 0; index < MiseBt.Details.Count; index++)
                {
                    NomencConsoLigneView ligne = Consommation.Ligne[index];
                    MisesBtDetailsView detail = MiseBt.Details[index];
                    double prixUnitaire = 0d;
                    if (ligne.Produit != null && ligne.Qt > 0d)
                    {
                        double coutFournitures = 0d;
                        foreach (NomencConsoFournitureView fourniture in ligne.Fourniture)
                        {
                            coutFournitures += fourniture.Qt.GetValueOrDefault() * fourniture.Pmpa.GetValueOrDefault();
                        }
                        prixUnitaire = PmpaRules.CalculerPrixUnitaireMiseBtDetail(MiseBt.PuUtilise.GetValueOrDefault(), detail.Volume, coutFournitures, ligne.Qt.Value, MiseBt.ProduitUtilise, condiProduit, emballage);
                    }

                    if (!detail.IsEditing)
                    {
                        detail.BeginEdit();
                    }
                    detail.PrixUnitaire = prixUnitaire;
                }
            }
        }

        #endregion

        #endregion

        #region Handlers
        #endregion

        #region PropertyDescriptions
        #region MisesBtUIViewInstance

        /// <summary>
        /// Description de l'instance - Model : MisesBtUI - View : MisesBtUIView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MisesBtUI, MisesBtUIView> MisesBtUIViewInstance =
            new EntityInstanceProperty<MisesBtUI, MisesBtUIView>();

        #endregion

        #region VinAlcVracUtiliseIdProperty

        /// <summary>
        /// Liaison de la propriété "VinAlcVracUtiliseId" à l'UI - Model : MisesBtUI - View : MisesBtUIView - Type : System.Guid
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtUI, MisesBtUIView, System.Guid> VinAlcVracUtiliseIdProperty =
            new EntityValueProperty<MisesBtUI, MisesBtUIView, System.Guid>("VinAlcVracUtiliseId");

        /// <summary>
        /// Valeur de la propriété "VinAlcVracUtiliseId" sur l'entité de l'UIView - Model : MisesBtUI - View : MisesBtUIView - Type : System.Guid
        /// (Guid sera converti en Guid? à l'affectation si MisesBtUI.VinAlcVracUtiliseId n'accepte pas les types partiels)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid VinAlcVracUtiliseId
        {
            get { return GetValue<System.Guid>(VinAlcVracUtiliseIdProperty); }
            set { SetValue<System.Guid>(VinAlcVracUtiliseIdProperty, value); }
        }

        #endregion

        #region ConsommationProperty

        /// <summary>
        /// Liaison de la propriété en référence "Consommation" à l'UI - Model : MisesBtUI - View : MisesBtUIView - Type : NomencConso
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MisesBtUI, MisesBtUIView, NomencConso, NomencConsoView>
            ConsommationProperty = new EntityReferenceProperty<MisesBtUI, MisesBtUIView, NomencConso, NomencConsoView>("Consommation");

        /// <summary>
        /// Valeur de la propriété "Consommation" sur l'entité de l'UIView - Model : MisesBtUI - View : MisesBtUIView - Type : NomencConso
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get { return GetValue<NomencConsoView>(ConsommationProperty); }
        }

        #endregion

        #region MiseBtProperty

        /// <summary>
        /// Liaison de la propriété en référence "MiseBt" à l'UI - Model : MisesBtUI - View : MisesBtUIView - Type : MisesBt
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MisesBtUI, MisesBtUIView, MisesBt, MisesBtView>
            MiseBtProperty = new EntityReferenceProperty<MisesBtUI, MisesBtUIView, MisesBt, MisesBtView>("MiseBt");

        /// <summary>
        /// Valeur de la propriété "MiseBt" sur l'entité de l'UIView - Model : MisesBtUI - View : MisesBtUIView - Type : MisesBt
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MisesBtView MiseBt
        {
            get { return GetValue<MisesBtView>(MiseBtProperty); }
        }

        #endregion

        #region AdditionProperty

        /// <summary>
        /// Liaison de la propriété en référence "Addition" à l'UI - Model : MisesBtUI - View : MisesBtUIView - Type : MisesBtAdditionUI
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MisesBtUI, MisesBtUIView, MisesBtAdditionUI, MisesBtAdditionUIView>
            AdditionProperty = new EntityReferenceProperty<MisesBtUI, MisesBtUIView, MisesBtAdditionUI, MisesBtAdditionUIView>("Addition");

        /// <summary>
        /// Valeur de la propriété "Addition" sur l'entité de l'UIView - Model : MisesBtUI - View : MisesBtUIView - Type : MisesBtAdditionUI
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MisesBtAdditionUIView Addition
        {
            get { return GetValue<MisesBtAdditionUIView>(AdditionProperty); }
        }

        #endregion

        #region VinAlcVracObtenuIdProperty

        /// <summary>
        /// Liaison de la propriété "VinAlcVracObtenuId" à l'UI - Model : MisesBtUI - View : MisesBtUIView - Type : System.Guid
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtUI, MisesBtUIView, System.Guid> VinAlcVracObtenuIdProperty =
            new EntityValueProperty<MisesBtUI, MisesBtUIView, System.Guid>("VinAlcVracObtenuId");

        /// <summary>
        /// Valeur de la propriété "VinAlcVracObtenuId" sur l'entité de l'UIView - Model : MisesBtUI - View : MisesBtUIView - Type : System.Guid
        /// (Guid sera converti en Guid? à l'affectation si MisesBtUI.VinAlcVracObtenuId n'accepte pas les types partiels)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid VinAlcVracObtenuId
        {
            get { return GetValue<System.Guid>(VinAlcVracObtenuIdProperty); }
            set { SetValue<System.Guid>(VinAlcVracObtenuIdProperty, value); }
        }

        #endregion
        #endregion
	}
}
