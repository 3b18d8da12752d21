/*
 * Sets up the entry module for MisesBt records. The constructor attaches handlers to the manager
 * and to view property events, loads reference data and parameters through the data providers, and
 * takes a default embouteilleur from the record returned by the service's ChargerDernier. When a
 * new MisesBtUI entity is created, its values come from MisesBtOrdre or, failing that, from
 * MisesBtIntervention. One ecart is then added per configured motif, and a fresh addition
 * submodule replaces Submodule. Helper methods resolve bulk product ids through family articles
 * (FamArt) and the product service, and turn a quantity into a volume using a conditioning's
 * Volume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Service;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Commands;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Reporting;
using Telerik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Branchement de l'interface SaisieMisesBt au Framework
    /// </summary>
    public partial class SaisieMisesBtModule :
               SaisieMetierUIItemModule<MisesBtUI, MisesBtUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>,
               INomencConsoView
    {
        #region Constructeurs
        /// <summary>
        /// Initialise les états du module et ses événements.
        /// </summary>
        public SaisieMisesBtModule()
            : base(true)
        {
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

            Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);

            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView>>(NomencConsoLigneViewInstance_Validating);

            MisesBtView.SocieteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid>>(SocieteIdProperty_Changed);
            MisesBtView.ProduitUtiliseDepotIdProperty.Changed += ProduitUtiliseDepotIdProperty_Changed;
            MisesBtView.DetailsProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<MisesBtDetailsView>>(DetailsProperty_CurrentItemChange);
            MisesBtView.MisesBtViewInstance.SetDefaultValues += MisesBtViewInstance_SetDefaultValues;
            MisesBtView.MisesBtViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<MisesBt, MisesBtView>>(MisesBtViewInstance_Initialized);
            MisesBtUIView.MisesBtUIViewInstance.SetDefaultValues += MisesBtUIViewInstance_SetDefaultValues;

            NomencConsoView.LigneProperty.CurrentItemChange += LigneProperty_CurrentItemChange;
            NomencConsoLigneView.NomencIdProperty.Changed += NomencIdProperty_Changed;
            NomencConsoLigneView.ClientIdProperty.Changed += ClientIdProperty_Changed;

            // A second handler on the same SocieteIdProperty.Changed event as the one above, so
            // both run, in subscription order, whenever the company changes.
            MisesBtView.SocieteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid>>(EtatFenetreSocieteIdProperty_Changed);

            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.TransactionDialogue);
            // The cached list requests are cleared before the reference services are registered,
            // so the load at ChargerDonneesRef starts from this module's registrations.
            GestionComDataProvider.ViderRequetesCacheListe();
            // Each of these registrations only queues a service on GestionComDataProvider; nothing
            // is fetched until ChargerDonneesRef runs below, so any new reference service must be
            // added before that call.
            StockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            ProduitDataProvider.ConditionnementUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            StockDataProvider.ParamStockUIService.AjouterRequeteCache(GestionComDataProvider);
            ParametreComptaMatDataProvider.MisesBtMotifEcartUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            BusinessResult brResult;

            // A failed load aborts construction through ThrowBusinessResult, before parameters or
            // navigation are set up.
            GestionComDataProvider.ChargerDonneesRef(out brResult);
            if (!brResult.IsSuccess)
            {
                ThrowBusinessResult(brResult);
            }

            ChargerParametres();

            SyntheseExpanded = false;

            MisesBt misesBt;
            BusinessResult dernierResult;
            misesBt = ServiceProviderHelper<IMisesBtService>.Instance.ChargerDernier(out dernierResult);
            // The default embouteilleur is set only when the service call succeeds, a record comes
            // back and that record has an EmbouteilleurId; otherwise EmbouteilleurIdParDefaut
            // keeps its prior value.
            if (CheckBusinessResult(dernierResult) && misesBt != null)
            {
                if (misesBt.EmbouteilleurId.HasValue)
                {
                    EmbouteilleurIdParDefaut = misesBt.EmbouteilleurId;
                }
            }

            // Restricts the navigation list to entries of the MISE_BT entry type and labels it
            // from the application resources.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.EnteteMvt.Saisie.MISE_BT;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.Commentaire");
            Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
            Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);

            ((MIBEVIOItemModuleManager)Manager).Add();
        }
        #endregion
        
        private List<ProduitCommercialVrac> ProduitCommercialVracListe = new List<ProduitCommercialVrac>();

        /// <summary>
        /// Evènement appelé lors de l'initialisation du menu (aprés la méthode SetDefaultValue : Permet de cloner des propriétés
        /// complexe dans une autre (par exemple les détails du liquide à filtrer))
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">InitializedEventArgs</param>
        private void MisesBtViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MisesBt, MisesBtView> e)
        {
            // Every initialized MisesBt view gets this subscription, so a reset of its used
            // product clears the additions held by Submodule.
            e.EntityView.ReinitailiserProduitUtilise += EntityView_ReinitailiserProduitUtilise;
        }

        void EntityView_ReinitailiserProduitUtilise(object sender, EventArgs e)
        {
            // Works on Submodule.CurrentItem: both addition lists are emptied and the addition
            // type goes back to Aucun, so no addition stays tied to a product that is no longer
            // used.
            Submodule.CurrentItem.Liqueurs.Clear();
            Submodule.CurrentItem.ProduitsAdditionnels.Clear();
            Submodule.CurrentItem.TypeAddition = TypeAdditionEnum.Aucun;
        }
        /// <summary>
        /// Événement appelé lors de la création d'une entité MisesBt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">SetDefaultValuesEventArgs</param>
        private void MisesBtUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MisesBtUI, MisesBtUIView> e)
        {
            // An order takes precedence over an intervention; when neither is set, the new entity
            // keeps its defaults and only the ecart list and the submodule below are filled.
            if (MisesBtOrdre != null)
            {
                // Dans le cas de la création à partir d'un ordre, on alimente la mise juste après la création de l'entité.
                e.IsRecordable = true;
                e.NewEntity.VinAlcVracUtiliseId = MisesBtOrdre.VinAlcVracUtiliseId;
                e.NewEntity.VinAlcVracObtenuId = MisesBtOrdre.VinAlcVracUtiliseId;
                // A deep copy, so later edits to the new entity leave the order's MiseBt
                // untouched.
                e.NewEntity.MiseBt = CloneableManager.DeepCopy(MisesBtOrdre.MiseBt);
                // This changes the order itself: supplies on its first consumption line whose
                // ProduitId equals the new mise's used product are removed before the consumption
                // is copied. Ligne[0] requires the order to have at least one consumption line.
                MisesBtOrdre.Consommation.Ligne[0].Fourniture.RemoveAll(f => GuidHelper.IsEqual(f.ProduitId, e.NewEntity.MiseBt.ProduitUtiliseId));
                e.NewEntity.Consommation = CloneableManager.DeepCopy(MisesBtOrdre.Consommation);
            }
            else if (MisesBtIntervention != null)
            {
                // Dans le cas de la création à partir d'une intervention, on alimente la mise juste après la création de l'entité.
                e.IsRecordable = true;
                e.NewEntity.MiseBt = CloneableManager.DeepCopy(MisesBtIntervention.MiseBt);
                // Both ids are resolved from the intervention's VinAlc ids through family
                // articles; if a lookup finds nothing, the matching ids copied from the
                // intervention's MiseBt stay as they are.
                AlimenterVracUtiliseIntervention(e.NewEntity, MisesBtIntervention.VinAlcVracUtiliseId);
                AlimenterVracObtenuIntervention(e.NewEntity, MisesBtIntervention.VinAlcVracObtenuId);
                // An intervention brings no consumption, so the entity starts with an empty one.
                e.NewEntity.Consommation = new NomencConso();
            }

            // Ecarts are added only when the MiseBt has none yet, so ecarts copied from an order
            // or an intervention are kept as they are.
            if (e.NewEntity.MiseBt.Ecarts.Any() == false)
            {
                BusinessResult brListe;
                // Reads the motif list from the MisesBtMotifEcartUIService that the constructor
                // registered for reference loading.
                IEnumerable<MisesBtMotifEcart> listeMisesBtMotifEcart =
                    e.EntityView.Module
                    .InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription)
                    .MisesBtMotifEcartUIService.DonnerListe(out brListe);
                e.EntityView.ThrowBusinessResult(brListe);

                // One ecart per motif, each with a new Guid and the motif's id; for example, three
                // configured motifs give three ecarts with empty values.
                foreach (MisesBtMotifEcart listeMisesBtMotifEcart1 in listeMisesBtMotifEcart)
                {
                    // On ajoute des écarts à la liste
                    MisesBtEcarts misesBtEcart = new MisesBtEcarts();
                    e.NewEntity.MiseBt.Ecarts.Add(misesBtEcart);
                    misesBtEcart.Id = Guid.NewGuid();
                    misesBtEcart.MotifEcartId = listeMisesBtMotifEcart1.Id;
                }
            }


            // Module de la fenêtre de saisie des addition
            Submodule = UIModuleFactory.CreateModule<SaisieMisesBtAdditionEffervescentModule>();

        }

        /// <summary>
        /// Gets the submodule.
        /// </summary>
        /// <value>The module.</value>
        internal SaisieMisesBtAdditionEffervescentModule Submodule
        {
            // The initializer gives the property a module from construction on; each new entity
            // then replaces it in MisesBtUIViewInstance_SetDefaultValues, which drops the
            // additions entered for the previous entity.
            get;
            private set;
        } = UIModuleFactory.CreateModule<SaisieMisesBtAdditionEffervescentModule>();

        #region Methodes Privées
        /// <summary>
        /// Alimente le vin utilisé d'une ligne depuis une mise à partir d'une intervention.
        /// </summary>
        /// <param name="mise">MisesBtUI</param>
        /// <param name="vinAlcId">Guid</param>
        private void AlimenterVracUtiliseIntervention(MisesBtUI mise, Guid vinAlcId)
        {
            // Loads the whole family-article list, takes the first family whose VinAlcId matches,
            // then finds the product whose code equals that family's Code. The same product id is
            // written both to the MiseBt and to the bulk id. If any step yields nothing, the mise
            // is left unchanged.
            BusinessResult<IEnumerable<FamArt>> brFamilleArticle = InstanceFor<FamArtUIService>(UIAncServiceCacheBase<FamArtUIService, Guid, FamArt>.DefaultDescription).DonnerListe();
            if (CheckBusinessResult(brFamilleArticle) && brFamilleArticle.Value != null)
            {
                FamArt famArt = brFamilleArticle.Value.FirstOrDefault(f => GuidHelper.IsEqual(vinAlcId, f.VinAlcId));
                if (famArt != null)
                {
                    Produit produit = InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElementParCode(famArt.Code);
                    if (produit != null)
                    {
                        mise.MiseBt.ProduitUtiliseId = produit.Id;
                        mise.VinAlcVracUtiliseId = produit.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Alimente le vin obtenu d'une ligne depuis une mise à partir d'une intervention.
        /// </summary>
        /// <param name="mise">MisesBtUI</param>
        /// <param name="vinAlcId">Guid</param>
        private void AlimenterVracObtenuIntervention(MisesBtUI mise, Guid vinAlcId)
        {
            // Same lookup chain as AlimenterVracUtiliseIntervention, but the result fills the
            // obtained product and the obtained bulk id.
            BusinessResult<System.Collections.Generic.IEnumerable<FamArt>> brFamilleArticle = InstanceFor<FamArtUIService>(UIAncServiceCacheBase<FamArtUIService, Guid, FamArt>.DefaultDescription).DonnerListe();
            if (CheckBusinessResult(brFamilleArticle) && brFamilleArticle.Value != null)
            {
                FamArt famArt = brFamilleArticle.Value.FirstOrDefault(f => GuidHelper.IsEqual(vinAlcId, f.VinAlcId));
                if (famArt != null)
                {
                    Produit produit = InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElementParCode(famArt.Code);
                    if (produit != null)
                    {
                        mise.MiseBt.ProduitObtenuId = produit.Id;
                        mise.VinAlcVracObtenuId = produit.Id;
                    }
                }
            }
        }

        private void AlimenterVracEtProduitUtilise(MisesBtUI mise, Guid produitId, Guid ordreFabricationConditionnementId)
        {
            // The chain is product, then its FamPdtId read as a family-article id, which must
            // carry a VinAlcId, then the product whose code equals that family's Code. The mise
            // changes only when each step succeeds.
            BusinessResult<Produit> brProduit = InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElement(produitId);
            if (CheckBusinessResult(brProduit) && brProduit.Value != null && !GuidHelper.IsNullOrEmpty(brProduit.Value.FamPdtId))
            {
                BusinessResult<FamArt> brFamArt = InstanceFor<FamArtUIService>(UIAncServiceCacheBase<FamArtUIService, Guid, FamArt>.DefaultDescription)
                                                        .DonnerElement((Guid)brProduit.Value.FamPdtId);

                if (CheckBusinessResult(brFamArt) && brFamArt.Value != null && !GuidHelper.IsNullOrEmpty(brFamArt.Value.VinAlcId))
                {
                    Produit produit = InstanceFor<ProduitUIService>(UIAncServiceCacheBase<ProduitUIService, Guid, Produit>.DefaultDescription).DonnerElementParCode(brFamArt.Value.Code);
                    if (produit != null)
                    {
                        // The bulk id is the product found by family code, while both MiseBt
                        // product ids take the id returned by AlimenterProduitUtilise for that
                        // product, so used and obtained products are the same.
                        mise.VinAlcVracUtiliseId = produit.Id;
                        Guid produitIdComplet = AlimenterProduitUtilise(produit);

                        mise.MiseBt.ProduitUtiliseId = produitIdComplet;
                        mise.MiseBt.ProduitObtenuId = produitIdComplet;
                        // The volume is computed from the starting product, not from the bulk
                        // product, using the quantity of the first detail; Details must hold at
                        // least one line.
                        mise.MiseBt.VolUtilise = DonnerVolUtilisePourOrdreDeFabrication(brProduit.Value, mise.MiseBt.Details[0].Quantite, ordreFabricationConditionnementId);
                    }

                    // This lookup runs even when no product matched the family code. A VinAlc
                    // without Millesime clears MillesimeId, so a vintage is never kept on a mise
                    // of a non-vintage wine.
                    BusinessResult<VinAlc> brVinAlc = InstanceFor<VinAlcUIService>(UIAncServiceCacheBase<VinAlcUIService, Guid, VinAlc>.DefaultDescription).DonnerElement(brFamArt.Value.VinAlcId);
                    if (CheckBusinessResult(brVinAlc) && brVinAlc.Value != null && !brVinAlc.Value.Millesime)
                    {
                        mise.MiseBt.MillesimeId = null;
                    }
                }
            }
        }

        /// <summary>
        /// Renvoi le volume utilisé par une mise en fonction d'un ordre de fabrication à partir du produit pour 1 conditionnement.
        /// </summary>
        /// <param name="produit">Produit</param>
        /// <param name="quantite">double</param>
        /// <param name="ordreFabricationConditionnementId">Guid</param>
        /// <returns>decimal</returns>
        private decimal DonnerVolUtilisePourOrdreDeFabrication(Produit produit, double quantite, Guid ordreFabricationConditionnementId)
        {
            decimal volUtilise;

            // Chooses which conditioning converts the quantity: the order's conditioning for a
            // bulk product, otherwise the product's own CondiProduitId.
            Guid? condiProduitId = null;

            // Si le produit est un vrac, la conversion quantité/volume se fera sur l'OF
            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                condiProduitId = ordreFabricationConditionnementId;
            }
            else
            {
                condiProduitId = produit.CondiProduitId;
            }

            // An empty or null conditioning id skips the lookup, and the quantity is returned as
            // the volume.
            if (!GuidHelper.IsNullOrEmpty(condiProduitId))
            {
                BusinessResult<Conditionnement> brConditionnement = InstanceFor<ConditionnementUIService>
                                                                        (UIAncServiceCacheBase<ConditionnementUIService, Guid, Conditionnement>.DefaultDescription)
                                                                            .DonnerElement((Guid)condiProduitId);
                if (CheckBusinessResult(brConditionnement) && brConditionnement.Value != null)
                {
                    // The quantity times the conditioning Volume; for example, a quantity of 600
                    // with a Volume of 0.75 gives 450. Convert.ToDecimal throws OverflowException
                    // if quantite is NaN, infinite or outside decimal's range.
                    volUtilise = Convert.ToDecimal(quantite) * brConditionnement.Value.Volume;
                }
                else
                {
                    // When the conditioning can't be loaded, the quantity is returned unchanged,
                    // as if each unit had a volume of 1.
                    volUtilise = Convert.ToDecimal(quantite);
                }
            }
            else
            {
                volUtilise = Convert.ToDecimal(quantite);
            }

            return volUtilise;
        }
        #endregion
    }
}
