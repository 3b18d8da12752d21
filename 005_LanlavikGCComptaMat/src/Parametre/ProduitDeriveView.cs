using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class ProduitDeriveView : EntityViewBase<ProduitDerive>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitDerive, ProduitDeriveView> ProduitDeriveViewInstance;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitDerive, ProduitDeriveView, string> IdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Id
        {
            get
            {
                return this.GetValue(ProduitDeriveView.IdProperty);
            }
            set
            {
                this.SetValue(ProduitDeriveView.IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitDerive, ProduitDeriveView, string> LibelleProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return this.GetValue(ProduitDeriveView.LibelleProperty);
            }
            set
            {
                this.SetValue(ProduitDeriveView.LibelleProperty, value);
            }
        }
        static ProduitDeriveView()
        {
            ProduitDeriveView.ProduitDeriveViewInstance = new EntityInstanceProperty<ProduitDerive, ProduitDeriveView>();
            ProduitDeriveView.IdProperty = new EntityValueProperty<ProduitDerive, ProduitDeriveView, string>("Id");
            ProduitDeriveView.LibelleProperty = new EntityValueProperty<ProduitDerive, ProduitDeriveView, string>("Libelle");
        }
        public ProduitDeriveView()
        {
        }
    }
}
