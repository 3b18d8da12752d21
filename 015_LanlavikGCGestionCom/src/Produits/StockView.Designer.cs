using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using Lanlavik.GC.GestionCom.ProduitMarketing;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
	public class StockView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.Stock>
	{ 
		#region Id
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView> StockViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView>();

		/// <summary>
		/// Identifiant (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid>("Id");

		/// <summary>
		/// Identifiant (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get {return GetValue<System.Guid>(IdProperty);}
			set {SetValue<System.Guid>(IdProperty, value);}
		}
		#endregion Id

		#region DomaineId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<int>> DomaineIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<int>>("DomaineId");

		/// <summary>
		/// Identifiant du domaine (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<int> DomaineId
		{
			get {return GetValue<System.Nullable<int>>(DomaineIdProperty);}
			set {SetValue<System.Nullable<int>>(DomaineIdProperty, value);}
		}
		#endregion DomaineId

		#region SocieteId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid> SocieteIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid>("SocieteId");

		/// <summary>
		/// Identifiant de la societe (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get {return GetValue<System.Guid>(SocieteIdProperty);}
			set {SetValue<System.Guid>(SocieteIdProperty, value);}
		}
		#endregion SocieteId

		#region DepotId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid> DepotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid>("DepotId");

		/// <summary>
		/// Identifiant du depot (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get {return GetValue<System.Guid>(DepotIdProperty);}
			set {SetValue<System.Guid>(DepotIdProperty, value);}
		}
		#endregion DepotId

		#region ProduitId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid> ProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Guid>("ProduitId");

		/// <summary>
		/// Identifiant du produit (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ProduitId
		{
			get {return GetValue<System.Guid>(ProduitIdProperty);}
			set {SetValue<System.Guid>(ProduitIdProperty, value);}
		}
		#endregion ProduitId

		#region LotId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>> LotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>>("LotId");

		/// <summary>
		/// LOT: Lot (PK) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> LotId
		{
			get {return GetValue<System.Nullable<Guid>>(LotIdProperty);}
			set {SetValue<System.Nullable<Guid>>(LotIdProperty, value);}
		}
		#endregion LotId

		#region CuveeId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>> CuveeIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>>("CuveeId");

		/// <summary>
		/// CUVEE:Cuvee (PK) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> CuveeId
		{
			get {return GetValue<System.Nullable<Guid>>(CuveeIdProperty);}
			set {SetValue<System.Nullable<Guid>>(CuveeIdProperty, value);}
		}
		#endregion CuveeId

		#region MillesimeId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>> MillesimeIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>>("MillesimeId");

		/// <summary>
		/// MILLESIME: Millesime (PK) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> MillesimeId
		{
			get {return GetValue<System.Nullable<Guid>>(MillesimeIdProperty);}
			set {SetValue<System.Nullable<Guid>>(MillesimeIdProperty, value);}
		}
		#endregion MillesimeId

		#region DetentionDroitId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string> DetentionDroitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string>("DetentionDroitId");

		/// <summary>
		/// Detention ou propriété(PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DetentionDroitId
		{
			get {return GetValue<System.String>(DetentionDroitIdProperty);}
			set {SetValue<System.String>(DetentionDroitIdProperty, value);}
		}
		#endregion DetentionDroitId

		#region EtatFiscalLogeId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string> EtatFiscalLogeIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string>("EtatFiscalLogeId");

		/// <summary>
		/// Etat fiscal (PK). Sa description est donnée par la table de lookup hors données liées.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string EtatFiscalLogeId
		{
			get {return GetValue<System.String>(EtatFiscalLogeIdProperty);}
			set {SetValue<System.String>(EtatFiscalLogeIdProperty, value);}
		}
		#endregion EtatFiscalLogeId

		#region CondiProduitId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>> CondiProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>>("CondiProduitId");

		/// <summary>
		/// Identifiant du conditionnement (PK) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> CondiProduitId
		{
			get {return GetValue<System.Nullable<Guid>>(CondiProduitIdProperty);}
			set {SetValue<System.Nullable<Guid>>(CondiProduitIdProperty, value);}
		}
		#endregion CondiProduitId

		#region EmplacementId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>> EmplacementIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<Guid>>("EmplacementId");

		/// <summary>
		/// EMPLACEMENT: Localisation physique (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> EmplacementId
		{
			get {return GetValue<System.Nullable<Guid>>(EmplacementIdProperty);}
			set {SetValue<System.Nullable<Guid>>(EmplacementIdProperty, value);}
		}
		#endregion EmplacementId

		#region UniteStockId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string> UniteStockIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, string>("UniteStockId");

		/// <summary>
		/// UNITE: Unite de stockage (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string UniteStockId
		{
			get {return GetValue<System.String>(UniteStockIdProperty);}
			set {SetValue<System.String>(UniteStockIdProperty, value);}
		}
		#endregion UniteStockId

		#region QtPhysique
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>> QtPhysiqueProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>>("QtPhysique");

		/// <summary>
		/// Quantite physique (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> QtPhysique
		{
			get {return GetValue<System.Nullable<double>>(QtPhysiqueProperty);}
			set {SetValue<System.Nullable<double>>(QtPhysiqueProperty, value);}
		}
		#endregion QtPhysique

		#region QtBRVente
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>> QtBRVenteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>>("QtBRVente");

		/// <summary>
		/// Quantite reservee par un bon de reservation de vente (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> QtBRVente
		{
			get {return GetValue<System.Nullable<double>>(QtBRVenteProperty);}
			set {SetValue<System.Nullable<double>>(QtBRVenteProperty, value);}
		}
		#endregion QtBRVente

		#region QtBCVente
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>> QtBCVenteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>>("QtBCVente");

		/// <summary>
		/// Quantite reservee par un bon de commande client (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> QtBCVente
		{
			get {return GetValue<System.Nullable<double>>(QtBCVenteProperty);}
			set {SetValue<System.Nullable<double>>(QtBCVenteProperty, value);}
		}
		#endregion QtBCVente

		#region QtBCAchat
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>> QtBCAchatProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>>("QtBCAchat");

		/// <summary>
		/// Quantite reservee par une commande fournisseur (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> QtBCAchat
		{
			get {return GetValue<System.Nullable<double>>(QtBCAchatProperty);}
			set {SetValue<System.Nullable<double>>(QtBCAchatProperty, value);}
		}
		#endregion QtBCAchat

		#region Volume
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<decimal>> VolumeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<decimal>>("Volume");

		/// <summary>
		/// Virtuel : Volume à l'ambiante (calcule par la BD si pas mis a jour) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<decimal> Volume
		{
			get {return GetValue<System.Nullable<decimal>>(VolumeProperty);}
			set {SetValue<System.Nullable<decimal>>(VolumeProperty, value);}
		}
		#endregion Volume

		#region VolumeAP
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<decimal>> VolumeAPProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<decimal>>("VolumeAP");

		/// <summary>
		/// Virtuel : Volume à 20 °C (calcule par la BD si pas mis a jour) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<decimal> VolumeAP
		{
			get {return GetValue<System.Nullable<decimal>>(VolumeAPProperty);}
			set {SetValue<System.Nullable<decimal>>(VolumeAPProperty, value);}
		}
		#endregion VolumeAP

		#region Degre
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>> DegreProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Stock, StockView, Nullable<double>>("Degre");

		/// <summary>
		/// Degré (ex OC pour les vins) (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> Degre
		{
			get {return GetValue<System.Nullable<double>>(DegreProperty);}
			set {SetValue<System.Nullable<double>>(DegreProperty, value);}
		}
		#endregion Degre
	}
}
