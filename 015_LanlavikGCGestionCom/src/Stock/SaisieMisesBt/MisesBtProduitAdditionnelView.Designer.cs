namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.Parametres.Lookup;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;

    partial class MisesBtProduitAdditionnelView
    {
        /// <summary>
        /// Instance property descriptor that gets sets values of the <see cref="MisesBtProduitAdditionnelViewInstance"/> property for the <see cref="MisesBtProduitAdditionnelView"/> view instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView> MisesBtProduitAdditionnelViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView>();
        
        /// <summary>
        /// Entity value property descriptor that gets and sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.DepotId"/> property of the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<System.Guid>> DepotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<System.Guid>>("DepotId");
        
        /// <summary>
        /// Entity value property descriptor that gets and sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.LotId"/> property of the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<System.Guid>> LotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<System.Guid>>("LotId");
        
        /// <summary>
        /// Entity value property descriptor that gets and sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.ProduitAdditionnelId"/> property of the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Guid> ProduitAdditionnelIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Guid>("ProduitAdditionnelId");
        
        /// <summary>
        /// Entity value property descriptor that gets and sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.Volume"/> property of the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<decimal>> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<decimal>>("Volume");
        
        /// <summary>
        /// Entity value property descriptor that gets and sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.Id"/> property of the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Guid>("Id");
        
        static MisesBtProduitAdditionnelView()
        {
            MisesBtProduitAdditionnelViewInstance.Validating += MisesBtProduitAdditionnelViewInstance_Validating;
            VolumeProperty.MinValue = 0;
            VolumeProperty.MaxValue = 9999.9999;
            ProduitAdditionnelLookupModule.LookupEvents[ProduitAdditionnelIdProperty].Initialize += FiltreProduitAdditionnel_Initialize;
            ProduitAdditionnelIdProperty.Changed += ProduitAdditionnelIdProperty_Changed;
        }

        /// <summary>
        /// Dernière vue abonnée au filtre du lookup lot : seule la plus récente le remplit.
        /// </summary>
        private static MisesBtProduitAdditionnelView _vueCourante;

        public MisesBtProduitAdditionnelView()
        {
            if (_vueCourante != null)
            {
                LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize -= _vueCourante.FiltreLot_Initialize;
            }
            _vueCourante = this;
            LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += this.FiltreLot_Initialize;
        }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.DepotId"/> property value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DepotId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(DepotIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid>>(DepotIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.LotId"/> property value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(LotIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid>>(LotIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.ProduitAdditionnelId"/> property value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitAdditionnelId
        {
            get
            {
                return base.GetValue<System.Guid>(ProduitAdditionnelIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(ProduitAdditionnelIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.Volume"/> property value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get
            {
                return base.GetValue<System.Nullable<decimal>>(VolumeProperty);
            }
            set
            {
                base.SetValue<System.Nullable<decimal>>(VolumeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.GC.GestionCom.Stock.MisesBtProduitAdditionnel.Id"/> property value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
		private static void FiltreProduitAdditionnel_Initialize(object sender, InitializeLookupModuleEventArgs<PdtAdditionnelLookupFilter> e)
		{
			e.Params.TypeProduitAdditionnel = TypePdtAdditionnelEnum.Oenologique;
		}
		
		private void FiltreLot_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
		{
            e.Params.ProduitId = ProduitAdditionnelId;
			e.Params.DepotId = DepotId;
			e.Params.LotId = LotId;
		}
    }
}
