using System.CodeDom.Compiler;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtAdditionUIView : EntityViewBase<MisesBtAdditionUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MisesBtAdditionUI, MisesBtAdditionUIView> MisesBtAdditionUIViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBtAdditionUI, MisesBtAdditionUIView, TypeAdditionEnum> TypeAdditionProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBtAdditionUI, MisesBtAdditionUIView, MisesBtLiqueur, MisesBtLiqueurView> LiqueursProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBtAdditionUI, MisesBtAdditionUIView, MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView> ProduitsAdditionnelsProperty;

        static MisesBtAdditionUIView()
        {
            MisesBtAdditionUIViewInstance = new EntityInstanceProperty<MisesBtAdditionUI, MisesBtAdditionUIView>();
            TypeAdditionProperty = new EntityValueProperty<MisesBtAdditionUI, MisesBtAdditionUIView, TypeAdditionEnum>("TypeAddition");
            LiqueursProperty = new EntityListProperty<MisesBtAdditionUI, MisesBtAdditionUIView, MisesBtLiqueur, MisesBtLiqueurView>("Liqueurs");
            ProduitsAdditionnelsProperty = new EntityListProperty<MisesBtAdditionUI, MisesBtAdditionUIView, MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView>("ProduitsAdditionnels");

            MisesBtAdditionUIViewInstance.Initialized += MisesBtAdditionUIViewInstance_Initialized;
            LiqueursProperty.PreviewAddItem += LiqueursProperty_PreviewAddItem;
        }

        public MisesBtAdditionUIView()
        {
            ListeContenusLookupModule.LookupEvents[MisesBtLiqueurView.ContenuIdProperty].Initialize += LookupLiqueurs_Initialize;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeAdditionEnum TypeAddition
        {
            get
            {
                return GetValue<TypeAdditionEnum>(TypeAdditionProperty);
            }
            set
            {
                SetValue<TypeAdditionEnum>(TypeAdditionProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<MisesBtLiqueurView> Liqueurs
        {
            get
            {
                return GetValue<ListView<MisesBtLiqueurView>>(LiqueursProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<MisesBtProduitAdditionnelView> ProduitsAdditionnels
        {
            get
            {
                return GetValue<ListView<MisesBtProduitAdditionnelView>>(ProduitsAdditionnelsProperty);
            }
        }
    }
}
