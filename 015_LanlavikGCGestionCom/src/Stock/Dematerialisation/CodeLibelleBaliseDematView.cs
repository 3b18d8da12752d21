#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
    
    
    /// <summary>
    /// Implements the <see cref="CodeLibelleBaliseDemat" /> view synthesis.
    /// </summary>
    [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class CodeLibelleBaliseDematView : EntityViewBase<CodeLibelleBaliseDemat>
    {
        
        /// <summary>
        /// The <see cref="CodeLibelleBaliseDemat" /> entity synthesis instance.
        /// </summary>
        public static readonly EntityInstanceProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView> CodeLibelleBaliseDematViewInstance = new EntityInstanceProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView>();
        
        /// <summary>
        /// The CodeLibelleBaliseDemat.Code property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, string> CodeProperty = new EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, string>("Code");
        
        /// <summary>
        /// The CodeLibelleBaliseDemat.CodeBalise property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, CodeBaliseEnum> CodeBaliseProperty = new EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, CodeBaliseEnum>("CodeBalise");
        
        /// <summary>
        /// The CodeLibelleBaliseDemat.Libelle property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, string> LibelleProperty = new EntityValueProperty<CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, string>("Libelle");
        
        /// <summary>
        /// Retrieves or sets the CodeLibelleBaliseDemat.Code synthesis property.
        /// </summary>
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the CodeLibelleBaliseDemat.CodeBalise synthesis property.
        /// </summary>
        public CodeBaliseEnum CodeBalise
        {
            get
            {
                return this.GetValue(CodeBaliseProperty);
            }
            set
            {
                this.SetValue(CodeBaliseProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the CodeLibelleBaliseDemat.Libelle synthesis property.
        /// </summary>
        public string Libelle
        {
            get
            {
                return this.GetValue(LibelleProperty);
            }
            set
            {
                this.SetValue(LibelleProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
