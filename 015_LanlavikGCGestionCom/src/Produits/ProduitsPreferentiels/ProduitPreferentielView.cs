using Lanlavik.Data;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Lookup.Services;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels
{
    public class ProduitPreferentielView : EntityViewBase<ProduitPreferentiel>
    {
        public static readonly ViewValueProperty<ProduitPreferentielView, Color> CouleurProduitProperty =
        new ViewValueProperty<ProduitPreferentielView, Color>(
            "CouleurProduit",
            ViewPropertyOptions.StoreInViewModel);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitPreferentiel, ProduitPreferentielView> ProduitPreferentielViewInstance = new EntityInstanceProperty<ProduitPreferentiel, ProduitPreferentielView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, string> CouleurTPVProperty = new EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, string>("CouleurTPV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, string> LibelleTPVProperty = new EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, string>("LibelleTPV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Guid> ParamGenCaisseIdProperty = new EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Guid>("ParamGenCaisseId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Int32?> PositionProperty = new EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Int32?>("Position");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Guid> ProduitIdProperty = new EntityValueProperty<ProduitPreferentiel, ProduitPreferentielView, Guid>("ProduitId");

        static ProduitPreferentielView()
        {
            ProduitPreferentielViewInstance.SetDefaultValues += ProduitPreferentielViewInstance_SetDefaultValues;
            ProduitPreferentielViewInstance.Initialized += ProduitPreferentielViewInstance_Initialized;
            ProduitPreferentielViewInstance.Validating += ProduitPreferentielViewInstance_Validating;
            LibelleTPVProperty.Changing += LibelleTPVProperty_Changing;

            LibelleTPVProperty.MaxLength = 90;
            CouleurTPVProperty.Changed += CouleurTPVProperty_Changed;
            CouleurProduitProperty.Changed += CouleurProduitProperty_Changed;
            ProduitIdProperty.Changed += ProduitIdProperty_Changed;
        }

        private static void ProduitPreferentielViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ProduitPreferentiel, ProduitPreferentielView> e)
        {
            e.NewEntity.CouleurTPV = TPVCst.CouleurParDefautProduit;
        }

        private static void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProduitPreferentiel, ProduitPreferentielView, Guid> e)
        {
            e.EntityView.LibelleTPV = e.EntityView.LibelleCourt;
        }

        private static void LibelleTPVProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ProduitPreferentiel, ProduitPreferentielView, string> e)
        {
            if (string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                e.BusinessResult.AddError(() => e.EntityView.LibelleTPV, BusinessErrorKindsGestionCom.ParamGenCaisse.LibelleTPVObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.LibelleTPVObligatoire);
            }
        }

        private static void ProduitPreferentielViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ProduitPreferentiel, ProduitPreferentielView> e)
        {
            if (e.EntityView != null)
            {
                if (!string.IsNullOrEmpty(e.EntityView.CouleurTPV))
                {
                    e.EntityView.CouleurProduit = (Color)ColorConverter.ConvertFromString(e.EntityView.CouleurTPV);
                }
                else
                {
                    e.EntityView.CouleurProduit = (Color)ColorConverter.ConvertFromString(TPVCst.CouleurParDefautProduit);
                }
            }
        }

        private static void CouleurTPVProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProduitPreferentiel, ProduitPreferentielView, string> e)
        {
            if (e.EntityView != null && e.PropertyChangeTrigger == PropertyChangeTrigger.Update)
            {
                if (!string.IsNullOrEmpty(e.CurrentValue))
                {
                    e.EntityView.CouleurProduit = (Color)ColorConverter.ConvertFromString(e.CurrentValue);
                }
                else
                {
                    e.EntityView.CouleurProduit = (Color)ColorConverter.ConvertFromString(TPVCst.CouleurParDefautProduit);
                }
            }
        }

        private static void CouleurProduitProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProduitPreferentiel, ProduitPreferentielView, Color> e)
        {
            e.EntityView.CouleurTPV = e.CurrentValue.ToString();
        }

        [DependOn("ProduitId")]
        public string LibelleCourt
        {
            get
            {
                if (!ProduitId.IsNullOrEmpty())
                {
                    BusinessResult lBusinessResult;

                    Produit lProduit = this.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(this.ProduitId, out lBusinessResult);
                    this.CheckBusinessResult(lBusinessResult);


                    if (lProduit != null)
                    {
                        return lProduit.LibCourt;
                    }
                }
                return string.Empty;
            }
        }

        private static void ProduitPreferentielViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ProduitPreferentiel, ProduitPreferentielView> e)
        {
            e.BusinessResult.Merge(ProduitPreferentielRules.Valider(e.EntityView.UpdatingEntity));
        }

        public Color CouleurProduit
        {
            get { return this.GetValue(CouleurProduitProperty); }
            set { this.SetValue(CouleurProduitProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CouleurTPV
        {
            get
            {
                return this.GetValue(CouleurTPVProperty);
            }
            set
            {
                this.SetValue(CouleurTPVProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleTPV
        {
            get
            {
                return this.GetValue(LibelleTPVProperty);
            }
            set
            {
                this.SetValue(LibelleTPVProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ParamGenCaisseId
        {
            get
            {
                return this.GetValue(ParamGenCaisseIdProperty);
            }
            set
            {
                this.SetValue(ParamGenCaisseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Int32? Position
        {
            get
            {
                return this.GetValue(PositionProperty);
            }
            set
            {
                this.SetValue(PositionProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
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
    }
}
