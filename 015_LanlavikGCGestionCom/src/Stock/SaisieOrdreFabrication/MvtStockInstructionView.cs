namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class MvtStockInstructionView : EntityViewBase<MvtStockInstruction>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MvtStockInstruction, MvtStockInstructionView> MvtStockInstructionViewInstance = new EntityInstanceProperty<MvtStockInstruction, MvtStockInstructionView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, string> ContreEtiquetteProperty = new EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, string>("ContreEtiquette");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, string> DestinationProperty = new EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, string>("Destination");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, Guid> IdProperty = new EntityValueProperty<MvtStockInstruction, MvtStockInstructionView, Guid>("Id");

        static MvtStockInstructionView()
        {
            ContreEtiquetteProperty.MaxLength = 40;
            DestinationProperty.MaxLength = 40;
            MvtStockInstructionViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MvtStockInstruction, MvtStockInstructionView>>(MvtStockInstructionViewInstance_SetDefaultValues);
        }

        public MvtStockInstructionView()
        {
        }

        static void MvtStockInstructionViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtStockInstruction, MvtStockInstructionView> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
                e.NewEntity.Id = Guid.NewGuid();
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ContreEtiquette
        {
            get { return GetValue<string>(ContreEtiquetteProperty); }
            set { SetValue<string>(ContreEtiquetteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Destination
        {
            get { return GetValue<string>(DestinationProperty); }
            set { SetValue<string>(DestinationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }
    }
}
