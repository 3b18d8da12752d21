namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    using System.CodeDom.Compiler;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    public partial class VendeurUIView : EntityViewBase<VendeurUI>
    {
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<VendeurUI, VendeurUIView> VendeurUIViewInstance = new EntityInstanceProperty<VendeurUI, VendeurUIView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<VendeurUI, VendeurUIView, string> CommentaireProperty = new EntityValueProperty<VendeurUI, VendeurUIView, string>("Commentaire");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<VendeurUI, VendeurUIView, Vendeur, VendeurView> TiersProperty = new EntityReferenceProperty<VendeurUI, VendeurUIView, Vendeur, VendeurView>("Tiers");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get
            {
                return this.GetValue(CommentaireProperty);
            }
            set
            {
                this.SetValue(CommentaireProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public VendeurView Tiers
        {
            get
            {
                return this.GetValue(TiersProperty);
            }
        }
    }
}
