using System.CodeDom.Compiler;
using Lanlavik.GC.Common.UI;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.ImpressionGroupeeExpedition
{
    public class ImpressionGroupeeExpeditionUIView : EntityViewBase<ImpressionGroupeeExpeditionUI>
	{
        public ImpressionGroupeeExpeditionUIView()
        { }

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView>  ImpressionGroupeeExpeditionUIViewInstance = new EntityInstanceProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView>();
				
		/// <summary>
		/// Description pour EstImprimePropositionColisage.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimePropositionColisageProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimePropositionColisage");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimePropositionColisage
		{
			get { return (bool?) GetValue(EstImprimePropositionColisageProperty); }
			set { SetValue(EstImprimePropositionColisageProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeBordereauExpedition.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeBordereauExpeditionProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeBordereauExpedition");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeBordereauExpedition
		{
			get { return (bool?) GetValue(EstImprimeBordereauExpeditionProperty); }
			set { SetValue(EstImprimeBordereauExpeditionProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeAvisExpedition.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeAvisExpeditionProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeAvisExpedition");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeAvisExpedition
		{
			get { return (bool?) GetValue(EstImprimeAvisExpeditionProperty); }
			set { SetValue(EstImprimeAvisExpeditionProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimePreparationProduit.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimePreparationProduitProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimePreparationProduit");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimePreparationProduit
		{
			get { return (bool?) GetValue(EstImprimePreparationProduitProperty); }
			set { SetValue(EstImprimePreparationProduitProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimePackingList.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimePackingListProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimePackingList");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimePackingList
		{
			get { return (bool?) GetValue(EstImprimePackingListProperty); }
			set { SetValue(EstImprimePackingListProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeCMR.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeCMRProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeCMR");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeCMR
		{
			get { return (bool?) GetValue(EstImprimeCMRProperty); }
			set { SetValue(EstImprimeCMRProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeBonTransport.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeBonTransportProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeBonTransport");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeBonTransport
		{
			get { return (bool?) GetValue(EstImprimeBonTransportProperty); }
			set { SetValue(EstImprimeBonTransportProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeEtiquetteColis.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeEtiquetteColisProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeEtiquetteColis");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeEtiquetteColis
		{
			get { return (bool?) GetValue(EstImprimeEtiquetteColisProperty); }
			set { SetValue(EstImprimeEtiquetteColisProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeEtiquettePalette.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeEtiquettePaletteProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeEtiquettePalette");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeEtiquettePalette
		{
			get { return (bool?) GetValue(EstImprimeEtiquettePaletteProperty); }
			set { SetValue(EstImprimeEtiquettePaletteProperty, value); }
		}

		/// <summary>
		/// Description pour EstImprimeEtiquetteArticle.
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?> EstImprimeEtiquetteArticleProperty = new EntityValueProperty<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView, bool?>("EstImprimeEtiquetteArticle");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstImprimeEtiquetteArticle
		{
			get { return (bool?) GetValue(EstImprimeEtiquetteArticleProperty); }
			set { SetValue(EstImprimeEtiquetteArticleProperty, value); }
		}
	}
}
