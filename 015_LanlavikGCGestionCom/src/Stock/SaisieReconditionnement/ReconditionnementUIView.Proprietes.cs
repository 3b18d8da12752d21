namespace Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue sur l'entité ReconditionnementUI
    /// </summary>
    public partial class ReconditionnementUIView : EntityViewBase<ReconditionnementUI>
    {
        #region Properties visibles dans les vues
        /// <summary>
        /// Instance de l'entité en cours d'édition
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ReconditionnementUI, ReconditionnementUIView> ReconditionnementUIViewInstance =
             new EntityInstanceProperty<ReconditionnementUI, ReconditionnementUIView>();

        /// <summary>
        /// Description de la propriété Consommation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ReconditionnementUI, ReconditionnementUIView, NomencConso, NomencConsoView> ConsommationProperty =
                new EntityReferenceProperty<ReconditionnementUI, ReconditionnementUIView, NomencConso, NomencConsoView>("Consommation");

        /// <summary>
        /// Description de la propriété Reconditionnement
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ReconditionnementUI, ReconditionnementUIView, Reconditionnement, ReconditionnementView> ReconditionnementProperty =
                new EntityReferenceProperty<ReconditionnementUI, ReconditionnementUIView, Reconditionnement, ReconditionnementView>("Reconditionnement");
        #endregion

        #region Properties visibles dans les ressources
        /// <summary>
        /// Accesseur à la valeur de la propriété Consommation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get { return GetValue<NomencConsoView>(ConsommationProperty); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Reconditionnement
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ReconditionnementView Reconditionnement
        {
            get { return GetValue<ReconditionnementView>(ReconditionnementProperty); }
        }
        #endregion
    }
}
