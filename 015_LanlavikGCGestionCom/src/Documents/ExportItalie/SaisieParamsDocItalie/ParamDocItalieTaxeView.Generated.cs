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
    /// Entité ParamDocItalieTaxe.
    /// </summary>
    public partial class ParamDocItalieTaxeView : EntityViewBase<ParamDocItalieTaxe>
    {
        /// <summary>
        /// Entity value property instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView> ParamDocItalieTaxeViewInstance = new EntityInstanceProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView>();

        /// <summary>
        /// Entity value property definition for the property IdFictifOutils
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, System.Guid>("IdFictifOutils");

        /// <summary>
        /// Entity value property definition for the property CodeTaxe
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, string> CodeTaxeProperty = new EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, string>("CodeTaxe");

        /// <summary>
        /// Entity value property definition for the property TypeTaxe
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeTaxeEnum?> TypeTaxeProperty = new EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeTaxeEnum?>("TypeTaxe");

        /// <summary>
        /// Entity value property definition for the property TypeCodeCPR
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeCodeCPREnum?> TypeCodeCPRProperty = new EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeCodeCPREnum?>("TypeCodeCPR");

        /// <summary>
        /// Entity value property definition for the property TypeCodeRIT
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeCodeRITEnum?> TypeCodeRITProperty = new EntityValueProperty<ParamDocItalieTaxe, ParamDocItalieTaxeView, ITATypeCodeRITEnum?>("TypeCodeRIT");

        /// <summary>
        /// Gets or sets the value of IdFictifOutils.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return this.GetValue<System.Guid>(IdFictifOutilsProperty);
            }

            set
            {
                this.SetValue(IdFictifOutilsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of CodeTaxe.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTaxe
        {
            get
            {
                return this.GetValue<string>(CodeTaxeProperty);
            }

            set
            {
                this.SetValue(CodeTaxeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of TypeTaxe.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeTaxeEnum> TypeTaxe
        {
            get
            {
                return this.GetValue<Nullable<ITATypeTaxeEnum>>(TypeTaxeProperty);
            }

            set
            {
                this.SetValue(TypeTaxeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of TypeCodeCPR.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeCodeCPREnum> TypeCodeCPR
        {
            get
            {
                return this.GetValue<Nullable<ITATypeCodeCPREnum>>(TypeCodeCPRProperty);
            }

            set
            {
                this.SetValue(TypeCodeCPRProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of TypeCodeRIT.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeCodeRITEnum> TypeCodeRIT
        {
            get
            {
                return this.GetValue<Nullable<ITATypeCodeRITEnum>>(TypeCodeRITProperty);
            }

            set
            {
                this.SetValue(TypeCodeRITProperty, value);
            }
        }
    }
}
