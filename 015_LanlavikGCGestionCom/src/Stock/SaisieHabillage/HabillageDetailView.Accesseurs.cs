namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    public partial class HabillageDetailView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.HabillageDetail>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotHabilleId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(LotHabilleIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(LotHabilleIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotUtiliseId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(LotUtiliseIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(LotUtiliseIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeUtiliseId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(MillesimeUtiliseIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(MillesimeUtiliseIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication.MvtStockInstructionView MvtStockInstruction
        {
            get
            {
                return base.GetValue<Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication.MvtStockInstructionView>(MvtStockInstructionProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> NomencHabilleId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(NomencHabilleIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(NomencHabilleIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> NomencUtiliseId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(NomencUtiliseIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(NomencUtiliseIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PdtUtiliseDetentionDroitId
        {
            get
            {
                return base.GetValue<string>(PdtUtiliseDetentionDroitIdProperty);
            }
            set
            {
                base.SetValue<string>(PdtUtiliseDetentionDroitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitHabilleId
        {
            get
            {
                return base.GetValue<System.Guid>(ProduitHabilleIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(ProduitHabilleIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitUtiliseId
        {
            get
            {
                return base.GetValue<System.Guid>(ProduitUtiliseIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(ProduitUtiliseIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PuHabille
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(PuHabilleProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(PuHabilleProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtHabille
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(QtHabilleProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(QtHabilleProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtUtilise
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(QtUtiliseProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(QtUtiliseProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockHabilleId
        {
            get
            {
                return base.GetValue<string>(UniteStockHabilleIdProperty);
            }
            set
            {
                base.SetValue<string>(UniteStockHabilleIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockUtiliseId
        {
            get
            {
                return base.GetValue<string>(UniteStockUtiliseIdProperty);
            }
            set
            {
                base.SetValue<string>(UniteStockUtiliseIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<HabillageFournitureView> Fourniture
        {
            get
            {
                return base.GetValue<Lanlavik.Windows.Data.ListView<HabillageFournitureView>>(FournitureProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Degre
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(DegreProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(DegreProperty, value);
            }
        }
    }
}
