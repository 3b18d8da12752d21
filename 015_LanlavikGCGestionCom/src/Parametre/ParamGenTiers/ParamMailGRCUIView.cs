namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    using System.CodeDom.Compiler;

    using Lanlavik.Data;
    using Lanlavik.Text;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Operations;
    using Lanlavik.Windows.Operations.Internal;
    using Lanlavik.Windows.Reporting;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Lookup;

    /// <summary>
    /// Gets the ParamMailGRCUIView View.
    /// </summary>
    public class ParamMailGRCUIView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI>
    {
        /// <summary>
        /// Gets the ParamMailGRCUIViewInstance instance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI, ParamMailGRCUIView> ParamMailGRCUIViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI, ParamMailGRCUIView>();
        
        /// <summary>
        /// Gets the ParamMailGRCView view instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI, ParamMailGRCUIView, Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView> ParamMailGRCProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamMailGRCView ParamMailGRC
        {
            get
            {
                return this.GetValue<ParamMailGRCView>(ParamMailGRCProperty);
            }
        }

        /// <summary>
        /// Initializes static members of the <see cref="ParamMailGRCUIView"/> class.
        /// </summary>
        static ParamMailGRCUIView()
        {
            ParamMailGRCProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI, ParamMailGRCUIView, Lanlavik.GC.GestionCom.Tiers.ParamMailGRC, ParamMailGRCView>("ParamMailGRC");
            ParamMailGRCUIViewInstance.SetDefaultValues += ParamMailGRCUIViewInstance_SetDefaultValues;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParamMailGRCUIView"/> class.
        /// </summary>
        public ParamMailGRCUIView()
        {
            FormImpressionLookupModule.LookupEvents[ParamMailGRCView.FormePieceJointeProperty].Initialize += this.ParamMailGRCView_Initialize;
        }

        /// <summary>
        /// Handles the SetDefaultValues event of the ParamMailGRCUIViewInstance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{ParamMailGRCUI, ParamMailGRCUIView}"/> instance containing the event data.</param>
        private static void ParamMailGRCUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCUI, ParamMailGRCUIView> e)
        {
            e.NewEntity.ParamMailGRC = new Lanlavik.GC.GestionCom.Tiers.ParamMailGRC();
        }

        /// <summary>
        /// Restreint la liste des formes de pièce jointe aux formes de type mail automatique.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">InitializeLookupModuleEventArgsEventArgs.</param>
        private void ParamMailGRCView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
        {
            e.Params.FormType = CommonCst.TypForm.TypForm_DocMailAuto;
        }
    }
}
