using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Expressions;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Expr = System.Linq.Expressions.Expression;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDeclassementRepli
{
	/// <summary>
    /// <para>Classe représentant le produit de type DeclassementRepli.</para>
	/// </summary>
	public partial class DeclassementRepliView : EntityViewBase<DeclassementRepli>
	{
		#region Instance Property Descriptors
        
		/// <summary>
		/// <para><see cref="EntityInstanceProperty{TEntity,TView}"/> qui indique la propriété de l'instance de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DeclassementRepli, DeclassementRepliView> DeclassementRepliViewInstance = new EntityInstanceProperty<DeclassementRepli, DeclassementRepliView>();

		#endregion Instance Property Descriptors
		#region Value, Reference Property Descriptors
		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'Id' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> IdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("Id");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'NrPiece' de type 'Int32?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?> NrPieceProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?>("NrPiece");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'Commentaire' de type 'String' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, String> CommentaireProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, String>("Commentaire");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'Dt' de type 'DateTime?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, DateTime?> DtProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, DateTime?>("Dt");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'DtSysteme' de type 'DateTime?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, DateTime?> DtSystemeProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, DateTime?>("DtSysteme");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'NbrBouteilles' de type 'Int32?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?> NbrBouteillesProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?>("NbrBouteilles");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'Volume' de type 'Decimal?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Decimal?> VolumeProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Decimal?>("Volume");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'DepotId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> DepotIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("DepotId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'SocieteId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> SocieteIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("SocieteId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'DomaineId' de type 'Int32?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?> DomaineIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Int32?>("DomaineId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'TypeSortie' de type 'StockCst.TypeSortieDeclaRepliEnum' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, StockCst.TypeSortieDeclaRepliEnum> TypeSortieProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, StockCst.TypeSortieDeclaRepliEnum>("TypeSortie");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'MvtStockId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> MvtStockIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("MvtStockId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'MvtComptaMatId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("MvtComptaMatId");

		/// <summary>
		/// <para><see cref="EntityReferenceProperty{TEntity,TView,TValueEntity,TValueView}"/> qui indique la propriété 'ProduitSortantDetail' de type 'StockProduit' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<DeclassementRepli, DeclassementRepliView, StockProduit, StockProduitView> ProduitSortantDetailProperty = new EntityReferenceProperty<DeclassementRepli, DeclassementRepliView, StockProduit, StockProduitView>("ProduitSortantDetail");

		/// <summary>
		/// <para><see cref="EntityReferenceProperty{TEntity,TView,TValueEntity,TValueView}"/> qui indique la propriété 'ProduitEntrantDetail' de type 'StockProduit' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<DeclassementRepli, DeclassementRepliView, StockProduit, StockProduitView> ProduitEntrantDetailProperty = new EntityReferenceProperty<DeclassementRepli, DeclassementRepliView, StockProduit, StockProduitView>("ProduitEntrantDetail");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'DetailEntrantId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> DetailEntrantIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("DetailEntrantId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'DetailSortantId' de type 'Guid' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid> DetailSortantIdProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Guid>("DetailSortantId");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'PrixUnitaire' de type 'Double?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Double?> PrixUnitaireProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Double?>("PrixUnitaire");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'Degre' de type 'Double?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Double?> DegreProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Double?>("Degre");

		/// <summary>
		/// <para><see cref="EntityValueProperty{TEntity,TView,TValue}"/> qui indique la propriété 'VolAlcPur' de type 'Decimal?' de l'entité DeclassementRepli de la vue DeclassementRepliView</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DeclassementRepli, DeclassementRepliView, Decimal?> VolAlcPurProperty = new EntityValueProperty<DeclassementRepli, DeclassementRepliView, Decimal?>("VolAlcPur");
		#endregion

		#region Properties
        
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="MillesimeDestinationIdProperty">MillesimeDestinationId</see>.</para>
		/// </summary>
		public Guid MillesimeDestinationId
		{
			get { return GetValue<Guid>(MillesimeDestinationIdProperty); }
			set { SetValue<Guid>(MillesimeDestinationIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="IdProperty">Id</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="NrPieceProperty">NrPiece</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? NrPiece
		{
			get { return GetValue<Int32?>(NrPieceProperty); }
			set { SetValue<Int32?>(NrPieceProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="CommentaireProperty">Commentaire</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String Commentaire
		{
			get { return GetValue<String>(CommentaireProperty); }
			set { SetValue<String>(CommentaireProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DtProperty">Dt</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? Dt
		{
			get { return GetValue<DateTime?>(DtProperty); }
			set { SetValue<DateTime?>(DtProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DtSystemeProperty">DtSysteme</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DtSysteme
		{
			get { return GetValue<DateTime?>(DtSystemeProperty); }
			set { SetValue<DateTime?>(DtSystemeProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="NbrBouteillesProperty">NbrBouteilles</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? NbrBouteilles
		{
			get { return GetValue<Int32?>(NbrBouteillesProperty); }
			set { SetValue<Int32?>(NbrBouteillesProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="VolumeProperty">Volume</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? Volume
		{
			get { return GetValue<Decimal?>(VolumeProperty); }
			set { SetValue<Decimal?>(VolumeProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DepotIdProperty">DepotId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get { return GetValue<Guid>(DepotIdProperty); }
			set { SetValue<Guid>(DepotIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="SocieteIdProperty">SocieteId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get { return GetValue<Guid>(SocieteIdProperty); }
			set { SetValue<Guid>(SocieteIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DomaineIdProperty">DomaineId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? DomaineId
		{
			get { return GetValue<Int32?>(DomaineIdProperty); }
			set { SetValue<Int32?>(DomaineIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="TypeSortieProperty">TypeSortie</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockCst.TypeSortieDeclaRepliEnum TypeSortie
		{
			get { return GetValue<StockCst.TypeSortieDeclaRepliEnum>(TypeSortieProperty); }
			set { SetValue<StockCst.TypeSortieDeclaRepliEnum>(TypeSortieProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="MvtStockIdProperty">MvtStockId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtStockId
		{
			get { return GetValue<Guid>(MvtStockIdProperty); }
			set { SetValue<Guid>(MvtStockIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="MvtComptaMatIdProperty">MvtComptaMatId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtComptaMatId
		{
			get { return GetValue<Guid>(MvtComptaMatIdProperty); }
			set { SetValue<Guid>(MvtComptaMatIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="ProduitSortantDetailProperty">ProduitSortantDetail</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView ProduitSortantDetail
		{
			get { return GetValue<StockProduitView>(ProduitSortantDetailProperty); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="ProduitEntrantDetailProperty">ProduitEntrantDetail</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView ProduitEntrantDetail
		{
			get { return GetValue<StockProduitView>(ProduitEntrantDetailProperty); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DetailEntrantIdProperty">DetailEntrantId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DetailEntrantId
		{
			get { return GetValue<Guid>(DetailEntrantIdProperty); }
			set { SetValue<Guid>(DetailEntrantIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DetailSortantIdProperty">DetailSortantId</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DetailSortantId
		{
			get { return GetValue<Guid>(DetailSortantIdProperty); }
			set { SetValue<Guid>(DetailSortantIdProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="PrixUnitaireProperty">PrixUnitaire</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? PrixUnitaire
		{
			get { return GetValue<Double?>(PrixUnitaireProperty); }
			set { SetValue<Double?>(PrixUnitaireProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="DegreProperty">Degre</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Double? Degre
		{
			get { return GetValue<Double?>(DegreProperty); }
			set { SetValue<Double?>(DegreProperty, value); }
		}
		
		/// <summary>
		/// <para>Obtient ou définit la valeur de la propriété <see cref="VolAlcPurProperty">VolAlcPur</see>.</para>
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? VolAlcPur
		{
			get { return GetValue<Decimal?>(VolAlcPurProperty); }
			set { SetValue<Decimal?>(VolAlcPurProperty, value); }
		}
		#endregion Properties
	}

}
