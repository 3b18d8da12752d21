namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    using System;
    using System.CodeDom.Compiler;

    /// <remarks/>
    public partial class PurgeHistoriqueView : Lanlavik.Windows.Data.EntityViewBase<PurgeHistorique>
    {

        /// <summary>
        /// Désigne la propriété <see cref="PurgeHistoriqueViewInstance"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PurgeHistorique, PurgeHistoriqueView> PurgeHistoriqueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PurgeHistorique, PurgeHistoriqueView>();

        /// <summary>
        /// Désigne la propriété <see cref="ListeEntrepriseExercice"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistorique, PurgeHistoriqueView, EntrepriseExercice, EntrepriseExerciceView> ListeEntrepriseExerciceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistorique, PurgeHistoriqueView, EntrepriseExercice, EntrepriseExerciceView>("ListeEntrepriseExercice");
        /// <summary>
        /// Retourne la valeur de la propriété <see cref="ListeEntrepriseExercice"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<EntrepriseExerciceView> ListeEntrepriseExercice
        {
            get
            {
                return this.GetValue(ListeEntrepriseExerciceProperty);
            }
        }

    }
}
