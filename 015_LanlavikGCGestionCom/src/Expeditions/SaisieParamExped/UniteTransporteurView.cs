namespace Lanlavik.GC.GestionCom.Expeditions.SaisieParamExped
{
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    
    public class UniteTransporteurView : EntityViewBase<UniteTransporteur>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<UniteTransporteur, UniteTransporteurView> UniteTransporteurViewInstance =
            new EntityInstanceProperty<UniteTransporteur, UniteTransporteurView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<UniteTransporteur, UniteTransporteurView, Guid> TransporteurIdProperty =
            new EntityValueProperty<UniteTransporteur, UniteTransporteurView, Guid>("TransporteurId");

        [DependOn("ConditionnementId")]
        public string ConditionnementCode
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult businessResult;
                    var produit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(ConditionnementId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    if (produit != null)
                        return produit.Code;
                }
                return string.Empty;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TransporteurId
        {
            get
            {
                return this.GetValue<Guid>(TransporteurIdProperty);
            }
            set
            {
                this.SetValue(TransporteurIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<UniteTransporteur, UniteTransporteurView, Guid> ConditionnementIdProperty =
            new EntityValueProperty<UniteTransporteur, UniteTransporteurView, Guid>("ConditionnementId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ConditionnementId
        {
            get
            {
                return this.GetValue<Guid>(ConditionnementIdProperty);
            }
            set
            {
                this.SetValue(ConditionnementIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<UniteTransporteur, UniteTransporteurView, Nullable<double>> CoefProperty =
            new EntityValueProperty<UniteTransporteur, UniteTransporteurView, Nullable<double>>("Coef");

        static UniteTransporteurView()
        {
            CoefProperty.FixedDecimal = true;
            CoefProperty.FormatText = "#0.00";
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Coef
        {
            get
            {
                return this.GetValue<Nullable<double>>(CoefProperty);
            }
            set
            {
                this.SetValue(CoefProperty, value);
            }
        }
    }
}
