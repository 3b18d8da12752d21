namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    using System;
    using System.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Windows.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    
    
    /// <summary>
    /// Représente la description de vue pour l'entité 'DegorgementRetourDoseuse'.
    /// </summary>
    public partial class DegorgementRetourDoseuseView
    {
        
        /// <summary>
        /// Représente l'instance de la propriété d'entité 'DegorgementRetourDoseuse'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView> DegorgementRetourDoseuseViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView>();
        
        /// <summary>
        /// Représente la propriété d'entité 'DegorgementRetourDoseuseViewId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid> DegorgementIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid>("DegorgementId");
        
        /// <summary>
        /// Représente la propriété d'entité 'DegorgementRetourDoseuseViewDepotId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid> DepotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid>("DepotId");
        
        /// <summary>
        /// Représente la propriété d'entité 'DegorgementRetourDoseuseViewContenantId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Nullable<System.Guid>> ContenantIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Nullable<System.Guid>>("ContenantId");
        
        /// <summary>
        /// Représente la propriété d'entité 'DegorgementRetourDoseuseViewProduitId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid> ProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Guid>("ProduitId");
        
        /// <summary>
        /// Représente la propriété d'entité 'DegorgementRetourDoseuseViewVolume'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Nullable<decimal>> VolumeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView, System.Nullable<decimal>>("Volume");

        /// <summary>
        /// Initialise le format de saisie du volume.
        /// </summary>
        static DegorgementRetourDoseuseView()
        {
            VolumeProperty.FixedDecimal = true;
            VolumeProperty.FixedInteger = true;
            VolumeProperty.InputFormatText = "##0.######";
            VolumeProperty.MinValue = 0;
            // The instance and property events are shared by every view: one subscription hands each to the view it concerns.
            DegorgementRetourDoseuseViewInstance.SetDefaultValues += (sender, e) => e.EntityView.DegorgementRetourDoseuseViewInstance_SetDefaultValues(sender, e);
            DegorgementRetourDoseuseViewInstance.Initialized += (sender, e) => e.EntityView.DegorgementRetourDoseuseViewInstance_Initialized(sender, e);
            DegorgementRetourDoseuseViewInstance.Validating += (sender, e) => e.EntityView.DegorgementRetourDoseuseViewInstance_Validating(sender, e);
            VolumeProperty.Changing += (sender, e) => e.EntityView.VolumeProperty_Changing(sender, e);
            ProduitIdProperty.Changed += (sender, e) => e.EntityView.ProduitIdProperty_Changed(sender, e);
            ProduitKeyProperty.Changed += (sender, e) => e.EntityView.ProduitKeyProperty_Changed(sender, e);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DegorgementId
        {
            get
            {
                return this.GetValue(DegorgementIdProperty);
            }
            set
            {
                this.SetValue(DegorgementIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId
        {
            get
            {
                return this.GetValue(DepotIdProperty);
            }
            set
            {
                this.SetValue(DepotIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ContenantId
        {
            get
            {
                return this.GetValue(ContenantIdProperty);
            }
            set
            {
                this.SetValue(ContenantIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return this.GetValue(ProduitIdProperty);
            }
            set
            {
                this.SetValue(ProduitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get
            {
                return this.GetValue(VolumeProperty);
            }
            set
            {
                this.SetValue(VolumeProperty, value);
            }
        }

        // The lookup events carry no view: the latest view alone fills their filters, and the earlier ones are let go.
        private static DegorgementRetourDoseuseView abonneCourant;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DegorgementRetourDoseuseView"/>.
        /// </summary>
        public DegorgementRetourDoseuseView()
        {
            if (abonneCourant != null)
            {
                Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Cuverie.Inventaire.Lookup.ListeContenantsLookupModule, Lanlavik.GC.Cuverie.Inventaire.ContenantListe, Lanlavik.GC.Cuverie.Inventaire.Views.ContenantListeView, System.Guid, Lanlavik.GC.Cuverie.Inventaire.ContenantListeLookupFilterUI, Lanlavik.GC.Cuverie.Inventaire.Views.ContenantListeLookupFilterUIView>.LookupEvents[ContenantIdProperty].Initialize -= abonneCourant.DegorgementRetourDoseuseView_Initialize_Lookup_Produit;
                Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule, Lanlavik.GC.GestionCom.Stock.Depot, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Depot>, System.Guid, Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>.LookupEvents[DepotIdProperty].Initialize -= abonneCourant.DegorgementRetourDoseuseView_Initialize;
                Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeLookupModule, Lanlavik.GC.GestionCom.Produits.ProduitListe, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeView, Lanlavik.Data.EntityKey, Lanlavik.GC.GestionCom.Produits.ProduitListeFilter, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeFilterView>.LookupEvents[ProduitKeyProperty].Initialize -= abonneCourant.DegorgementRetourDoseuseView_InitializeLookupProduit;
            }
            abonneCourant = this;
            // Initialize lookup events
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Cuverie.Inventaire.Lookup.ListeContenantsLookupModule, Lanlavik.GC.Cuverie.Inventaire.ContenantListe, Lanlavik.GC.Cuverie.Inventaire.Views.ContenantListeView, System.Guid, Lanlavik.GC.Cuverie.Inventaire.ContenantListeLookupFilterUI, Lanlavik.GC.Cuverie.Inventaire.Views.ContenantListeLookupFilterUIView>.LookupEvents[ContenantIdProperty].Initialize += this.DegorgementRetourDoseuseView_Initialize_Lookup_Produit;
            // Initialize lookup events
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule, Lanlavik.GC.GestionCom.Stock.Depot, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Depot>, System.Guid, Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>.LookupEvents[DepotIdProperty].Initialize += this.DegorgementRetourDoseuseView_Initialize;
            // Initialize lookup events
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeLookupModule, Lanlavik.GC.GestionCom.Produits.ProduitListe, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeView, Lanlavik.Data.EntityKey, Lanlavik.GC.GestionCom.Produits.ProduitListeFilter, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeFilterView>.LookupEvents[ProduitKeyProperty].Initialize += this.DegorgementRetourDoseuseView_InitializeLookupProduit;
        }

        private void DegorgementRetourDoseuseViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView> e)
        {
            e.NewEntity.Volume = 0m;
        }

        private void DegorgementRetourDoseuseViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView> e)
        {
            RenseignerProduitKey();
        }

        private void DegorgementRetourDoseuseViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.DegorgementRetourDoseuse, global::Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementRetourDoseuseView> e)
        {
            e.BusinessResult.Merge(Lanlavik.GC.GestionCom.Stock.DegorgementRules.ControlerRetourDoseuse(e.EntityView.UpdatingEntity));
            
        }
    }
}
