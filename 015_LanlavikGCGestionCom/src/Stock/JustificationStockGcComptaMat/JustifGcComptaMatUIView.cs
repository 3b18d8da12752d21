using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.ServiceModel;

using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using static Lanlavik.GC.GestionCom.Produits.CapsuleListeCst;

namespace Lanlavik.GC.GestionCom.Stock.JustificationStockGcComptaMat
{
    /// <summary>
    ///Vue du contrôle d'édition de JustifGcComptaMatUI
    /// </summary>
    public class JustifGcComptaMatUIView : EntityViewBase<JustifGcComptaMatUI>
    {
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.JustifGcComptaMatUIViewInstance
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityInstanceProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView> JustifGcComptaMatUIViewInstance = new EntityInstanceProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView>();
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.EntrepotFiscalId
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid> EntrepotFiscalIdProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid>( "EntrepotFiscalId" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TypeRechercheEcart
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeRechercheEcart> TypeRechercheEcartProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeRechercheEcart>( "TypeRechercheEcart" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TypeProduitRecherche
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeProduitRecherche> TypeProduitRechercheProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeProduitRecherche>( "TypeProduitRecherche" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.DateStockFin
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>> DateStockFinProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>>( "DateStockFin" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.DateMvtDebut
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>> DateMvtDebutProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>>( "DateMvtDebut" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.DateMvtFin
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>> DateMvtFinProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<System.DateTime>>( "DateMvtFin" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.AvecVinAlcool
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> AvecVinAlcoolProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "AvecVinAlcool" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.AvecProduitDerive
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> AvecProduitDeriveProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "AvecProduitDerive" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.AvecCapsule
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> AvecCapsuleProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "AvecCapsule" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.UniteVolume
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.UnitesVolEnum> UniteVolumeProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.UnitesVolEnum>( "UniteVolume" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.EcartUniquement
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> EcartUniquementProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "EcartUniquement" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.EtatFiscalCRD
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> EtatFiscalCRDProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "EtatFiscalCRD" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.EtatFiscalNeutre
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> EtatFiscalNeutreProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "EtatFiscalNeutre" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.EtatFiscalAucun
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> EtatFiscalAucunProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "EtatFiscalAucun" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TitreMvtDAA
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> TitreMvtDAAProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "TitreMvtDAA" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TitreMvtDSA
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> TitreMvtDSAProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "TitreMvtDSA" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TitreMvtSans
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> TitreMvtSansProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "TitreMvtSans" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.MvtEntree
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> MvtEntreeProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "MvtEntree" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.MvtSortie
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> MvtSortieProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "MvtSortie" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.DetentionDroitAcquitte
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> DetentionDroitAcquitteProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "DetentionDroitAcquitte" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.DetentionDroitSuspendu
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>> DetentionDroitSuspenduProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Nullable<bool>>( "DetentionDroitSuspendu" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.Produits
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid> ProduitsProperty = new EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid>( "Produits" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.FamillesVA
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid> FamillesVAProperty = new EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid>( "FamillesVA" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.ProduitsDerive
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid> ProduitsDeriveProperty = new EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid>( "ProduitsDerive" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.Capsules
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid> CapsulesProperty = new EntityListPrimitiveProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Guid>( "Capsules" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.TypeRecoupement
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeRecoupement> TypeRecoupementProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeRecoupement>( "TypeRecoupement" );
		/// <summary>
		/// Description de la propriété LanlavikGC.GestionCom.Stock.JustificationStockGcComptaMat.JustifGcComptaMatUI.ProduitsKey
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public static readonly EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Collections.Generic.List<Lanlavik.Data.EntityKey>> ProduitsKeyProperty = new EntityValueProperty<JustifGcComptaMatUI, JustifGcComptaMatUIView, System.Collections.Generic.List<Lanlavik.Data.EntityKey>>( "ProduitsKey" );

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Guid EntrepotFiscalId
		{
			get { return GetValue<System.Guid>( EntrepotFiscalIdProperty ); }
			set { SetValue<System.Guid>( EntrepotFiscalIdProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public StockCst.TypeRechercheEcart TypeRechercheEcart
		{
			get { return GetValue<StockCst.TypeRechercheEcart>( TypeRechercheEcartProperty ); }
			set { SetValue<StockCst.TypeRechercheEcart>( TypeRechercheEcartProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public StockCst.TypeProduitRecherche TypeProduitRecherche
		{
			get { return GetValue<StockCst.TypeProduitRecherche>( TypeProduitRechercheProperty ); }
			set { SetValue<StockCst.TypeProduitRecherche>( TypeProduitRechercheProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<System.DateTime> DateStockFin
		{
			get { return GetValue<System.Nullable<System.DateTime>>( DateStockFinProperty ); }
			set { SetValue<System.Nullable<System.DateTime>>( DateStockFinProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<System.DateTime> DateMvtDebut
		{
			get { return GetValue<System.Nullable<System.DateTime>>( DateMvtDebutProperty ); }
			set { SetValue<System.Nullable<System.DateTime>>( DateMvtDebutProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<System.DateTime> DateMvtFin
		{
			get { return GetValue<System.Nullable<System.DateTime>>( DateMvtFinProperty ); }
			set { SetValue<System.Nullable<System.DateTime>>( DateMvtFinProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> AvecVinAlcool
		{
			get { return GetValue<System.Nullable<bool>>( AvecVinAlcoolProperty ); }
			set { SetValue<System.Nullable<bool>>( AvecVinAlcoolProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> AvecProduitDerive
		{
			get { return GetValue<System.Nullable<bool>>( AvecProduitDeriveProperty ); }
			set { SetValue<System.Nullable<bool>>( AvecProduitDeriveProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> AvecCapsule
		{
			get { return GetValue<System.Nullable<bool>>( AvecCapsuleProperty ); }
			set { SetValue<System.Nullable<bool>>( AvecCapsuleProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public StockCst.UnitesVolEnum UniteVolume
		{
			get { return GetValue<StockCst.UnitesVolEnum>( UniteVolumeProperty ); }
			set { SetValue<StockCst.UnitesVolEnum>( UniteVolumeProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> EcartUniquement
		{
			get { return GetValue<System.Nullable<bool>>( EcartUniquementProperty ); }
			set { SetValue<System.Nullable<bool>>( EcartUniquementProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> EtatFiscalCRD
		{
			get { return GetValue<System.Nullable<bool>>( EtatFiscalCRDProperty ); }
			set { SetValue<System.Nullable<bool>>( EtatFiscalCRDProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> EtatFiscalNeutre
		{
			get { return GetValue<System.Nullable<bool>>( EtatFiscalNeutreProperty ); }
			set { SetValue<System.Nullable<bool>>( EtatFiscalNeutreProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> EtatFiscalAucun
		{
			get { return GetValue<System.Nullable<bool>>( EtatFiscalAucunProperty ); }
			set { SetValue<System.Nullable<bool>>( EtatFiscalAucunProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> TitreMvtDAA
		{
			get { return GetValue<System.Nullable<bool>>( TitreMvtDAAProperty ); }
			set { SetValue<System.Nullable<bool>>( TitreMvtDAAProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> TitreMvtDSA
		{
			get { return GetValue<System.Nullable<bool>>( TitreMvtDSAProperty ); }
			set { SetValue<System.Nullable<bool>>( TitreMvtDSAProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> TitreMvtSans
		{
			get { return GetValue<System.Nullable<bool>>( TitreMvtSansProperty ); }
			set { SetValue<System.Nullable<bool>>( TitreMvtSansProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> MvtEntree
		{
			get { return GetValue<System.Nullable<bool>>( MvtEntreeProperty ); }
			set { SetValue<System.Nullable<bool>>( MvtEntreeProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> MvtSortie
		{
			get { return GetValue<System.Nullable<bool>>( MvtSortieProperty ); }
			set { SetValue<System.Nullable<bool>>( MvtSortieProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> DetentionDroitAcquitte
		{
			get { return GetValue<System.Nullable<bool>>( DetentionDroitAcquitteProperty ); }
			set { SetValue<System.Nullable<bool>>( DetentionDroitAcquitteProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Nullable<bool> DetentionDroitSuspendu
		{
			get { return GetValue<System.Nullable<bool>>( DetentionDroitSuspenduProperty ); }
			set { SetValue<System.Nullable<bool>>( DetentionDroitSuspenduProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Collections.Generic.IList<System.Guid> Produits
		{
			get { return GetValue<System.Collections.Generic.IList<System.Guid>>( ProduitsProperty ); }
			set { SetValue<System.Collections.Generic.IList<System.Guid>>( ProduitsProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Collections.Generic.IList<System.Guid> FamillesVA
		{
			get { return GetValue<System.Collections.Generic.IList<System.Guid>>( FamillesVAProperty ); }
			set { SetValue<System.Collections.Generic.IList<System.Guid>>( FamillesVAProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Collections.Generic.IList<System.Guid> ProduitsDerive
		{
			get { return GetValue<System.Collections.Generic.IList<System.Guid>>( ProduitsDeriveProperty ); }
			set { SetValue<System.Collections.Generic.IList<System.Guid>>( ProduitsDeriveProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Collections.Generic.IList<System.Guid> Capsules
		{
			get { return GetValue<System.Collections.Generic.IList<System.Guid>>( CapsulesProperty ); }
			set { SetValue<System.Collections.Generic.IList<System.Guid>>( CapsulesProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public StockCst.TypeRecoupement TypeRecoupement
		{
			get { return GetValue<StockCst.TypeRecoupement>( TypeRecoupementProperty ); }
			set { SetValue<StockCst.TypeRecoupement>( TypeRecoupementProperty, value ); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
		public System.Collections.Generic.List<Lanlavik.Data.EntityKey> ProduitsKey
		{
			get { return GetValue<System.Collections.Generic.List<Lanlavik.Data.EntityKey>>( ProduitsKeyProperty ); }
			set { SetValue<System.Collections.Generic.List<Lanlavik.Data.EntityKey>>( ProduitsKeyProperty, value ); }
		}

        /// <summary>
        /// Constructeur : abonnement aux événements des lookups et des propriétés
        /// </summary>
        public JustifGcComptaMatUIView()
        {
            CapsuleLookupModule.LookupEvents[CapsulesProperty].Initialize += JustifGcComptaMatUIView_Initialize;
            JustifGcComptaMatUIViewInstance.SetDefaultValues += JustifGcComptaMatUIViewInstance_SetDefaultValues;
            EntrepotFiscalIdProperty.Changed += EntrepotFiscalIdProperty_Changed;
            FamArtLookupModule.LookupEvents[FamillesVAProperty].Initialize += LookupFamille_Initialize;
            ProduitListeLookupModule.LookupEvents[ProduitsKeyProperty].Initialize += LookupProduits_Initialize;
            TypeRechercheEcartProperty.Changed += TypeRechercheEcartProperty_Changed;
            TypeProduitRechercheProperty.Changed += TypeProduitRechercheProperty_Changed;
        }

        /// <summary>
        /// Dépôts associés à l'entrepôt fiscal de la vue
        /// </summary>
        /// <returns>Dépôt associés</returns>
        public List<Depot> Depots
        {
            get
            {
                List<Depot> li = new List<Depot>();
                BusinessResult br = new BusinessResult();
                BusinessResult brListeDepSoc;
                var listeDepSoc = DepotSocieteUIService.DonnerListe(out brListeDepSoc).ToList();
                br.Merge(brListeDepSoc);
                if (br.IsSuccess && null != listeDepSoc && listeDepSoc.Count > 0)
                {
                    var listeDep = DepotUIService.DonnerListe(out br).ToList();
                    br.Merge(brListeDepSoc);
                    if (br.IsSuccess && null != listeDep)
                    {
                        foreach (var depsoc in listeDepSoc)
                        {
                            if (GuidHelper.IsEqual(depsoc.EntrFiscId, this.EntrepotFiscalId))
                            {
                                Depot dep = listeDep.Find(d => GuidHelper.IsEqual(d.Id, depsoc.DepotId));
                                li.Add(dep);
                            }
                        }
                    }
                }
                return li;
            }
        }

        /// <summary>
        /// Commentaire à afficher en lien avec les dépôts associés à l'entrepôt fiscal
        /// </summary>
        /// <returns>Commentaire lié aux dépôts</returns>
        [DependOn("EntrepotFiscalId")]
        public string CommentaireDepot
        {
            get
            {
                string com = "";

                if (!GuidHelper.IsNullOrEmpty(this.EntrepotFiscalId))
                {
                    foreach (var depot in Depots)
                    {
                        com += (depot.Code + " - " + depot.Nom + " / ");
                    }

                    if (com.EndsWith("/ ", StringComparison.CurrentCulture))
                    {
                        com = com.Remove(com.Length - 2);
                    }
                }
                return com;
            }
        }

        /// <summary>
        /// Visibilité de l'entrepôt fiscal
        /// </summary>
        public Visibility EntrepotFiscalVisibilite
        {
            get
            {
                Visibility visib = Visibility.Collapsed;

                BusinessResult br;
                var listeEntr = EntrFiscUIService.DonnerListe(out br).ToList();
                if (br.IsSuccess && null != listeEntr && listeEntr.Count > 0)
                {
                    if (listeEntr.Count > 1)
                    {
                        visib = Visibility.Visible;
                    }
                    else
                    {
                        visib = Visibility.Collapsed;
                    }
                }
                ThrowBusinessResult(br);
                return visib;
            }
        }

        /// <summary>
        /// Droit sur les états fiscaux
        /// </summary>
        [DependOn("TypeRechercheEcart")]
        public Rights.RightType EtatFiscalRightType
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    if (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartStockPhysique && this.ParamStock.StockPhyBtParFisca == false)
                        return Rights.RightType.Hidden;
                    else
                        return Rights.RightType.ReadOnly;
                }
                else
                    return Rights.RightType.Edit;
            }
        }
        
        /// <summary>
        /// Droit pour l'affichage de la grille des articles, de la grille des articles dérivés et les outils liés
        /// </summary>
        /// <returns>Droit de saisie</returns>
        [DependOn("TypeProduitRecherche")]
        public Rights.RightType ProduitsRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.TypeProduitRecherche != StockCst.TypeProduitRecherche.Tous);
            }
        }

        /// <summary>
        /// Droit pour l'affichage de la grille des capsules et de ses outils
        /// </summary>
        /// <returns>Droit de saisie</returns>
        [DependOn("TypeProduitRecherche")]
        public Rights.RightType CapsulesRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.TypeProduitRecherche != StockCst.TypeProduitRecherche.Capsules);
            }
        }

        /// <summary>
        /// Visibilité partie capsule de la vue
        /// </summary>
        /// <returns>Visibilité partie capsule</returns>
        public static Visibility CapsulesVisibilite      
        {
            get
            {
                return (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité partie etat fiscal de la vue
        /// </summary>
        /// <returns>Visibilité partie etat fiscal</returns>
        public static Visibility EtatFiscalVisibilite
        {
            get
            {
                return (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité partie DSA (appli France) de la vue
        /// </summary>
        /// <returns>Visibilité DSA</returns>
        public static Visibility DSAVisibilite
        {
            get
            {
                return (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité partie detention droit de la vue
        /// </summary>
        /// <returns>Visibilité detention droit</returns>
        public static Visibility DetentionDroitVisibilite
        {
            get
            {
                return (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Droit de saisie de la partie "Sélections avancées"
        /// </summary>
        /// <returns>Droit de saisie de la partie "Sélections avancées"</returns>
        [DependOn("TypeRechercheEcart")]
        public Rights.RightType SelectionAvanceesRightType
        {
            get
            {
                return (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartStockPhysique)
                    ? Rights.RightType.Hidden
                    : Rights.RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Droit de saisie du champ "Date stock de fin"
        /// </summary>
        /// <returns>Droit de saisie du champ "Date stock de fin"</returns>
        [DependOn("TypeRechercheEcart")]
        public Rights.RightType DateStockRightType
        {
            get
            {
                return (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartStockPhysique)
                   ? Rights.RightType.ReadOnly
                   : Rights.RightType.Hidden;
            }
        }

        /// <summary>
        /// Droit de saisie du champ "Dates du mouvement"
        /// </summary>
        /// <returns>Droit de saisie du champ "Dates du mouvement"</returns>
        [DependOn("TypeRechercheEcart")]
        public Rights.RightType DatesMvtRightType
        {
            get
            {
                return (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartMvt)
                   ? Rights.RightType.ReadOnly
                   : Rights.RightType.Hidden;
            }
        }

        /// <summary>
        /// Service pour l'objet metier DepotSociete
        /// </summary>
        public DepotSocieteUIService DepotSocieteUIService
        {
            get { return Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription); }
        }

        /// <summary>
        /// Service pour l'objet metier Depot
        /// </summary>
        public DepotUIService DepotUIService
        {
            get { return Module.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription); }
        }

        /// <summary>
        /// Service pour l'objet metier EntrFisc
        /// </summary>
        public ComptaMat.Parametre.EntrFiscUIService EntrFiscUIService
        {
            get { return Module.InstanceFor<ComptaMat.Parametre.EntrFiscUIService>(ComptaMat.Parametre.EntrFiscUIService.DefaultDescription); }
        }

        /// <summary>
        /// Objet metier paramètre stock
        /// </summary>
        private ParamStock ParamStock
        {
            get
            {
                BusinessResult br;
                var val = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement( out br );
                this.ThrowBusinessResult(br);
                return val;
            }
        }

        /// <summary>
        /// Objet métier entrepôt, calculé depuis la propriété "EntrepotFiscalId"
        /// </summary>
        public ComptaMat.Parametre.EntrFisc EntrFisc
        {
            get
            {
                BusinessResult br;
                ComptaMat.Parametre.EntrFisc val = null;
                if (!GuidHelper.IsNullOrEmpty(this.EntrepotFiscalId))
                {
                    val = EntrFiscUIService.DonnerElement(this.EntrepotFiscalId, out br);
                    ThrowBusinessResult(br);
                }
                return val;
            }
        }

        /// <summary>
        /// Effectue les vérifications et validations finales
        /// </summary>
        /// <param name="br">Contient le résultat de la validation</param>
        public void ValiderView(out BusinessResult br)
        {
            br = new BusinessResult();

            #region Validation des cases à cocher pour état fiscal

            if (this.EtatFiscalAucun.HasValue && this.EtatFiscalCRD.HasValue && this.EtatFiscalNeutre.HasValue &&
                !this.EtatFiscalAucun.Value && !this.EtatFiscalCRD.Value && !this.EtatFiscalNeutre.Value)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseEtatFiscal, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseEtatFiscal);
            }

            #endregion

            #region Validation des cases à cocher pour titre de mouvement
            if (this.TitreMvtDAA.HasValue && this.TitreMvtDSA.HasValue && this.TitreMvtSans.HasValue &&
                !this.TitreMvtDAA.Value && !this.TitreMvtDSA.Value && !this.TitreMvtSans.Value)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseTitreMvt, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseTitreMvt);
            }
            #endregion

            #region Validation des cases à cocher pour entrée/sortie
            if (this.MvtEntree.HasValue && this.MvtSortie.HasValue &&
                !this.MvtEntree.Value && !this.MvtSortie.Value)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseES, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseES);
            }
            #endregion

            #region Validation des cases à cocher pour les détentions de droit
            if (this.DetentionDroitAcquitte.HasValue && this.DetentionDroitSuspendu.HasValue &&
                !this.DetentionDroitAcquitte.Value && !this.DetentionDroitSuspendu.Value)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseDetentionDroit, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.AuMoinsUneCaseDetentionDroit);
            }
            #endregion

            #region Validation des champs date

            // Champs calendrier
            if (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartMvt)
            {
                if (!this.DateMvtDebut.HasValue || !this.DateMvtFin.HasValue)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DateMvt, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DateMvt);
                }
                else if (this.DateMvtDebut.HasValue && this.DateMvtFin.HasValue)
                {
                    int ret = DateTime.Compare( this.DateMvtDebut.Value, this.DateMvtFin.Value );
                    if (ret > 0)
                    {
                        br.Violations.Add( BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DatesIncoherentes, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DatesIncoherentes );
                    }
                }
            }
            else
            {
                if (!this.DateStockFin.HasValue)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DateStock, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DateStock);
                }
            }

            #endregion

            #region Validation des cases à cocher pour état du produit

            if (this.AvecVinAlcool.HasValue && this.AvecProduitDerive.HasValue && this.AvecCapsule.HasValue &&
                !this.AvecVinAlcool.Value && !this.AvecProduitDerive.Value && !this.AvecCapsule.Value)
            {
                br.Violations.Add( BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.ProduitConcerne, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.ProduitConcerne );
            }
            #endregion

            BusinessResult brAppel;

            #region Vérfication date fin validée seulement si recoupement avec le stock physique

            if (TypeRecoupement == StockCst.TypeRecoupement.Majuscule || TypeRecoupement == StockCst.TypeRecoupement.Normal)
            {
                var drmSvc = ServiceProviderHelper<IDRMService>.Instance;
                var drm = drmSvc.ChargerDernier( this.EntrepotFiscalId, out brAppel);
                br.Merge(brAppel);

                if (br.IsSuccess)
                {
                    DateTime dtDateDRM;
                    if (TypeRecoupement == StockCst.TypeRecoupement.Majuscule)
                    {
                        if (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartMvt)
                        {
                            dtDateDRM = new DateTime(this.DateMvtFin.Value.Year, this.DateMvtFin.Value.Month, 1);
                        }
                        else
                        {
                            dtDateDRM = new DateTime(this.DateStockFin.Value.Year, this.DateStockFin.Value.Month, 1);
                        }

                        if (drm == null || dtDateDRM.CompareTo(drm.MoisDeclaration) > 0)
                        {
                                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DateStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DateMvtMoisNonCloturee);
                        }
                    }
                    else if (drm != null)
                    {
                        int val;
                        if (this.TypeRechercheEcart == StockCst.TypeRechercheEcart.EcartStockPhysique)
                        {
                            dtDateDRM = new DateTime(this.DateStockFin.Value.Year, this.DateStockFin.Value.Month, 1);
                            val = dtDateDRM.CompareTo(drm.MoisDeclaration);
                            if (val <= 0)
                            {
                                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DateStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DateAnterieureDRMEnCours);
                            }
                        }
                        else
                        {
                            dtDateDRM = new DateTime(this.DateMvtDebut.Value.Year, this.DateMvtDebut.Value.Month, 1);
                            val = dtDateDRM.CompareTo(drm.MoisDeclaration);
                            if (val <= 0)
                            {
                                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.DateStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.JustificationStockGcComptaMat.DateAnterieureDRMEnCours);
                            }
                        }
                    }
                }
            }

            #endregion

            #region Vérfication unité de volume différent de LitreSansAlcool dans le cas d'une recherche portant exclusivement sur les capsules
            if (this.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsules && this.UniteVolume == StockCst.UnitesVolEnum.LitreSansAlcool)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.IncoherenceProduitUniteVolume, BusinessViolationLevel.Confirmation, BusinessErrorResGestionCom.JustificationStockGcComptaMat.IncoherenceProduitUniteVolume);
            }
            #endregion

            #region Vérification mode de sortie des capsules MIASTZAB et TAXE

            if (this.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsules)
            {
                var typeCapsuleList = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService>(Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService.DefaultDescription).DonnerListeParType(TypeCapsuleListeEnum.SansPlafond, out brAppel);
                br.Merge(brAppel);
                int inMiastzab = 0;
                int inTaxe = 0;

                // MIASTZAB
                if (typeCapsuleList.Find(c => c.TypeDeCapsule == ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Miastzab) != null)
                {
                    if (this.Produits != null && this.Produits.Count > 0)
                    {
                        // Verif capsule sur les produits cochés
                        foreach (Guid produitId in this.Produits)
                        {
                            if (typeCapsuleList.Find(c => GuidHelper.IsEqual(c.Id, produitId)) != null)
                            {
                                inMiastzab = 1;
                                break;
                            }
                        }
                    }
                    else
                        // aucun produit renseigné ==> bypass accepté
                        inMiastzab = 1;

                    if (inMiastzab == 1)
                    {
                        if (ComptaMat.Parametre.EntrFiscRules.SortieCapsule(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Miastzab, this.EntrFisc) != ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.PaiementObligatoire
                            || this.ParamStock.CapsStockPhyAppo)
                        {
                            if (ComptaMat.Parametre.EntrFiscRules.SortieCapsule(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Miastzab, this.EntrFisc) == ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.PaiementObligatoire
                                || !this.ParamStock.CapsStockPhyAppo)
                            {
                            }
                            else
                                inMiastzab = -1;
                        }
                        else
                            inMiastzab = -1;
                    }
                }

                // TAXE
                if (typeCapsuleList.Find(c => c.TypeDeCapsule == ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Taxe) != null)
                {
                    if (this.Produits != null && this.Produits.Count > 0)
                    {
                        // Verif capsule sur les produits cochés
                        foreach (Guid produitId in this.Produits)
                        {
                            if (typeCapsuleList.Find(c => GuidHelper.IsEqual(c.Id, produitId)) != null)
                            {
                                inTaxe = 1;
                                break;
                            }
                        }
                    }
                    else
                        // aucun produit renseigné ==> bypass accepté
                        inTaxe = 1;

                    if (inTaxe == 1)
                    {
                        if (ComptaMat.Parametre.EntrFiscRules.SortieCapsule(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Taxe, this.EntrFisc) != ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.PaiementObligatoire
                            || this.ParamStock.CapsStockPhyAppo)
                        {
                            if (ComptaMat.Parametre.EntrFiscRules.SortieCapsule(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Taxe, this.EntrFisc) == ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.PaiementObligatoire
                            || !this.ParamStock.CapsStockPhyAppo)
                            {
                            }
                            else
                                inTaxe = -1;
                        }
                        else
                            inTaxe = -1;
                    }
                }

                if (inMiastzab == -1 || inTaxe == -1)
                {
                    // Message warning
                    var lst = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription).TypeCapsuleUIService.DonnerListe( out brAppel).ToList();
                    br.Merge(brAppel);

                    BusinessViolationLevel msgLevel = (((inTaxe == -1 && inMiastzab != 1) || (inMiastzab == -1 && inTaxe != 1))
                            ?  BusinessViolationLevel.Confirmation
                            : BusinessViolationLevel.Warning);

                    if (inMiastzab == -1)
                    {
                        br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.IncoherenceModeSortieCapsuleFmt, msgLevel, BusinessErrorResGestionCom.JustificationStockGcComptaMat.IncoherenceModeSortieCapsuleFmt,
                            lst.Find(tc => tc.Id == EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Miastzab)).Libelle);
                    }

                    if (inTaxe == -1)
                    {
                        br.Violations.Add(BusinessErrorKindsGestionCom.JustificationStockGcComptaMat.IncoherenceModeSortieCapsuleFmt, msgLevel, BusinessErrorResGestionCom.JustificationStockGcComptaMat.IncoherenceModeSortieCapsuleFmt,
                            lst.Find(tc => tc.Id == EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Taxe)).Libelle);
                    }
                }               
            }
            #endregion
        }


        #region lookup

        private void LookupProduits_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {   
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.TypeProduitListe = Lanlavik.GC.GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.Tout;
        }

        private void LookupFamille_Initialize(object sender, InitializeLookupModuleEventArgs<FamArtLookupFilter> e)
        {
            e.Params.TypeArticle = ProduitCst.TypeArticle.ProduitFini;
            e.Params.VoirFamilleNonVisible = true;
        }

		private void JustifGcComptaMatUIView_Initialize( object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e )
		{
			e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.ParametreInterne;
			e.Params.AfficherCode = true;
		}
        #endregion

        #region Initialisations des états fiscaux et titre de mouvements -> bouquetière

        /// <summary>
        /// Initialisation des valeurs par défaut lors du chargement de la vue
        /// </summary>
        private void JustifGcComptaMatUIViewInstance_SetDefaultValues( object sender, EntityInstancePropertySetDefaultValuesEventArgs<JustifGcComptaMatUI, JustifGcComptaMatUIView> e )
        {
            JustifGcComptaMatUI stock = e.NewEntity;
            BusinessResult br = new BusinessResult();
            BusinessResult brAppel;

            stock.TypeRechercheEcart = StockCst.TypeRechercheEcart.EcartStockPhysique;
            stock.AvecVinAlcool = true;
            stock.AvecProduitDerive = false;
            stock.AvecCapsule = false;
            stock.UniteVolume = StockCst.UnitesVolEnum.LitreAvecAlcool;
            stock.EcartUniquement = false;
            stock.TypeRecoupement = StockCst.TypeRecoupement.Normal;
            stock.DetentionDroitAcquitte = true;
            stock.DetentionDroitSuspendu = true;
            stock.EtatFiscalAucun = true;
            stock.EtatFiscalCRD = true;
            stock.EtatFiscalNeutre = true;
            stock.MvtEntree = true;
            stock.MvtSortie = true;
            stock.TitreMvtDAA = true;
            stock.TypeProduitRecherche = StockCst.TypeProduitRecherche.Tous;

            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                stock.TitreMvtDSA = true;
            }
            else
            {
                stock.TitreMvtDSA = false;
            }
            stock.TitreMvtSans = true;

            // Récupération du premier entrepôt
            var entrepotSvc = EntrFiscUIService;
            var entrepots = entrepotSvc.DonnerListe( out brAppel ).ToList();
            br.Merge(brAppel);
            
            if (br.IsSuccess && null != entrepots && entrepots.Count > 0)
            {
                stock.EntrepotFiscalId = entrepots[0].Id;

            }

            if (br.IsSuccess)
            {
                var drmSvc = ServiceProviderHelper<IDRMService>.Instance;
                var drm = drmSvc.ChargerDernier(this.EntrepotFiscalId, out brAppel);
                br.Merge(brAppel);
                if (drm != null)
                {
                    stock.DateMvtDebut = new DateTime(drm.MoisDeclaration.Year, drm.MoisDeclaration.Month, 1).AddMonths(1);
                    stock.DateMvtFin = new DateTime( stock.DateMvtDebut.Value.Year, stock.DateMvtDebut.Value.Month, DateTime.DaysInMonth( stock.DateMvtDebut.Value.Year, stock.DateMvtDebut.Value.Month ) );
                    stock.DateStockFin = stock.DateMvtFin;
                }
            }
            stock.ProduitsKey = new List<Data.EntityKey>();
            stock.Produits = new List<Guid>();
            ThrowBusinessResult(br);
        }

        /// <summary>
        /// Au changement d'entrepôt fiscal, les dates sont positionnées sur le mois suivant la dernière DRM
        /// </summary>
        private void EntrepotFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JustifGcComptaMatUI, JustifGcComptaMatUIView, Guid> e)
        {
            BusinessResult br;
            var drm = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(this.EntrepotFiscalId, out br);
            if (drm != null)
            {
                this.DateMvtDebut = new DateTime(drm.MoisDeclaration.Year, drm.MoisDeclaration.Month, 1).AddMonths(1);
                this.DateMvtFin = new DateTime( this.DateMvtDebut.Value.Year, this.DateMvtDebut.Value.Month, DateTime.DaysInMonth( this.DateMvtDebut.Value.Year, this.DateMvtDebut.Value.Month ) );
                this.DateStockFin = this.DateMvtFin;
            }
            ThrowBusinessResult(br);
        }


        /// <summary>
        /// Lance si le choix est "Portant uniquement sur les capsules", tous les produits/familles sont décochés et désactivés (sauf visibilité groupe 0)
        /// </summary>
        private void TypeProduitRechercheProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeProduitRecherche> e)
        {
            if (e.CurrentValue == StockCst.TypeProduitRecherche.Tous)
            {
                if (this.Capsules != null && this.Capsules.Count > 0)
                {
                    this.Capsules.Clear();
                }
            }
            else
            {
                if (this.ProduitsKey != null && this.ProduitsKey.Count > 0)
                {
                    this.ProduitsKey.Clear();
                    RaisePropertyChanged(ProduitsKeyProperty.Name);
                }
                if (this.Produits != null && this.Produits.Count > 0)
                {
                    this.Produits.Clear();
                }
                if (this.FamillesVA != null && this.FamillesVA.Count > 0)
                {
                    this.FamillesVA.Clear();
                }
                // Si visibilité douane on met à Vrai les valeurs
                if (DetentionDroitVisibilite == Visibility.Visible)
                {
                    if (this.DetentionDroitAcquitte != true)
                    {
                        this.DetentionDroitAcquitte = true;
                    }
                    if (this.DetentionDroitSuspendu != true)
                    {
                        this.DetentionDroitSuspendu = true;
                    }
                }
            }
        }

        /// <summary>
        /// Suivant le type de recherche saisi : gestion de la visibilité & valeur cochées/décochées des états fiscaux du stock
        /// </summary>
        private void TypeRechercheEcartProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JustifGcComptaMatUI, JustifGcComptaMatUIView, StockCst.TypeRechercheEcart> e)
        {
            if (e.CurrentValue == StockCst.TypeRechercheEcart.EcartStockPhysique)
            {
                if (EtatFiscalVisibilite == Visibility.Visible
                    && this.EtatFiscalRightType == Rights.RightType.Hidden)
                {
                    if (this.EtatFiscalAucun != true)
                    {
                        this.EtatFiscalAucun = true;
                    }
                    if (this.EtatFiscalCRD != true)
                    {
                        this.EtatFiscalCRD = true;
                    }
                    if (this.EtatFiscalNeutre != true)
                    {
                        this.EtatFiscalNeutre = true;
                    }
                }

                // les cases "Sens des mouvements" doivent être cochées à Entrées et Sorties
                if (this.MvtEntree != true)
                {
                    this.MvtEntree = true;
                }
                if (this.MvtSortie != true)
                {
                    this.MvtSortie = true;
                }
            }

        }

        #endregion
    }
}
