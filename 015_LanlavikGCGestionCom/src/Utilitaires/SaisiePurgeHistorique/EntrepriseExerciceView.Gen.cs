namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    using System;
    using System.CodeDom.Compiler;
    using Guid = System.Guid;

    /// <remarks/>
    public partial class EntrepriseExerciceView : Lanlavik.Windows.Data.EntityViewBase<EntrepriseExercice>
    {
        /// <summary>
        /// Désigne la propriété <see cref="EntrepriseId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntrepriseExercice, EntrepriseExerciceView, Guid> EntrepriseIdProperty  = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntrepriseExercice, EntrepriseExerciceView, Guid>("EntrepriseId");

        /// <summary>
        /// Retourne ou définie la valeur de la propriété <see cref="EntrepriseId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrepriseId
        {
            get
            {
                return this.GetValue(EntrepriseIdProperty);
            }
            set
            {
                this.SetValue(EntrepriseIdProperty, value);
            }
        }

        /// <summary>
        /// Désigne la propriété <see cref="ExerciceId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntrepriseExercice, EntrepriseExerciceView, Guid> ExerciceIdProperty  = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntrepriseExercice, EntrepriseExerciceView, Guid>("ExerciceId");

        /// <summary>
        /// Retourne ou définie la valeur de la propriété <see cref="ExerciceId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ExerciceId
        {
            get
            {
                return this.GetValue(ExerciceIdProperty);
            }
            set
            {
                this.SetValue(ExerciceIdProperty, value);
            }
        }

        /// <summary>
        /// Désigne la propriété <see cref="EntrepriseExerciceViewInstance"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<EntrepriseExercice, EntrepriseExerciceView> EntrepriseExerciceViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<EntrepriseExercice, EntrepriseExerciceView>();

    }
}
