#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.TPV.SaisieClient
{
    /// <summary>
    /// Vue - Partie client rattaché à un tiers
    /// </summary>
    public class FormeDocumentTiersView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers>
    {
        /// <summary>
        /// A static reference to the instance property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView> FormeDocumentTiersViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView>();

        /// <summary>
        /// A static reference to the FormMail property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, string> FormMailProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, string>("FormMail");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public string FormMail
        {
            // The getter keeps no state of its own; it hands the static FormMailProperty
            // descriptor to the inherited GetValue<string>, so the result is whatever the base
            // view holds for that descriptor.
            get
            {
                return this.GetValue<string>(FormMailProperty);
            }
            // The setter validates nothing: any string, including null or empty, goes unchanged to
            // SetValue<string> with the same descriptor the getter reads.
            set
            {
                this.SetValue<string>(FormMailProperty, value);
            }
        }

        /// <summary>
        /// A static reference to the FormPapier property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, string> FormPapierProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, string>("FormPapier");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public string FormPapier
        {
            // FormPapier follows the same pattern as FormMail but uses its own descriptor, built
            // with the name "FormPapier", so the two strings are addressed by different
            // descriptors.
            get
            {
                return this.GetValue<string>(FormPapierProperty);
            }
            // As with FormMail, no check is made here; null and empty strings pass straight to
            // SetValue<string>.
            set
            {
                this.SetValue<string>(FormPapierProperty, value);
            }
        }

        /// <summary>
        /// A static reference to the FormModeleMailId property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::System.Nullable<System.Guid>> FormModeleMailIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::System.Nullable<System.Guid>>("FormModeleMailId");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public global::System.Nullable<System.Guid> FormModeleMailId
        {
            // The type is Nullable<Guid>, so the getter can return null; callers should test
            // HasValue before reading Value, which throws when the identifier is absent.
            get
            {
                return this.GetValue<global::System.Nullable<System.Guid>>(FormModeleMailIdProperty);
            }
            // Null is an accepted value here and is forwarded to SetValue unchanged, with the
            // generic argument matching the descriptor's Nullable<Guid> type.
            set
            {
                this.SetValue<global::System.Nullable<System.Guid>>(FormModeleMailIdProperty, value);
            }
        }

        /// <summary>
        /// A static reference to the NbExemplaires property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::System.Nullable<int>> NbExemplairesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::System.Nullable<int>>("NbExemplaires");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public global::System.Nullable<int> NbExemplaires
        {
            // NbExemplaires is read as Nullable<int>, so null is a possible result and is distinct
            // from zero.
            get
            {
                return this.GetValue<global::System.Nullable<int>>(NbExemplairesProperty);
            }
            // No range check happens in the setter: zero, negative numbers and null all go to
            // SetValue<int?> exactly as given.
            set
            {
                this.SetValue<global::System.Nullable<int>>(NbExemplairesProperty, value);
            }
        }

        /// <summary>
        /// A static reference to the TypeFormeDocument property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum> TypeFormeDocumentProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum>("TypeFormeDocument");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum TypeFormeDocument
        {
            // TypeFormeDocument is a non-nullable TiersCst.TypeFormeDocumentEnum, so the getter
            // always returns an enum value and never null.
            get
            {
                return this.GetValue<global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty);
            }
            // The setter does not check that the value is a defined member of the enum; C# allows
            // any underlying integer to be cast to it, and such a value is passed on as is.
            set
            {
                this.SetValue<global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty, value);
            }
        }

        /// <summary>
        /// A static reference to the IdFictifOutils property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, System.Guid> IdFictifOutilsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView, System.Guid>("IdFictifOutils");
        /// <summary>
        /// A strongly typed property wrapper.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public global::System.Guid IdFictifOutils
        {
            // IdFictifOutils is a plain Guid, unlike the nullable FormModeleMailId, so its getter
            // cannot return null.
            get
            {
                return this.GetValue<global::System.Guid>(IdFictifOutilsProperty);
            }
            // The setter forwards the Guid to SetValue<Guid> without any check, using the same
            // descriptor that the getter reads.
            set
            {
                this.SetValue<global::System.Guid>(IdFictifOutilsProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
