using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.Cuverie.Client;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// Vue encapsulant l'objet métier <see cref="Lanlavik.GC.GestionCom.Stock.DegorgementLiqueurMCRDetail">Lanlavik.GC.GestionCom.Stock.DegorgementLiqueurMCRDetail</see>.
    /// </summary>
    public class DegorgementLiqueurMCRDetailView : EntityViewBase<DegorgementLiqueurMCRDetail>
    {
        #region Descriptions de propriétés

        /// <summary>
        /// Description de la propriété ProduitKey.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, EntityKey> ProduitKeyProperty;

        /// <summary>
        /// Description de l'instance de l'entité.
        /// </summary>
        public static readonly EntityInstanceProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView> DegorgementLiqueurMCRDetailViewInstance;

        /// <summary>
        /// Description de la propriété Id.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid> IdProperty;

        /// <summary>
        /// Description de la propriété DepotId.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?> DepotIdProperty;

        /// <summary>
        /// Description de la propriété LotId.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?> LotIdProperty;

        /// <summary>
        /// Description de la propriété ProduitId.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid> ProduitIdProperty;

        /// <summary>
        /// Description de la propriété Volume.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, decimal?> VolumeProperty;

        /// <summary>
        /// Description de la propriété ContenantId.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?> ContenantIdProperty;

        /// <summary>
        /// Description de la propriété PMPADetail.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, double?> PMPADetailProperty;

        #endregion Descriptions de propriétés

        #region Constructeurs

        /// <summary>
        /// Initialise les descriptions de propriétés de la classe <see cref="Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView">DegorgementLiqueurMCRDetailView</see>.
        /// </summary>
        static DegorgementLiqueurMCRDetailView()
        {
            // The product key exists only on the view to drive the product lookup. Being
            // updatable, it raises Changed, which keeps ProduitId and the cost in step with it.
            ProduitKeyProperty = new ViewValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, EntityKey>("ProduitKey", ViewPropertyOptions.Updatable);
            DegorgementLiqueurMCRDetailViewInstance = new EntityInstanceProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView>();
            IdProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid>("Id");
            DepotIdProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?>("DepotId");
            LotIdProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?>("LotId");
            ProduitIdProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid>("ProduitId");
            VolumeProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, decimal?>("Volume");
            ContenantIdProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, Guid?>("ContenantId");
            PMPADetailProperty = new EntityValueProperty<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, double?>("PMPADetail");

            // Volume input accepts only digits and the decimal comma, up to the shared volume
            // length, and is shown with four fixed decimals.
            VolumeProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            VolumeProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            VolumeProperty.FilterCharMode = FilterCharMode.Include;
            VolumeProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            VolumeProperty.FixedDecimal = true;

            // The cost follows the same input rules as the volume but with its own maximum length.
            PMPADetailProperty.MaxLength = CommonCst.TailleDonnees.PMPATAILLE;
            PMPADetailProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            PMPADetailProperty.FilterCharMode = FilterCharMode.Include;
            PMPADetailProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            PMPADetailProperty.FixedDecimal = true;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView">DegorgementLiqueurMCRDetailView</see>.
        /// </summary>
        public DegorgementLiqueurMCRDetailView()
        {
            // These handlers are attached per instance, while the property descriptions they hang
            // on are static and shared by every view of this type.
            DegorgementLiqueurMCRDetailViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView>>(DegorgementLiqueurMCRDetailViewInstance_SetDefaultValues);
            DegorgementLiqueurMCRDetailViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView>>(DegorgementLiqueurMCRDetailViewInstance_Initialized);
            DegorgementLiqueurMCRDetailViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView>>(DegorgementLiqueurMCRDetailViewInstance_Validating);
            ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, EntityKey>>(ProduitKeyProperty_Changed);
            // Each lookup's Initialize event is keyed by the property it edits, so these filters
            // apply only to this line's vessel, depot and product fields.
            ListeContenantsLookupModule.LookupEvents[ContenantIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI>>(DegorgementLiqueurMCRDetailView_InitializeLookupContenants);
            DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<DepotLookupFilter>>(DegorgementLiqueurMCRDetailView_Initialize);
            ProduitListeLookupModule.LookupEvents[ProduitKeyProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(DegorgementDetail_InitializeColumn);
        }

        #endregion Constructeurs

        #region Appels de methodes initiaux

        #region DegorgementLiqueurMCRDetailViewInstance
        /// <summary>
        /// Fonction appelée lors de l'initialisation par défaut d'une nouvelle entité.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementLiqueurMCRDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView> e)
        {
            // A new line gets its identifier on the client as soon as it is created, before it is
            // ever saved.
            e.NewEntity.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Fonction appelée lors de l'initialisation d'une entité.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementLiqueurMCRDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView> e)
        {
            if (e.EntityView != this)
                return;
            // On load the key is rebuilt from the stored ProduitId so the product lookup shows the
            // saved product; without it the field would look empty when an existing line is
            // opened.
            this.RenseignerProduitKey(e.EntityView);
        }

        /// <summary>
        /// Procédure dite "unitaire" (au sens entité) de validation.
        /// Elle réalise les contrôles incompressibles et intrinsèques à l'entité.
        /// Remarque : La procédure de validation d'une entité parente
        /// appelle systématiquement la procédure unitaire de ses entités enfants.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementLiqueurMCRDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView> e)
        {
            if (e.EntityView != this)
                return;
            BusinessResult res = new BusinessResult();
            // The product is reloaded from the service so the liqueur rule checks the current
            // product data rather than what the view holds.
            Produit produitCourant = this.Module
                .InstanceFor<ProduitUIService>()
                .DonnerElement(e.EntityView.ProduitId, out res);
            // Errors from loading the product are kept in the result even though the liqueur rule
            // still runs afterwards.
            e.BusinessResult.Merge(res);

            //Règle Contrôle Liqueur
            e.BusinessResult.Merge(DegorgementRules.ControlerLiqueurMCRDetail(e.EntityView.UpdatingEntity, produitCourant));
        }
        #endregion DegorgementLiqueurMCRDetailViewInstance

        #region ProduitKeyProperty
        /// <summary>
        /// Procédure appelée suite à un changement de valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView.ProduitKeyProperty">ProduitKey</see>.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, EntityKey> e)
        {
            if (e.EntityView != this)
                return;
            if (e.EntityView.ProduitKey != null && !((Guid)e.CurrentValue["Id"]).IsNullOrEmpty())
            {
                // The product key holds the list row chosen in the lookup (a blank row, as a line
                // without product gets, is no product); its "Id" column is
                // copied into ProduitId so that ProduitAdditionnelUtilise, which depends on
                // ProduitId, can load the full product used on the next two lines.
                e.EntityView.ProduitId = (Guid)e.CurrentValue["Id"];

                Produit produit = e.EntityView.ProduitAdditionnelUtilise;
                FamArt famArt = FamArtUIRules.FamArtUtiliseCourant(produit, Module);
                // The weighted average cost is looked up for this product in the line's depot and
                // the parent disgorgement's company, using the product's packaging, vintage and
                // blend, with no fiscal state. When no depot is chosen yet, DepotId falls back to
                // Guid.Empty. The family's alcohol flag is passed along with the family itself.
                e.EntityView.PMPADetail = PrixRevientUIService.RecupererPMPA(produit.Id, e.EntityView.DepotId.GetValueOrDefault(), ((DegorgementView)(e.EntityView.ParentView)).SocieteId, produit.CondiProduitId, produit.MillesimeId, produit.CuveeId, ParametreCst.EtatFiscalLogeCode.Aucun, produit, famArt, famArt.VinAlc);
            }
            else
            {
                // With no product selected, the identifier is reset to Guid.Empty and the cost to
                // zero rather than left holding the old product's values.
                e.EntityView.ProduitId = Guid.Empty;
                e.EntityView.PMPADetail = 0;
            }
            // Any lot picked for the previous product no longer applies, so it is cleared on every
            // product change, including when the product is removed.
            e.EntityView.LotId = null;
        }
        #endregion ProduitKeyProperty

        #region LookupContenant
        /// <summary>
        /// Méthode appelée lors de l'initialisation du filtre de la lookup des contenants.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementLiqueurMCRDetailView_InitializeLookupContenants(object sender, InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI> e)
        {
            // The vessel lookup is narrowed by turning off barrels, groups, bottle lots and
            // disgorged bottle lots, in their plain, available and VPD forms, along with companies
            // and places. Only the vessel kinds left switched on in the filter can then be picked.
            e.Params.ContenantFiltre.TypeContenantBarrique = false;
            e.Params.ContenantFiltre.TypeContenantBarriqueDisponible = false;
            e.Params.ContenantFiltre.TypeContenantBarriqueVPD = false;
            e.Params.ContenantFiltre.TypeContenantGroupe = false;
            e.Params.ContenantFiltre.TypeContenantGroupeDisponible = false;
            e.Params.ContenantFiltre.TypeContenantGroupeVPD = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            e.Params.ContenantFiltre.EntreprisesDisponible = false;
            e.Params.ContenantFiltre.LieuxDisponible = false;
        }
        #endregion LookupContenant

        #region LookupDepot
        /// <summary>
        /// Méthode appelée lors de l'initialisation du filtre de la lookup des dépôts.
        /// </summary>
        /// <param name="sender">Objet ayant envoyé l'événement.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementLiqueurMCRDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // The allowed depot list is rebuilt each time the lookup opens; clearing it first
            // keeps depots from an earlier opening from piling up.
            e.Params.LstDepotsIdAAfficher.Clear();

            BusinessResult res;
            // The company-depot link of the parent disgorgement decides which tax entity the
            // allowed depots must share.
            DepotSociete depotSocieteCourant = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.DepotSocieteUIService>().DonnerElementParEntityKey(((DegorgementView)(base.ParentView)).SocieteId, ((DegorgementView)(base.ParentView)).DepotId, out res);
            // If that link cannot be read or does not exist, the list stays empty after the clear
            // above.
            if (this.CheckBusinessResult(res) && depotSocieteCourant != null)
            {
                BusinessResult<IEnumerable<DepotSociete>> resListeDepotSociete = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.DepotSocieteUIService>().DonnerListe();
                if (this.CheckBusinessResult(resListeDepotSociete))
                {
                    foreach (DepotSociete depotSociete in resListeDepotSociete.Value)
                    {
                        // Only depots belonging to the same tax entity as the parent's depot are
                        // offered. With several company links to one depot, the same DepotId can
                        // be added more than once.
                        if (depotSociete.EntrFiscId.IsEqual(depotSocieteCourant.EntrFiscId))
                        {
                            e.Params.LstDepotsIdAAfficher.Add(depotSociete.DepotId);
                        }
                    }
                }
            }
        }
        #endregion LookupDepot

        #region LookupProduit
        /// <summary>
        /// Méthode appelée lors de l'initialisation de la lookup des produits.
        /// </summary>
        /// <param name="sender">Instance de la Lookup.</param>
        /// <param name="e">Informations complémentaires sur l'événement.</param>
        private void DegorgementDetail_InitializeColumn(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // The product filter needs the parent's addition type, so nothing is narrowed when the
            // line is not hosted by a disgorgement view.
            if (!(this.ParentView is DegorgementView)) return;
            // The shared disgorgement rules set which additional products may be chosen for the
            // parent's addition type.
            Lanlavik.GC.GestionCom.Stock.DegorgementRules.InitialiserProduitAdditionnelListeFilter(e.Params, ((DegorgementView)(base.ParentView)).TypeAddition);
        }
        #endregion LookupProduit

        #endregion Appels de methodes initiaux

        #region Méthodes privées
        /// <summary>
        /// Renseigner la clé de la propriété ProduitKey d'un objet <see cref="DegorgementLiqueurMCRDetailView"/>
        /// avec les informations de la vue.
        /// </summary>
        /// <param name="view">La vue que l'on souhaite mettre à jour.</param>
        private void RenseignerProduitKey(DegorgementLiqueurMCRDetailView view)
        {
            // When ProduitId is empty, a blank list row is still wrapped in a key, so the view
            // always receives a non-null key after initialisation.
            ProduitListe prod = new ProduitListe();
            if (!this.ProduitId.IsNullOrEmpty())
            {
                prod.Id = this.ProduitId;
                // An empty info object goes with the identifier so the key's row has its info part
                // present even though only the Id is filled.
                prod.ProduitInfosListe = new ProduitInfosListe();
            }
            view.ProduitKey = EntityKey.Create(prod);
        }
        #endregion Méthodes privées

        #region Propriétés

        /// <summary>
        /// Obtient ou définit la propriété <see cref="Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView.ProduitKey">
        /// Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView.ProduitKey</see>.
        /// </summary>
        /// <value>La propriété <see cref="Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView.ProduitKey">
        /// Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementLiqueurMCRDetailView.ProduitKey</see>.</value>
        public EntityKey ProduitKey
        {
            get { return this.GetValue(ProduitKeyProperty); }
            set { this.SetValue(ProduitKeyProperty, value); }
        }

        /// <summary>
        /// Obtient l'unité du volume contenu. 
        /// </summary>
        /// <returns>L'unité du volume contenu (i.e. "L")</returns>
        public string UniteContenuL
        {
            // The litre unit is shown only once a volume has been entered, and an empty string is
            // shown otherwise.
            get { return (this.Volume != null) ? Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuL") : string.Empty; }
        }

        /// <summary>
        /// Obtient le <see cref="Lanlavik.GC.GestionCom.Produits.Produit">produit</see> additionnel utilisé.
        /// </summary>
        [DependOn("ProduitId")]
        public Produit ProduitAdditionnelUtilise
        {
            get
            {
                // An empty ProduitId gives null. Otherwise the product is reloaded from the
                // service on every read, and a failed load is raised through ThrowBusinessResult
                // rather than returned.
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult res;
                    Produit prod = this.Module
                        .InstanceFor<ProduitDataProvider>().ProduitUIService
                        .DonnerElement(this.ProduitId, out res);
                    base.ThrowBusinessResult(res);
                    return prod;
                }
                else
                    return null;

            }
        }

        /// <summary>
        /// Obtient le type de lecture de le propriété Lot.
        /// </summary>
        [DependOn("ProduitAdditionnelUtilise.IndicationLot")]
        public RightType LotRightType
        {
            // The lot field becomes read-only or editable according to the product's lot
            // indication flag, and it is re-evaluated when that flag changes.
            get
            {
                Produit produit = ProduitAdditionnelUtilise;
                return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(produit != null ? produit.IndicationLot : false);
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant.
        /// </summary>
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du dépôt.
        /// </summary>
        public Guid? DepotId
        {
            get { return this.GetValue(DepotIdProperty); }
            set { this.SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du lot.
        /// </summary>
        public Guid? LotId
        {
            get { return this.GetValue(LotIdProperty); }
            set { this.SetValue(LotIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du produit.
        /// </summary>
        public Guid ProduitId
        {
            get { return this.GetValue(ProduitIdProperty); }
            set { this.SetValue(ProduitIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le volume.
        /// </summary>
        public decimal? Volume
        {
            get { return this.GetValue(VolumeProperty); }
            set { this.SetValue(VolumeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du contenant.
        /// </summary>
        public Guid? ContenantId
        {
            get { return this.GetValue(ContenantIdProperty); }
            set { this.SetValue(ContenantIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le PMPA du détail.
        /// </summary>
        public double? PMPADetail
        {
            get { return this.GetValue(PMPADetailProperty); }
            set { this.SetValue(PMPADetailProperty, value); }
        }
        #endregion Propriétés
    }
}
