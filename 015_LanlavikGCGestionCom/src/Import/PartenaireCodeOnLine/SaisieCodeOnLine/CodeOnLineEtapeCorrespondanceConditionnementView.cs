using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;




namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
    public class CodeOnLineEtapeCorrespondanceConditionnementView : EntityViewBase<CodeOnLineEtapeCorrespondanceConditionnement>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView> CodeOnLineEtapeCorrespondanceConditionnementViewInstance = new EntityInstanceProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView, Guid> IdFictifOutilsProperty = new EntityValueProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView, Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView, CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView> ListeCorrespondancesProperty = new EntityListProperty<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView, CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView>("ListeCorrespondances");

        static CodeOnLineEtapeCorrespondanceConditionnementView()
        {
            CodeOnLineEtapeCorrespondanceConditionnementViewInstance.SetDefaultValues += CodeOnLineEtapeCorrespondanceConditionnementViewInstance_SetDefaultValues;
        }

        private static void CodeOnLineEtapeCorrespondanceConditionnementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView> e)
        {
            e.EntityView.CheckBusinessResult(CodeOnLineRules.InitialiserEtapesCorrespondancesContenant(e.NewEntity, () => e.EntityView.Module.InstanceFor<ConditionnementUIService>().DonnerListe(), () => e.EntityView.Module.InstanceFor<CodeOnLineFormatContenantUIService>().DonnerListe()));
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get { return GetValue<Guid>(IdFictifOutilsProperty); }
            set { SetValue(IdFictifOutilsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CodeOnLineCorrespondanceConditionnementView> ListeCorrespondances
        {
            get { return GetValue<ListView<CodeOnLineCorrespondanceConditionnementView>>(ListeCorrespondancesProperty); }
        }
    }
}
