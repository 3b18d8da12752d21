using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
    /// <summary>
    /// Provides UI views of a <see cref="SaisieReglementUI"/>.
    /// </summary>
    public partial class SaisieReglementUIView : EntityViewBase<SaisieReglementUI>
    {
        /// <summary>Represents the "ReglementsUI" property of the <see cref="SaisieReglementUI"/> entity.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<SaisieReglementUI, SaisieReglementUIView, ReglementUI, ReglementUIView> ReglementsUIProperty =
            new EntityListProperty<SaisieReglementUI, SaisieReglementUIView, ReglementUI, ReglementUIView>("ReglementsUI");

        /// <summary>Represents the "ModesReglements" property of the <see cref="SaisieReglementUI"/> entity.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<SaisieReglementUI, SaisieReglementUIView, ModeReglement, ModeReglementView> ModesReglementsProperty =
            new EntityListProperty<SaisieReglementUI, SaisieReglementUIView, ModeReglement, ModeReglementView>("ModesReglements");

        /// <summary>Represents the "DocumentUI" property of the <see cref="SaisieReglementUI"/> entity.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<SaisieReglementUI, SaisieReglementUIView, DocumentUI, DocumentUIView> DocumentUIProperty =
            new EntityReferenceProperty<SaisieReglementUI, SaisieReglementUIView, DocumentUI, DocumentUIView>("DocumentUI");

        /// <summary>Represents the "ReglementPartiel" property of the <see cref="SaisieReglementUI"/> entity.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SaisieReglementUI, SaisieReglementUIView, Boolean?> ReglementPartielProperty =
            new EntityValueProperty<SaisieReglementUI, SaisieReglementUIView, Boolean?>("ReglementPartiel");

        /// <summary>Represents the "EstFacture" property of the <see cref="SaisieReglementUI"/> entity.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SaisieReglementUI, SaisieReglementUIView, Boolean?> EstFactureProperty =
            new EntityValueProperty<SaisieReglementUI, SaisieReglementUIView, Boolean?>("EstFacture");

        /// <summary>Represents the instance of the <see cref="SaisieReglementUI"/> entity associated with this <see cref="EntityViewBase{SaisieReglementUI}"/>.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<SaisieReglementUI, SaisieReglementUIView> SaisieReglementUIViewInstance =
            new EntityInstanceProperty<SaisieReglementUI, SaisieReglementUIView>();

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public SaisieReglementUIView()
        {
            SaisieReglementUIViewInstance.Initialized += this.SaisieReglementUIViewInstance_Initialized;
            RenduMonnaieProperty.Changed += this.RenduMonnaieProperty_Changed;
            RenduMonnaieProperty.Changing += this.RenduMonnaieProperty_Changing;
        }

        /// <summary>
        /// Gets the value for property "ReglementsUI"
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ReglementUIView> ReglementsUI
        {
            get { return GetValue(ReglementsUIProperty); }
		}

        /// <summary>
        /// Gets the value for property "ModesReglements"
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ModeReglementView> ModesReglements
        {
            get { return GetValue(ModesReglementsProperty); }
		}

        /// <summary>
        /// Gets the value for property "DocumentUI"
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DocumentUIView DocumentUI
        {
            get { return GetValue(DocumentUIProperty); }
		}

        /// <summary>
        /// Gets or sets the value for property "ReglementPartiel"
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? ReglementPartiel
        {
            get { return GetValue(ReglementPartielProperty); }
            set { SetValue(ReglementPartielProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value for property "EstFacture"
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? EstFacture
        {
            get { return GetValue(EstFactureProperty); }
            set { SetValue(EstFactureProperty, value); }
        }
    }
}
