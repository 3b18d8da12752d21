using System.Linq;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ActionCommercialeStatistiquesArticlesUIView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI>
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView> ActionCommercialeStatistiquesArticlesUIViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView>();
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView, global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticleView> StatistiquesArticlesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView, global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticleView>("StatistiquesArticles");

		static ActionCommercialeStatistiquesArticlesUIView()
		{
			global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView.ActionCommercialeStatistiquesArticlesUIViewInstance.Initialized += new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView>>((sender, e) => e.EntityView.ActionCommercialeStatistiquesArticlesUIViewInstance_Initialized(sender, e));
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticleView> StatistiquesArticles
		{
			get
			{
				return base.GetValue<global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticleView>>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView.StatistiquesArticlesProperty);
			}
		}
		
		private void ActionCommercialeStatistiquesArticlesUIViewInstance_Initialized(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticlesUI, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesArticlesUIView> e)
		{
			this.InitialiserDataTotal();
		}

		private void InitialiserDataTotal()
		{
			if (this.StatistiquesArticles != null && !this.StatistiquesArticles.HasDataTotal)
			{
				this.StatistiquesArticles.DataTotal.AddSum("MontantHT");
				this.StatistiquesArticles.DataTotal.AddSum("MontantTTC");
				this.StatistiquesArticles.DataTotal.AddSum("Quantite");
				this.StatistiquesArticles.DataTotal.AddSum("Quantite2");
				this.StatistiquesArticles.DataTotal.AddSum("NombreColis");
				this.StatistiquesArticles.DataTotal.AddSum("Volume");
				this.StatistiquesArticles.DataTotal.AddSum("PoidsNet");
				this.StatistiquesArticles.DataTotal.AddSum("PoidsBrut");
				this.StatistiquesArticles.DataTotal.AddSum("Equivalent75");
				this.StatistiquesArticles.DataTotal.AddSum("QuantiteUnitaire");
				this.StatistiquesArticles.DataTotal.AddSum("MontantMarge");
				this.StatistiquesArticles.DataTotal.AddSum("MargeActionCommerciale");
				this.StatistiquesArticles.InitTotals();
				this.StatistiquesArticles.InitDataTotalSelectedItems();
			}
		}

		[global::Lanlavik.Data.DependOn("StatistiquesArticles.Count")]
		public int NombreArticleDistinctTotal
		{
			get
			{
				return StatistiquesArticles.GroupBy(item => item.ArticleId).Select(grp => grp.First()).Count();
			}
		}

		[global::Lanlavik.Data.DependOn("StatistiquesArticles.Count")]
		public decimal NombrePeriodeDistincteTotal
		{
			get
			{
                if (StatistiquesArticles != null)
                {
                    return (decimal)StatistiquesArticles.GroupBy(item => item.PeriodeId).Select(grp => grp.First()).Count();
                }
                return 0;
			}
		}

		[global::Lanlavik.Data.DependOn("StatistiquesArticles.Count")]
		public int NombreFamilleDistincteTotal
		{
			get
			{
				return StatistiquesArticles.GroupBy(item => item.CodeFamille).Select(grp => grp.First()).Count();
			}
		}

		[global::Lanlavik.Data.DependOn("StatistiquesArticles.Count")]
		public int NombreActionCommercialeDistincteTotale
		{
			get
			{
				return StatistiquesArticles.GroupBy(item => item.ActionCommercialeId).Select(grp => grp.First()).Count();
			}
		}

        [global::Lanlavik.Data.DependOn("StatistiquesArticles.Count")]
        public int NombrePeriodeDistincteTotale
        {
            get
            {
                return StatistiquesArticles.GroupBy(item => item.PeriodeId).Select(grp => grp.First()).Count();                
            }
        }
    }
}
