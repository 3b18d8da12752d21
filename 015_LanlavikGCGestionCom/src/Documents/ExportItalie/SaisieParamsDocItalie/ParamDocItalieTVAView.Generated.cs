namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    using System;
    using System.Data;
    using Lanlavik.Windows.Data;
    using static Lanlavik.Windows.Controls.Lookup;
    using Lanlavik.Data;
    using Lanlavik.Windows.Lookup;
    using Lanlavik.Exceptions;
    using Lanlavik.Windows;
    using Lanlavik.ComponentModel;
    using static Lanlavik.ApplicationResources;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Threading;
    using Lanlavik.Windows.Wizard;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Entité ParamDocItalieTVA.
    /// </summary>
    public partial class ParamDocItalieTVAView : EntityViewBase<ParamDocItalieTVA>
    {
        /// <summary>
        /// Entity value property instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamDocItalieTVA, ParamDocItalieTVAView> ParamDocItalieTVAViewInstance = new EntityInstanceProperty<ParamDocItalieTVA, ParamDocItalieTVAView>();

        /// <summary>
        /// Entity value property definition for the property CodeTVA
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, string> CodeTVAProperty = new EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, string>("CodeTVA");

        /// <summary>
        /// Entity value property definition for the property RefNorme
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, string> RefNormeProperty = new EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, string>("RefNorme");

        /// <summary>
        /// Entity value property definition for the property SocieteId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, System.Guid> SocieteIdProperty = new EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, System.Guid>("SocieteId");

        /// <summary>
        /// Entity value property definition for the property TypeEligibiliteTVA
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, ITATypeEligibiliteTVAEnum?> TypeEligibiliteTVAProperty = new EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, ITATypeEligibiliteTVAEnum?>("TypeEligibiliteTVA");

        /// <summary>
        /// Entity value property definition for the property TypeNatureTVA
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, ITATypeNatureTVAEnum?> TypeNatureTVAProperty = new EntityValueProperty<ParamDocItalieTVA, ParamDocItalieTVAView, ITATypeNatureTVAEnum?>("TypeNatureTVA");

        /// <summary>
        /// Initializes static members of the <see cref="ParamDocItalieTVAView"/> class.
        /// </summary>
        static ParamDocItalieTVAView()
        {
            RefNormeProperty.MaxLength = 100;
        }

        /// <summary>
        /// Gets or sets the value of CodeTVA.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTVA
        {
            get
            {
                return this.GetValue<string>(CodeTVAProperty);
            }

            set
            {
                this.SetValue(CodeTVAProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of RefNorme.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RefNorme
        {
            get
            {
                return this.GetValue<string>(RefNormeProperty);
            }

            set
            {
                this.SetValue(RefNormeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of SocieteId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
            get
            {
                return this.GetValue<System.Guid>(SocieteIdProperty);
            }

            set
            {
                this.SetValue(SocieteIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of TypeEligibiliteTVA.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeEligibiliteTVAEnum> TypeEligibiliteTVA
        {
            get
            {
                return this.GetValue<Nullable<ITATypeEligibiliteTVAEnum>>(TypeEligibiliteTVAProperty);
            }

            set
            {
                this.SetValue(TypeEligibiliteTVAProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of TypeNatureTVA.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeNatureTVAEnum> TypeNatureTVA
        {
            get
            {
                return this.GetValue<Nullable<ITATypeNatureTVAEnum>>(TypeNatureTVAProperty);
            }

            set
            {
                this.SetValue(TypeNatureTVAProperty, value);
            }
        }
    }
}
