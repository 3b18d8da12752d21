namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration
{
	#region Usings

	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Produits;

	#endregion Usings

	/// <summary>
	/// Réintégration détail - Vue éditable.
	/// </summary>
	public partial class ReintegrationDetailView : EntityViewBase<ReintegrationDetail>
	{
		#region ReintegrationDetailViewInstance

		/// <summary>
		/// Instance de la vue éditable.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ReintegrationDetail, ReintegrationDetailView> ReintegrationDetailViewInstance =
			new EntityInstanceProperty<ReintegrationDetail, ReintegrationDetailView>();

		#endregion ReintegrationDetailViewInstance

		#region CapsuleId

		/// <summary>
		/// Capsule.Id - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid?> CapsuleIdProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid?>("CapsuleId");

		/// <summary>
		/// Capsule.Id - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? CapsuleId
		{
			get { return GetValue(CapsuleIdProperty); }
			set { SetValue(CapsuleIdProperty, value); }
		}

		#endregion CapsuleId

		#region DepotId

		/// <summary>
		/// DepotId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid> DepotIdProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid>("DepotId");

		/// <summary>
		/// DepotId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get { return GetValue(DepotIdProperty); }
			set { SetValue(DepotIdProperty, value); }
		}

		#endregion DepotId

		#region SocieteId

		/// <summary>
		/// SocieteId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid> SocieteIdProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid>("SocieteId");

		/// <summary>
		/// SocieteId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get { return GetValue(SocieteIdProperty); }
			set { SetValue(SocieteIdProperty, value); }
		}

		#endregion SocieteId

		#region EmplacementId

		/// <summary>
		/// EmplacementId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid?> EmplacementIdProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid?>("EmplacementId");

		/// <summary>
		/// EmplacementId - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? EmplacementId
		{
			get { return GetValue(EmplacementIdProperty); }
			set { SetValue(EmplacementIdProperty, value); }
		}

		#endregion EmplacementId

		#region EstCRDTiers

		/// <summary>
		/// EstCRDTiers - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, bool?> EstCRDTiersProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, bool?>("EstCRDTiers");

		/// <summary>
		/// EstCRDTiers - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstCRDTiers
		{
			get { return GetValue(EstCRDTiersProperty); }
			set { SetValue(EstCRDTiersProperty, value); }
		}

		#endregion EstCRDTiers

		#region Id

		/// <summary>
		/// Id - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid> IdProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, Guid>("Id");

		/// <summary>
		/// Id - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		#endregion Id

		#region PrixUnitaireEntree

		/// <summary>
		/// PrixUnitaireEntree - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, double?> PrixUnitaireEntreeProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, double?>("PrixUnitaireEntree");

		/// <summary>
		/// PrixUnitaireEntree - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? PrixUnitaireEntree
		{
			get { return GetValue(PrixUnitaireEntreeProperty); }
			set { SetValue(PrixUnitaireEntreeProperty, value); }
		}

		#endregion PrixUnitaireEntree

		#region Quantite

		/// <summary>
		/// Quantite - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, double?> QuantiteProperty =
			new EntityValueProperty<ReintegrationDetail, ReintegrationDetailView, double?>("Quantite");

		/// <summary>
		/// Quantite - property de saisie.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? Quantite
		{
			get { return GetValue(QuantiteProperty); }
			set { SetValue(QuantiteProperty, value); }
		}

		#endregion Quantite

		#region Produit

		/// <summary>
		/// Produit en stock.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ReintegrationDetail, ReintegrationDetailView, StockProduit, StockProduitView> ProduitProperty =
			new EntityReferenceProperty<ReintegrationDetail, ReintegrationDetailView, StockProduit, StockProduitView>("Produit");

		/// <summary>
		/// Produit en stock.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView Produit
		{
			get { return GetValue(ProduitProperty); }
		}

		#endregion Produit
	}
}
