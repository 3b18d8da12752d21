using System.CodeDom.Compiler;
using Lanlavik.Data.BusinessRule;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre
{
    /// <summary>Defines the view model class for the "FonteSucreUI" entity.</summary>
    /// <remarks> This class is an UI view for FonteSucreUI. Each public property correspond to a corresponding FonteSucreUI property.
    /// These properties can be easily bound to a usual WPF control.
    /// Refer to EntityViewBase, ClientEntityViewBase, and UpdatablePropertyDescriptor for additionnal help.
    /// </remarks>
    public class FonteSucreUIView : EntityViewBase<FonteSucreUI>
    {
        /// <summary>Defines the instance property descriptor for 'FonteSucreUIViewInstance'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FonteSucreUI, FonteSucreUIView> FonteSucreUIViewInstance = new EntityInstanceProperty<FonteSucreUI, FonteSucreUIView>();

        /// <summary>Defines the attribute property descriptor for 'Commentaire'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FonteSucreUI, FonteSucreUIView, string> CommentaireProperty = new EntityValueProperty<FonteSucreUI, FonteSucreUIView, string>("Commentaire");
        /// <summary>Defines the attribute property descriptor for 'Id'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FonteSucreUI, FonteSucreUIView, System.Guid> IdProperty = new EntityValueProperty<FonteSucreUI, FonteSucreUIView, System.Guid>("Id");
        /// <summary>Defines the reference property descriptor for 'FonteSucre'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FonteSucreUI, FonteSucreUIView, FonteSucre, FonteSucreView> FonteSucreProperty = new EntityReferenceProperty<FonteSucreUI, FonteSucreUIView, FonteSucre, FonteSucreView>("FonteSucre");

        /// <summary>Initializes static members of the FonteSucreUIView class.</summary>
        static FonteSucreUIView()
        {
            FonteSucreUIViewInstance.SetDefaultValues += FonteSucreUIViewInstance_SetDefaultValues;
          
            CommentaireProperty.Changed += CommentaireProperty_Changed;
        }

        /// <summary>Initializes a new instance of the FonteSucreUIView class.</summary>
        public FonteSucreUIView()
        {
        }
        private static void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucreUI, FonteSucreUIView, string> e)
        {
            if (!e.EntityView.FonteSucre.IsEditing)
            {
                e.EntityView.FonteSucre.BeginEdit();
            }

            e.EntityView.FonteSucre.Commentaire = e.CurrentValue;
        }

        private static void FonteSucreUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreUI, FonteSucreUIView> e)
        {
            if (e.NewEntity.FonteSucre == null) 
            {
                e.NewEntity.FonteSucre = new FonteSucre();
            }
        }
        
        /// <summary>Gets or sets the value of the property 'Commentaire'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return this.GetValue(CommentaireProperty); }
            set { this.SetValue(CommentaireProperty, value); }
        }

        /// <summary>Gets or sets the value of the property 'Id'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        /// <summary>Gets or sets the value of the property 'FonteSucre'.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FonteSucreView FonteSucre
        {
            get { return this.GetValue(FonteSucreProperty); }
        }
    }
}
