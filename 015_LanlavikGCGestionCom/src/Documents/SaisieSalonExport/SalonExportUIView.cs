namespace Lanlavik.GC.GestionCom.Documents.SaisieSalonExport
{
#pragma warning disable 1591
    public class SalonExportUIView
        : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Documents.SalonExportUI>
    {
        #region Ressources associées à la vue d'entités

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView> SalonExportUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView, System.Guid> IdFictifProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView, System.Guid>("IdFictif");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView, string> PaysIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SalonExportUI, Lanlavik.GC.GestionCom.Documents.SaisieSalonExport.SalonExportUIView, string>("PaysId");

        #endregion

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictif
        {
            get
            {
                return GetValue<System.Guid>(IdFictifProperty);
            }
            set
            {
                SetValue<System.Guid>(IdFictifProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysId
        {
            get
            {
                return GetValue<string>(PaysIdProperty);
            }
            set
            {
                SetValue<string>(PaysIdProperty, value);
            }
        }
    }
#pragma warning restore 1591
}
