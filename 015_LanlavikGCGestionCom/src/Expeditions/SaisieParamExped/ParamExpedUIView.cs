namespace Lanlavik.GC.GestionCom.Expeditions.SaisieParamExped
{
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;

    public class ParamExpedUIView : EntityViewBase<ParamExpedUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamExpedUI, ParamExpedUIView> ParamExpedUIViewInstance =
            new EntityInstanceProperty<ParamExpedUI, ParamExpedUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ParamExpedUI, ParamExpedUIView, ParamExped, ParamExpedView> ParamExpedProperty =
            new EntityReferenceProperty<ParamExpedUI, ParamExpedUIView, ParamExped, ParamExpedView>("ParamExped");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamExpedView ParamExped
        {
            get
            {
                return this.GetValue<ParamExpedView>(ParamExpedProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ParamExpedUI, ParamExpedUIView, FamArt, FamArtView> FamArtProperty =
            new EntityListProperty<ParamExpedUI, ParamExpedUIView, FamArt, FamArtView>("FamArt");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<FamArtView> FamArt
        {
            get
            {
                return this.GetValue<ListView<FamArtView>>(FamArtProperty);
            }
        }
    }
}
