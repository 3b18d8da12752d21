namespace Lanlavik.GC.GestionCom.Stock.Views
{
	using System;
	using System.CodeDom.Compiler;
	using System.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	using Lanlavik.Windows.Data.Tracking;
	using Lanlavik.GC.Cuverie.Inventaire;
	/// <summary>
	/// Entity View class for the <see cref="Lanlavik.GC.Cuverie.Inventaire.StockEnCaveParFamille"/> entity.
	/// </summary>
	public class StockEnCaveParFamilleView : EntityViewBase<StockEnCaveParFamille>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the StockEnCaveParFamilleView class.
		/// </summary>
		public StockEnCaveParFamilleView()
		{
		}
 
		#endregion
		#region Properties

		/// <summary>
		/// This is the static view accessor for instance properties.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<StockEnCaveParFamille,StockEnCaveParFamilleView> StockEnCaveParFamilleViewInstance = new EntityInstanceProperty<StockEnCaveParFamille,StockEnCaveParFamilleView>();
		/// <summary>
		/// Gets or sets the <see cref="StockEnCaveParFamille.FamPdtId"/> property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public Guid FamPdtId
		{
			get { return GetValue<Guid>(FamPdtIdProperty); }
			set { SetValue(FamPdtIdProperty, value); }
		}

		/// <summary>
		/// This is the static view accessor for the FamPdtId property.
		/// </summary>
       [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public static readonly EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Guid> FamPdtIdProperty = new EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Guid>("FamPdtId");

		/// <summary>
		/// Gets or sets the <see cref="StockEnCaveParFamille.Quantite"/> property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public Nullable<decimal> Quantite
		{
			get { return GetValue<Nullable<decimal>>(QuantiteProperty); }
			set { SetValue(QuantiteProperty, value); }
		}

		/// <summary>
		/// This is the static view accessor for the Quantite property.
		/// </summary>
       [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public static readonly EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Nullable<decimal>> QuantiteProperty = new EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Nullable<decimal>>("Quantite");

		/// <summary>
		/// Gets or sets the <see cref="StockEnCaveParFamille.EstProduitLies"/> property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public Nullable<bool> EstProduitLies
		{
			get { return GetValue<Nullable<bool>>(EstProduitLiesProperty); }
			set { SetValue(EstProduitLiesProperty, value); }
		}

		/// <summary>
		/// This is the static view accessor for the EstProduitLies property.
		/// </summary>
       [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
 		public static readonly EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Nullable<bool>> EstProduitLiesProperty = new EntityValueProperty<StockEnCaveParFamille, StockEnCaveParFamilleView, Nullable<bool>>("EstProduitLies");


		#endregion

	}
}
