namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie {
    public class ParamsDocItalieUIView : Lanlavik.Windows.Data.EntityViewBase<ParamsDocItalieUI> {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamsDocItalieUI, ParamsDocItalieUIView> ParamsDocItalieUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamsDocItalieUI, ParamsDocItalieUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamsDocItalie, ParamsDocItalieView> ParamsDocItalieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamsDocItalie, ParamsDocItalieView>("ParamsDocItalie");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamDocItalieResume, ParamDocItalieResumeView> ParamDocItalieResumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamDocItalieResume, ParamDocItalieResumeView>("ParamDocItalieResume");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView> ParamDocItalieDocumentFilterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamsDocItalieUI, ParamsDocItalieUIView, ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView>("ParamDocItalieDocumentFilter");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamsDocItalieView ParamsDocItalie {
            get {
                return this.GetValue<ParamsDocItalieView>(ParamsDocItalieProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamDocItalieResumeView ParamDocItalieResume {
            get {
                return this.GetValue<ParamDocItalieResumeView>(ParamDocItalieResumeProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamDocItalieDocumentFilterView ParamDocItalieDocumentFilter {
            get {
                return this.GetValue<ParamDocItalieDocumentFilterView>(ParamDocItalieDocumentFilterProperty);
            }
        }
    }
}
