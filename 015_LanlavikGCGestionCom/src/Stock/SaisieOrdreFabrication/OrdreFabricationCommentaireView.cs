using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
    /// <summary>
    /// EntityView "OrdreFabricationCommentaireView"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class OrdreFabricationCommentaireView : EntityViewBase<OrdreFabricationCommentaire>
    {
        /// <summary>
        /// Description of the 'OrdreFabricationCommentaireViewInstance' EntityInstanceProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView> OrdreFabricationCommentaireViewInstance = new EntityInstanceProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView>();
        
        /// <summary>
        /// Description of the 'InstructionCommentaire' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string> InstructionCommentaireProperty = new EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string>("InstructionCommentaire");
        
        /// <summary>
        /// Description of the 'InstructionFournitures' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string> InstructionFournituresProperty = new EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string>("InstructionFournitures");
        
        /// <summary>
        /// Description of the 'InstructionVinVrac' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string> InstructionVinVracProperty = new EntityValueProperty<OrdreFabricationCommentaire, OrdreFabricationCommentaireView, string>("InstructionVinVrac");

        /// <summary>
        /// Gets or sets the 'InstructionCommentaire' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string InstructionCommentaire
        {
            get
            {
                return this.GetValue(InstructionCommentaireProperty);
            }
            set
            {
                this.SetValue(InstructionCommentaireProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'InstructionFournitures' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string InstructionFournitures
        {
            get
            {
                return this.GetValue(InstructionFournituresProperty);
            }
            set
            {
                this.SetValue(InstructionFournituresProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'InstructionVinVrac' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string InstructionVinVrac
        {
            get
            {
                return this.GetValue(InstructionVinVracProperty);
            }
            set
            {
                this.SetValue(InstructionVinVracProperty, value);
            }
        }
    }
}
