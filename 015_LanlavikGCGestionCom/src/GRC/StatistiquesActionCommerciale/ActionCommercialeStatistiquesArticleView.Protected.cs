using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale {

    public partial class ActionCommercialeStatistiquesArticleView {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView> ActionCommercialeStatistiquesArticleViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView>();

        /// <summary>
        /// Business property description for the 'ActionCommercialeId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid> ActionCommercialeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid>("ActionCommercialeId");

        /// <summary>
        /// Business property description for the 'ArticleId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid> ArticleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid>("ArticleId");

        /// <summary>
        /// Business property description for the 'PeriodeId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid> PeriodeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, System.Guid>("PeriodeId");

        /// <summary>
        /// Business property description for the 'UniteVenteCode' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, string> UniteVenteCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, ActionCommercialeStatistiquesArticleView, string>("UniteVenteCode");

    }

}
