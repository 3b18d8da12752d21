using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Basket;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.DonneesReference;
using Lanlavik.GC.GestionCom.Produits.Filtres;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.TPV.Catalogue;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Lanlavik.GC.GestionCom.UIEntities.Produits;
using Lanlavik.GC.GestionCom.UIEntities.Produits.Filtres;
using Lanlavik.GC.GestionCom.UIEntities.TPV;
using Lanlavik.Rights;
using Lanlavik.Validations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.ValidationRules;
using Lanlavik.Windows.Lookups.Internal;
using System.Globalization;
using System.Linq;
using Lanlavik.GC.GestionCom.TiersExtensions;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.Common.Documents;
using Lanlavik.GC.GestionCom.UI;
using CO.ExternalEntities.Enumerations;
using Lanlavik.GC.Common.UI;
using Tools.IP.GC;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Vue de IProduitBaseUI
    /// </summary>
    public class ProduitBaseUIView : EntityViewBase<ProduitBaseUI>
    {
        #region C.A
        public ProduitBaseUIView()
        {
            ProduitBaseView.ListeProduitDescriptionNullableProperty.CurrentItemChange += this.ListeProduitDescriptionProperty_CurrentItemChange;
            LangueDescriptionAfficheProperty.Changed += this.LangueDescriptionAfficheProperty_Changed;
            UILookupModuleBase<LangueProduitDescriptionLookupModule, ValueEntity<string>, EntityViewBase<ValueEntity<string>>, string, ProduitBaseUI, ProduitBaseUIView>.LookupEvents[LangueDescriptionAfficheProperty].Initialize += this.LookupLangue_Initialize;
        }
        #endregion
        #region VR
        #region VR.Identification Produit
        #region Identifiant du produit (équivalent du Guid du Produit).
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public System.Guid Id
        {
            get
            {
                if (this.ProduitBase != null)
                {
                    return this.ProduitBase.Id;
                }
                return System.Guid.Empty;
            }
        }
        #region Reference produit)
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public string Code
        {
            get
            {
                if (this.ProduitBase != null)
                {
                    return this.ProduitBase.Code;
                }
                return string.Empty;
            }
        }
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public string LibCourt
        {
            get
            {
                if (this.ProduitBase != null)
                {
                    return this.ProduitBase.LibCourt;
                }
                return string.Empty;
            }
        }
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public double? StockDisponible
        {
            get
            {
                double? stockDisponible = 0;
                if (this.ProduitBase != null && this.ProduitBase.ListeStockNullable != null && this.ProduitBase.ListeStockNullable.Count > 0)
                {
                    stockDisponible =
                        this.ProduitBase.ListeStockNullable.Sum(
                            (item) =>
                            item.QtPhysique - item.QtBCVente - item.QtBRVente + item.QtBCAchat);
                }
                return stockDisponible;
            }
        }
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public decimal? PrixTPV
        {
            get
            {
                if (this.ProduitBase != null)
                {
                    string categorieTap = "";
                    ICatalogueModule moduleCatalogue = this.Module as ICatalogueModule; // module en cours
                    if (moduleCatalogue != null)
                    {
                        // Le module actuel est un catalogue, on récupère la catégorie tarifaire à appliquer
                        categorieTap = moduleCatalogue.CategorieTarifaire;
                    }
                    else
                    {
                        // Le module actuel n'est pas un catalogue, il est probable qu'il s'agisse d'une pop-up de filtre (couleur, taille, etc)
                        this.CheckBusinessError(BusinessErrorKindsGestionCom.CatalogueTPV.CategorieTarifaireIntrouvable, BusinessErrorResGestionCom.CatalogueTPV.CategorieTarifaireIntrouvable);
                    } // fermeture IF moduleCatalogue != null
                    return TPVRules.DonnerPrixTPV(this.ProduitBase.Entity, this.ProduitBase.UniteVenteCode, categorieTap, 1);
                }
                return null;
            }
        }
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public string PrixTPVFormat
        {
            get
            {
                BusinessResult resultat;
                Devise devise = this.Module.InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription).DonnerDeviseCourante(out resultat);
                return ((this.PrixTPV ?? decimal.Zero).ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentUICulture));
            }
        }
        [DependOn("ProduitBase.ListeProduitDescriptionNullable.CurrentPosition")]
        [DependOn("LangueDescriptionAffiche")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public ProduitDescriptionView DescriptionAffichee
        {
            get
            {
                if (this.ProduitBase != null && this.ProduitBase.ListeProduitDescriptionNullable != null && this.ProduitBase.ListeProduitDescriptionNullable.Count > 0)
                {
                    if (!string.IsNullOrEmpty(this.ProduitBase.ListeProduitDescriptionNullable.CurrentItem.Langue))
                    {
                        this.LangueDescriptionAffiche = this.ProduitBase.ListeProduitDescriptionNullable.CurrentItem.Langue;
                    }
                    return this.ProduitBase.ListeProduitDescriptionNullable.CurrentItem;
                }
                else
                if (this.ProduitBase != null)
                {
                    BusinessResult result;
                    ProduitBase produitRes = this.Module.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(
                        Id,
                        ProduitBaseChargementEnum.ListeDescriptionsPourUnProduit,
                        out result);
                    this.Module.CheckBusinessResult(result);
                    List<ProduitDescription> lstDescriptions = (produitRes != null && produitRes.ListeProduitDescriptionNullable != null)
                        ? produitRes.ListeProduitDescriptionNullable.ToList<ProduitDescription>()
                        : null;
                    if (lstDescriptions != null && lstDescriptions.Count > 0)
                    {
                        ProduitBaseView.ListeProduitDescriptionNullableProperty.CreateViewFromEntity(
                            this.ProduitBase,
                            new List<ProduitDescription>());
                        this.ProduitBase.ListeProduitDescriptionNullable.AddRangeEntity(lstDescriptions);
                        //Selectionner la ligne de description correspondant à la langue par défaut ou au moins à la première langue
                        if (this.ProduitBase.ListeProduitDescriptionNullable != null && this.ProduitBase.ListeProduitDescriptionNullable.Count > 1)
                        {
                            //1.Cas où la langue par défaut est FR (on le suppose) ou si on n'a pas la même valeur en paramétrage en RTE
                            string langueParDefaut = "FR";
                            if (!string.IsNullOrEmpty(InfosAppliUIContext.DefaultContext.LangueDefaut))
                            {
                                langueParDefaut = InfosAppliUIContext.DefaultContext.LangueDefaut;
                            }
                            ProduitDescriptionView descriptionToSet = this.ProduitBase.ListeProduitDescriptionNullable.FirstOrDefault(desc => desc.Langue == langueParDefaut);
                            //2. Si une description existe dans la langue par défaut, on la sélectionne
                            if (descriptionToSet != null)
                            {
                                this.ProduitBase.ListeProduitDescriptionNullable.MoveCurrentTo(descriptionToSet);
                            }
                            //3. Sinon, la langue par défaut est li  à une autre valeur, donc on prend la première langue
                        }
                        if (this.ProduitBase.ListeProduitDescriptionNullable != null && this.ProduitBase.ListeProduitDescriptionNullable.CurrentItem == null)
                        {
                            this.ProduitBase.ListeProduitDescriptionNullable.MoveCurrentToFirst();
                        }
                        return this.ProduitBase.ListeProduitDescriptionNullable.CurrentItem;
                    }
                }
                return null;
            }
        }
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public ProduitImageView ImagesProduit
        {
            get
            {
                if (this.ProduitBase.ProduitImage == null)
                {
                    BusinessResult result;
                    ProduitBase produitRes = this.Module.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(Id, ProduitBaseChargementEnum.ProduitImage, out result);
                    this.Module.CheckBusinessResult(result);
                    if (produitRes != null)
                    {
                        this.ProduitBase.Entity.ProduitImage = produitRes.ProduitImage;
                        this.ProduitBase.ProduitImage.Refresh();
                    }
                }
                return this.ProduitBase.ProduitImage;
            }
        }
        #region Force l'affichage de la description de l'article dans une langue donnée.
        #endregion
        public static readonly ViewValueProperty<ProduitBaseUI, ProduitBaseUIView, string> LangueDescriptionAfficheProperty = new ViewValueProperty<ProduitBaseUI, ProduitBaseUIView, string>("LangueDescriptionAffiche");
        #region Force l'affichage de la description de l'article dans une langue donnée.
        #endregion
        public string LangueDescriptionAffiche
        {
            get { return this.GetValue(LangueDescriptionAfficheProperty); }
            set { this.SetValue(LangueDescriptionAfficheProperty, value); }
        }
        [DependOn("StockDisponible")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public string StockDisponibleEntreParentheses
        {
            get
            {
                string formatQuantite = TPVUIRules.DonnerFormatQuantite(this.ProduitBase.Entity, this.Module);
                if (this.StockDisponible.HasValue)
                {
                    if (this.StockDisponible > 0)
                    {
                        string stockFormatAvecDecimale = "(" + StockDisponible.Value.ToString(CultureInfo.CurrentCulture) + ")";
                        string stockFormatSansDecimale = "(" + StockDisponible.Value.ToString(formatQuantite, CultureInfo.CurrentCulture) + ")";
                        bool alarmeBalance = ParametersGC.Default.LienBalance.UtiliserBalance.Value && TPVRules.EstProduitPese(this.ProduitBase.Entity);
                        if (stockFormatAvecDecimale.Length <= stockFormatSansDecimale.Length && !alarmeBalance)
                            return stockFormatAvecDecimale;
                        else
                            return stockFormatSansDecimale;
                    }
                }
                return "(0)";
            }
        }
        /// <summary>
        /// Evènement émis lorsque l'item courant de la liste des descriptions change
        /// </summary>
        /// <param name="sender">bloc produit</param>
        /// <param name="e">Permet de récupérer le nouvel item courant en cas de changement de positionnement dans la liste</param>
        private void ListeProduitDescriptionProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<ProduitDescriptionView> e)
        {
            if (e.NewCurrentItem != null && e.NewCurrentItem.Langue != this.LangueDescriptionAffiche
                && this.ProduitBase != null && this.ProduitBase.Entity.ListeProduitDescriptionNullable != null
                && this.ProduitBase.Entity.ListeProduitDescriptionNullable.Contains(e.NewCurrentItem.Entity))
            {
                this.LangueDescriptionAffiche = e.NewCurrentItem.Langue;
            }
        }
        /// <summary>
        /// Evènement émis lorsque la langue est systématiquement forcé au changement de la propriété LangueDescriptionAffiche
        /// </summary>
        /// <param name="sender">bloc produit</param>
        /// <param name="e">Permet de récupérer le changement</param>
        private void LangueDescriptionAfficheProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProduitBaseUI, ProduitBaseUIView, string> e)
        {
            if (e.EntityView.ProduitBase.ListeProduitDescriptionNullable != null && e.EntityView.ProduitBase.ListeProduitDescriptionNullable.Count > 0)
            {
                ProduitDescriptionView descriptionToSet =
                    e.EntityView.ProduitBase.ListeProduitDescriptionNullable.FirstOrDefault(desc => desc.Langue == e.CurrentValue);
                if (descriptionToSet != null && descriptionToSet != e.EntityView.ProduitBase.ListeProduitDescriptionNullable.CurrentItem)
                {
                    e.EntityView.ProduitBase.ListeProduitDescriptionNullable.MoveCurrentTo(descriptionToSet);
                }
            }
        }
        /// <summary>
        /// Passe les infos au lookup afin de controler les valeurs retournees
        /// </summary>
        /// <param name="sender">lookup</param>
        /// <param name="e">parametres de retour</param>
        private void LookupLangue_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitBaseUI> e)
        {
            e.Params.ProduitBase = this.ProduitBase.Entity;
        }

        #region Droit de la propriété Lookup sur la Langue
        #endregion
        [DependOn("ProduitBase.ListeProduitDescriptionNullable.Count")]
        [DependOn("LangueDescriptionAffiche")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public RightType LookupLangueRightType
        {
            get
            {
                if (this.ProduitBase != null && this.ProduitBase.ListeProduitDescriptionNullable != null && this.ProduitBase.ListeProduitDescriptionNullable.Count > 1)
                {
                    return RightType.FullAccess;
                }
                return RightType.ReadOnly;
            }
        }
        #endregion
        #region VR.Identification produit
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Couleur de la caractéristique affichée dans catalogue, utile pour les boutons boutons caracteristiques
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public static readonly EntityValueProperty<ProduitBaseUI, ProduitBaseUIView, string> CouleurValeurFiltreCatalogueCouranteProperty = new EntityValueProperty<ProduitBaseUI, ProduitBaseUIView, string>("CouleurValeurFiltreCatalogueCourante");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Couleur de la caractéristique affichée dans catalogue, utile pour les boutons boutons caracteristiques
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public string CouleurValeurFiltreCatalogueCourante
        {
            get { return this.GetValue(CouleurValeurFiltreCatalogueCouranteProperty); }
            set { this.SetValue(CouleurValeurFiltreCatalogueCouranteProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Référence sur le produit de base
        #endregion
        public static readonly EntityReferenceProperty<ProduitBaseUI, ProduitBaseUIView, ProduitBase, ProduitBaseView> ProduitBaseProperty = new EntityReferenceProperty<ProduitBaseUI, ProduitBaseUIView, ProduitBase, ProduitBaseView>("ProduitBase");
        #region Référence sur le produit de base
        #endregion
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public ProduitBaseView ProduitBase
        {
            get
            {
                return this.GetValue(ProduitBaseProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Ordre d'affichage de la catégorie du produit
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public static readonly EntityValueProperty<ProduitBaseUI, ProduitBaseUIView, System.Nullable<Int32>> OrdreAffichageCategorieProperty = new EntityValueProperty<ProduitBaseUI, ProduitBaseUIView, System.Nullable<Int32>>("OrdreAffichageCategorie");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Ordre d'affichage de la catégorie du produit
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public System.Nullable<Int32> OrdreAffichageCategorie
        {
            get { return this.GetValue(OrdreAffichageCategorieProperty); }
            set { this.SetValue(OrdreAffichageCategorieProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        #region Entité sous-jacente.
        #endregion
        [SuppressMessage("Lanlavik.ViewRule", "VR0008:PropertyShouldUseInputPropertyAsSource", Justification = "Build automatique.")]
        [SuppressMessage("Lanlavik.ViewRule", "VR0012:PropertyShouldNotBeLabel", Justification = "Build automatique.")]
        public static readonly EntityInstanceProperty<ProduitBaseUI, ProduitBaseUIView> ProduitBaseUIViewInstance = new EntityInstanceProperty<ProduitBaseUI, ProduitBaseUIView>();
        #endregion
        #endregion
    }
}
