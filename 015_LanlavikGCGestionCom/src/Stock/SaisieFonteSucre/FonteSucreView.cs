using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Windows;
using System.Windows.Automation;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Common.Behaviors;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre
{
	using Lanlavik.Windows.Data.PropertyDescription;

	public class FonteSucreView : Lanlavik.Windows.Data.EntityViewBase<FonteSucre>
	{
        #region PROPRIETES

        /// <summary>
        /// Volume total
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>> VolumeTotalProperty;

        /// <summary>
        /// Quantité de sucre total
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>> KgSucreTotalProperty;

        /// <summary>
        /// Densité du volume obtenu
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>> DensiteProperty;

        /// <summary>
        /// Volume liqueur obtenu
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>> VolumeLiqueurObtenueProperty;

        /// <summary>
        /// Libellé vin concerné
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.String> LibelleVinConcerneProperty;

        /// <summary>
        /// Volume total
        /// </summary>
        public Nullable<System.Decimal> VolumeTotal
        {
            get
            {
                return this.GetValue(FonteSucreView.VolumeTotalProperty);
            }
            set
            {
                this.SetValue(FonteSucreView.VolumeTotalProperty, value);
            }
        }

        /// <summary>
        /// Quantité de sucre total
        /// </summary>
        public Nullable<System.Decimal> KgSucreTotal
        {
            get
            {
                return this.GetValue(FonteSucreView.KgSucreTotalProperty);
            }
            set
            {
                this.SetValue(FonteSucreView.KgSucreTotalProperty, value);
            }
        }

        /// <summary>
        /// Densité du volume obtenu
        /// </summary>
        public Nullable<System.Decimal> Densite
        {
            get
            {
                return this.GetValue(FonteSucreView.DensiteProperty);
            }
            set
            {
                this.SetValue(FonteSucreView.DensiteProperty, value);
            }
        }

        /// <summary>
        /// Volume liqueur obtenu
        /// </summary>
        public Nullable<System.Decimal> VolumeLiqueurObtenue
        {
            get
            {
                return this.GetValue(FonteSucreView.VolumeLiqueurObtenueProperty);
            }
            set
            {
                this.SetValue(FonteSucreView.VolumeLiqueurObtenueProperty, value);
            }
        }

        /// <summary>
        /// Libellé vin concerné
        /// </summary>
        public string LibelleVinConcerne
        {
            get
            {
                return this.GetValue(FonteSucreView.LibelleVinConcerneProperty);
            }
            set
            {
                this.SetValue(FonteSucreView.LibelleVinConcerneProperty, value);
            }
        }

        /// <summary>
        /// Visibilité du dépôt
        /// </summary>
        public System.Windows.Visibility VisibiliteDepot
        {
            get
            {
                BusinessResult<System.Collections.Generic.IEnumerable<Depot>> resultliste;
                resultliste = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerListe();
                CheckBusinessResult(resultliste);
                if (!EnumerableHelper.IsNullOrEmpty(resultliste.Value) && resultliste.Value.Count() != 1)
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Infos domaine
        /// </summary>
        private Lanlavik.GC.Common.InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult providerResult;
                var infosDomaine = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out providerResult);
                this.CheckBusinessResult(providerResult);
                return infosDomaine;
            }
        }

        /// <summary>
        /// Produit utilisé dans le mouvement de fonte de sucre
        /// </summary>
        [DependOnAttribute("Produit.Id")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitUtilise
        {
            get
            {
                if (this.Produit != null && !GuidHelper.IsNullOrEmpty(this.Produit.Id))
                {
                    var produit = this.DonnerProduitCourant(this.Produit.Id);
                    if (produit != null)
                    { return produit; }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Appli origine saisie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.ERPApplicationEnum AppliOrigineSaisie
		{
			get
			{
				return this.GetValue(FonteSucreView.AppliOrigineSaisieProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.AppliOrigineSaisieProperty, value);
			}
		}
		/// <summary>
		/// Année blocage
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string AnneeBlocage
		{
			get
			{
				return this.GetValue(FonteSucreView.AnneeBlocageProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.AnneeBlocageProperty, value);
			}
		}
		/// <summary>
		/// Bloque
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Boolean> Bloque
		{
			get
			{
				return this.GetValue(FonteSucreView.BloqueProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.BloqueProperty, value);
			}
		}
		/// <summary>
		/// Commentaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire
		{
			get
			{
				return this.GetValue(FonteSucreView.CommentaireProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.CommentaireProperty, value);
			}
		}
		/// <summary>
		/// Contenant destination
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ContenantDestinationId
		{
			get
			{
				return this.GetValue(FonteSucreView.ContenantDestinationIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.ContenantDestinationIdProperty, value);
			}
		}
		/// <summary>
		/// Contenant origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ContenantOrigineId
		{
			get
			{
				return this.GetValue(FonteSucreView.ContenantOrigineIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.ContenantOrigineIdProperty, value);
			}
		}
		/// <summary>
		/// Dépôt
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
		{
			get
			{
				return this.GetValue(FonteSucreView.DepotIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.DepotIdProperty, value);
			}
		}
		/// <summary>
		/// Dt
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.DateTime> Dt
		{
			get
			{
				return this.GetValue(FonteSucreView.DtProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.DtProperty, value);
			}
		}
		/// <summary>
		/// Dt système
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.DateTime> DtSysteme
		{
			get
			{
				return this.GetValue(FonteSucreView.DtSystemeProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.DtSystemeProperty, value);
			}
		}
		/// <summary>
		/// Id
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue(FonteSucreView.IdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.IdProperty, value);
			}
		}
		/// <summary>
		/// MvtComptaMatId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtComptaMatId
		{
			get
			{
				return this.GetValue(FonteSucreView.MvtComptaMatIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.MvtComptaMatIdProperty, value);
			}
		}
		/// <summary>
		/// MvtStockId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtStockId
		{
			get
			{
				return this.GetValue(FonteSucreView.MvtStockIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.MvtStockIdProperty, value);
			}
		}
		/// <summary>
		/// NrPiece
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Int32> NrPiece
		{
			get
			{
				return this.GetValue(FonteSucreView.NrPieceProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.NrPieceProperty, value);
			}
		}
		/// <summary>
		/// VolumeFonteKgSucre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Decimal> VolumeFonteKgSucre
		{
			get
			{
				return this.GetValue(FonteSucreView.VolumeFonteKgSucreProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.VolumeFonteKgSucreProperty, value);
			}
		}
		/// <summary>
		/// Société
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId
		{
			get
			{
				return this.GetValue(FonteSucreView.SocieteIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.SocieteIdProperty, value);
			}
		}
		/// <summary>
		/// Produit
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Produits.StockProduitView Produit
		{
			get
			{
				return this.GetValue(FonteSucreView.ProduitProperty);
			}
		}
		/// <summary>
		/// Pmpa produit utilisé
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Double> PMPAProduitUtilise
		{
			get
			{
				return this.GetValue(FonteSucreView.PMPAProduitUtiliseProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.PMPAProduitUtiliseProperty, value);
			}
		}
		/// <summary>
		/// Produit liqueur obtenu
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ProduitLiqueurId
		{
			get
			{
				return this.GetValue(FonteSucreView.ProduitLiqueurIdProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.ProduitLiqueurIdProperty, value);
			}
		}
		/// <summary>
		/// Prix de revient liqueur obtenu
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Double> PrixRevientLiqueurObtenu
		{
			get
			{
				return this.GetValue(FonteSucreView.PrixRevientLiqueurObtenuProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.PrixRevientLiqueurObtenuProperty, value);
			}
		}
		/// <summary>
		/// Volume vin utilisé
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Decimal> VolumeVinUtilise
		{
			get
			{
				return this.GetValue(FonteSucreView.VolumeVinUtiliseProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.VolumeVinUtiliseProperty, value);
			}
		}
		/// <summary>
		/// Type de liqueur
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive TypeLiqueur
		{
			get
			{
				return this.GetValue(FonteSucreView.TypeLiqueurProperty);
			}
			set
			{
				this.SetValue(FonteSucreView.TypeLiqueurProperty, value);
			}
		}
		/// <summary>
		/// Liste de détails
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<FonteSucreDetailView> Details
		{
			get
			{
				return this.GetValue(FonteSucreView.DetailsProperty);
			}
		}
		/// <summary>
		/// Instance de EntityPropertyInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FonteSucre, FonteSucreView> FonteSucreViewInstance = new EntityInstanceProperty<FonteSucre, FonteSucreView>();

		/// <summary>
		/// Property descriptor pour AppliOrigineSaisie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Lanlavik.GC.Common.ERPApplicationEnum> AppliOrigineSaisieProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Lanlavik.GC.Common.ERPApplicationEnum>("AppliOrigineSaisie");
		/// <summary>
		/// Property descriptor pour AnneeBlocage
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.String> AnneeBlocageProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.String>("AnneeBlocage");
		/// <summary>
		/// Property descriptor pour Bloque
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Boolean>> BloqueProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Boolean>>("Bloque");
		/// <summary>
		/// Property descriptor pour Commentaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.String> CommentaireProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.String>("Commentaire");
		/// <summary>
		/// Property descriptor pour ContenantDestinationId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> ContenantDestinationIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("ContenantDestinationId");
		/// <summary>
		/// Property descriptor pour ContenantOrigineId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> ContenantOrigineIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("ContenantOrigineId");
		/// <summary>
		/// Property descriptor pour DepotId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> DepotIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("DepotId");
		/// <summary>
		/// Property descriptor pour Dt
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.DateTime>> DtProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.DateTime>>("Dt");
		/// <summary>
		/// Property descriptor pour DtSysteme
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.DateTime>> DtSystemeProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.DateTime>>("DtSysteme");
		/// <summary>
		/// Property descriptor pour Id
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> IdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("Id");
		/// <summary>
		/// Property descriptor pour MvtComptaMatId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> MvtComptaMatIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("MvtComptaMatId");
		/// <summary>
		/// Property descriptor pour MvtStockId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> MvtStockIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("MvtStockId");
		/// <summary>
		/// Property descriptor pour NrPiece
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Int32>> NrPieceProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Int32>>("NrPiece");
		/// <summary>
		/// Property descriptor pour VolumeFonteKgSucre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Decimal>> VolumeFonteKgSucreProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Decimal>>("VolumeFonteKgSucre");
		/// <summary>
		/// Property descriptor pour SocieteId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> SocieteIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("SocieteId");
		/// <summary>
		/// Property descriptor pour Produit
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<FonteSucre, FonteSucreView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitProperty = new EntityReferenceProperty<FonteSucre, FonteSucreView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("Produit");
		/// <summary>
		/// Property descriptor pour PMPAProduitUtilise
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Double>> PMPAProduitUtiliseProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Double>>("PMPAProduitUtilise");
		/// <summary>
		/// Property descriptor pour ProduitLiqueurId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, System.Guid> ProduitLiqueurIdProperty = new EntityValueProperty<FonteSucre, FonteSucreView, System.Guid>("ProduitLiqueurId");
		/// <summary>
		/// Property descriptor pour PrixRevientLiqueurObtenu
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Double>> PrixRevientLiqueurObtenuProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Double>>("PrixRevientLiqueurObtenu");
		/// <summary>
		/// Property descriptor pour VolumeVinUtilise
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Decimal>> VolumeVinUtiliseProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Nullable<System.Decimal>>("VolumeVinUtilise");
		/// <summary>
		/// Property descriptor pour TypeLiqueur
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucre, FonteSucreView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive> TypeLiqueurProperty = new EntityValueProperty<FonteSucre, FonteSucreView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive>("TypeLiqueur");
		/// <summary>
		/// Property descriptor pour Details
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<FonteSucre, FonteSucreView, FonteSucreDetail, FonteSucreDetailView> DetailsProperty = new EntityListProperty<FonteSucre, FonteSucreView, FonteSucreDetail, FonteSucreDetailView>("Details");
        #endregion

        static FonteSucreView()
		{
            VolumeTotalProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>>(name: "VolumeTotal");
            KgSucreTotalProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>>(name: "KgSucreTotal");
            DensiteProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>>(name: "Densite");
            VolumeLiqueurObtenueProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.Nullable<System.Decimal>>(name: "VolumeLiqueurObtenue");
            LibelleVinConcerneProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.FonteSucre>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, System.String>(name: "LibelleVinConcerne");

            FonteSucreViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<FonteSucre, FonteSucreView>>(FonteSucreViewInstance_Initialized);
            FonteSucreViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<FonteSucre, FonteSucreView>>(FonteSucreViewInstance_Validating);

            //Taille en entrée du volume vin utilisé
            FonteSucreView.VolumeVinUtiliseProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            FonteSucreView.VolumeVinUtiliseProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            FonteSucreView.VolumeVinUtiliseProperty.FilterCharMode = FilterCharMode.Allow;

            //Format de la quantité de sucre
            FonteSucreView.VolumeFonteKgSucreProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            FonteSucreView.VolumeFonteKgSucreProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            FonteSucreView.VolumeFonteKgSucreProperty.FilterCharMode = FilterCharMode.Allow;

            FonteSucreView.VolumeFonteKgSucreProperty.FixedDecimal = true;
            FonteSucreView.VolumeFonteKgSucreProperty.FormatText = CommonCst.FormatageTexteGC.SixDecimales;

            //Format du pmpa produit utilisé
            FonteSucreView.PMPAProduitUtiliseProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;

            FonteSucreView.PrixRevientLiqueurObtenuProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
        }
		
		public FonteSucreView()
		{
			
			FonteSucreViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<FonteSucre, FonteSucreView>>(this.FonteSucreViewInstance_SetDefaultValues);
            FonteSucreDetailView.FonteSucreDetailViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreDetail, FonteSucreDetailView>>(FonteSucreDetailViewInstance_SetDefaultValues);
			
			//Property Changed
			StockProduitView.IdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid>>(IdProperty_Changed);
            FonteSucreView.TypeLiqueurProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive>>(TypeLiqueurProperty_Changed);
            FonteSucreView.VolumeVinUtiliseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Nullable<Decimal>>>(VolumeVinUtiliseProperty_Changed);
            FonteSucreView.VolumeFonteKgSucreProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Nullable<Decimal>>>(QuantiteFonteKgSucreProperty_Changed);
            FonteSucreView.PMPAProduitUtiliseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Nullable<Double>>>(PMPAProduitUtiliseProperty_Changed);
            FonteSucreDetailView.QuantiteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucreDetail, FonteSucreDetailView, Nullable<Decimal>>>(QuantiteProperty_Changed);
            FonteSucreDetailView.PMPADetailProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucreDetail, FonteSucreDetailView, Nullable<Double>>>(PMPADetailProperty_Changed);

            //Lookup
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += LookupVin_Initialize;
            DepotLookupModule.LookupEvents[FonteSucreDetailView.DepotIdProperty].Initialize += FonteSucreView_InitializeLookupDepot;
            DepotLookupModule.LookupEvents[FonteSucreView.DepotIdProperty].Initialize += FonteSucreView_InitializeLookupDepot;
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += FonteSucreView_Initialize;
        }
        #region Lookup Lot
        /// <summary>
        /// Lookup Lot : Initialisation du filtre du lookup - Détermination du lot courant
        /// </summary>
        /// <param name="sender">Instance appelante</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void FonteSucreView_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if(ProduitUtilise != null)
            {
                e.Params.ProduitId = this.Produit.Id;
            }

            e.Params.SocieteId = this.SocieteId;
            e.Params.DepotId = this.DepotId;
            e.Params.ProduitId = this.Produit.Id;
            e.Params.MillesimeId = this.Produit.MillesimeId;
            e.Params.CuveeId = this.Produit.CuveeId;
            e.Params.CondiId = Produit.CondiId; ;
            e.Params.EtatFiscalId = this.Produit.EtatFiscalId;
            e.Params.DetentionDroitId = this.Produit.DetentionDroitId;
            e.Params.LotId = this.Produit.LotId;
            e.Params.UniteStockId = this.Produit.UniteStockId;
            e.Params.DateCreation = this.Dt.Value;
        }
        #endregion

        #region Changed
        /// <summary>
        /// Lorsque la valeur du pmpa détail est changé
        /// </summary>
        private void PMPADetailProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.FonteSucreDetail, Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreDetailView, System.Nullable<System.Double>> e)
        {
            CalculerPrixDeRevient();
        }

        /// <summary>
        /// Lorsque la valeur du pmpa produit utilisé est changé
        /// </summary>
        private void PMPAProduitUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.FonteSucre, Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView, Nullable<double>> e)
        {
            CalculerPrixDeRevient();
        }
        #endregion
        #region Initialized
        /// <summary>
        /// Lorsque l'instance de vue est initialisée
        /// </summary>
        /// <param name="sender">Source de l'évènment</param>
        /// <param name="e">Argument de l'évènement</param>
        private static void FonteSucreViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Stock.FonteSucre, Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView> e)
        {
            //Format de la propriété quatité
            if (e.EntityView.Module != null)
            {
                BusinessResult provider;
                ParamUniteContenu unite;
                ParamUniteContenuUIService uniteService;
                uniteService = e.EntityView.Module.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ParamUniteContenuUIService;
                unite = uniteService.DonnerElement(out provider);
                if (e.EntityView.CheckBusinessResult(provider))
                {
                    if (unite != null)
                    {
                        FonteSucreView.VolumeFonteKgSucreProperty.FormatText = unite.FormatQuantiteContenu;
                    }
                }
            }

            //Mise àjour des Champ calculés 
            e.EntityView.CalculerFonteSucre();
        }

        /// <summary>
        /// La procédure de calcul des infos de base lorsque l'entity view a besoin des valeurs par défaut
        /// </summary>
        /// <param name="sender">La source de l'événement</param>
        /// <param name="e">Les data de l'événement</param>
        private void FonteSucreViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.FonteSucre, Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre.FonteSucreView> e)
        {
            //Init de base de la pièce : (id, dates, document, société,users)
            FonteSucreRules.Initialiser(e.NewEntity);

            e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
            e.NewEntity.SocieteId = e.EntityView.InfosDomaine.SocieteId;
            e.NewEntity.DepotId = e.EntityView.InfosDomaine.DepotId;

            //Quantité fonte de sucre
            BusinessResult<ParamFonteSucre> resultFonteSucre;
            resultFonteSucre = Module.InstanceFor<ParamFonteSucreUIService>(ParamFonteSucreUIService.DefaultDescription).DonnerElement();

            if (e.EntityView.CheckBusinessResult(resultFonteSucre) && resultFonteSucre.Value != null)
            {
                if (resultFonteSucre.Value.QuantiteFonteKgSucre != null && resultFonteSucre.Value.QuantiteFonteKgSucre != 0)
                {
                    e.NewEntity.VolumeFonteKgSucre = resultFonteSucre.Value.QuantiteFonteKgSucre.Value;
                }
            }

            //Produit liqueur obtenu par défaut en fonction du type de lieqeur par défaut
            e.EntityView.RenseignerProduitLiqueurId(e.EntityView.TypeLiqueur);
        }

        /// <summary>
        /// Lorsque l'instance de la vue défini les valeur par défaut
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private void FonteSucreDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreDetail, FonteSucreDetailView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DepotId = DepotId;
        }
        #endregion
        #region Validating
        /// <summary>
        /// Lorsque l'instance de vue est en cours de validation
        /// </summary>
        /// <param name="sender">Source de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private static void FonteSucreViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FonteSucre, FonteSucreView> e)
        {
            e.BusinessResult.Merge(FonteSucreRules.ControlerFonteSucre(e.EntityView.UpdatingEntity));
        }
        #endregion
        #region DepedencyChanged
        /// <summary>
        /// Lorsque la propriété de dépendance TypeLiqueurProperty change de valeur
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private void TypeLiqueurProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive> e)
        {
            RenseignerProduitLiqueurId(e.CurrentValue);
        }

        /// <summary>
        /// Lorsque l'id du produit change
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if(ProduitUtilise != null)
            {
                string libelle = string.Empty;
                if(!StringHelper.IsNullOrEmpty(ProduitUtilise.LibCourt))
                {
                    libelle = ProduitUtilise.LibCourt;
                }

                this.LibelleVinConcerne = libelle;

                FamArt famille = Produits.FamilleArticle.FamArtUIRules.FamArtUtiliseCourant(this.ProduitUtilise, Module);

                this.PMPAProduitUtilise = PrixRevientUIService.RecupererPMPA(this.ProduitUtilise.Id, this.DepotId, this.SocieteId, ProduitUtilise.CondiProduitId, ProduitUtilise.MillesimeId, ProduitUtilise.CuveeId, ParametreCst.EtatFiscalLogeCode.Aucun, ProduitUtilise, famille, famille.VinAlc);
            }
            else
            {
                this.PMPAProduitUtilise = 0;
            }
        }

        /// <summary>
        /// Lorsque la valeur de la quantité fonte de sucre change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuantiteFonteKgSucreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Nullable<decimal>> e)
        {
            e.EntityView.CalculerFonteSucre();
        }

        private void VolumeVinUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucre, FonteSucreView, Nullable<decimal>> e)
        {
            CalculerFonteSucre();
            CalculerPrixDeRevient();
        }

        private void QuantiteProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FonteSucreDetail, FonteSucreDetailView, System.Nullable<decimal>> e)
        {
            CalculerFonteSucre();
            CalculerPrixDeRevient();
        }
        #endregion
        /// <summary>
        /// Lorsque l'on initialise le lookup vin.
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private void LookupVin_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (!GuidHelper.IsNullOrEmpty(this.DepotId))
            {
                e.Params.DepotId = this.DepotId;
            }
            if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
            {
                e.Params.SocieteId = this.SocieteId;
            }
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitStock;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Bouteille;
        }

        /// <summary>
        /// Lorsque l'on initilize le lookup dépôt.
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private void FonteSucreView_InitializeLookupDepot(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter> e)
        {
            e.Params.SocieteId = SocieteId;
            e.Params.Mode = CommonCst.ModeSocieDepotEmpltEnum.DepotObligatoire;
            e.Params.LstSocietesId.Add(SocieteId);
        }

        /// <summary>
        /// Permet de calculer le volume total
        /// </summary>
        public void CalculerFonteSucre()
        {
            CalculerKgSucreTotal();
            CalculerVolumeTotal();
            CalculerVolumeLiqueur();
            CalculerDensite();
        }

        /// <summary>
        /// Permet de donner un produit suivant son id
        /// </summary>
        /// <param name="produitId"> Id du produit</param>
        /// <returns> Produit valable à la date de mouvement</returns>
        private Lanlavik.GC.GestionCom.Produits.Produit DonnerProduitCourant(Guid produitId)
        {
            if (! GuidHelper.IsNullOrEmpty(produitId))
            {
                BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> resultProduit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
                if (base.CheckBusinessResult((BusinessResult)resultProduit) && resultProduit.Value != null)
                {
                    return resultProduit.Value;
                }
                return null;            
            }
            return null;
        }

        /// <summary>
        /// Permet de renseigner le produit liqueur en fonction du type de liqueur
        /// </summary>
        /// <param name="typeLiqueur">Type de liqueur</param>
        private void RenseignerProduitLiqueurId(ParametreCst.ProduitDerive typeLiqueur)
        {
            string codeProduit = string.Empty;
            if(typeLiqueur == ParametreCst.ProduitDerive.LiqueurdePresse)
            {
                codeProduit = ProduitCst.CodeProduitCst.LIQCH;
            }
            else if(typeLiqueur == ParametreCst.ProduitDerive.MareEgouttage)
            {
                codeProduit = ProduitCst.CodeProduitCst.LIQEX;
            }
            else if(typeLiqueur == ParametreCst.ProduitDerive.Tirage)
            {
                codeProduit = ProduitCst.CodeProduitCst.LIQTIR;
            }
                
            Lanlavik.GC.GestionCom.Produits.Produit produit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElementParCode(codeProduit);
            if(produit != null && !GuidHelper.IsNullOrEmpty(produit.Id))
            {
                SetValueWithoutEdit(ProduitLiqueurIdProperty, produit.Id);
            }
        }

        /// <summary>
        /// Permet de sqvoir le volume du liquer
        /// </summary>
        private void CalculerVolumeLiqueur()
        {

            if (VolumeVinUtilise != null && VolumeVinUtilise != 0 && VolumeTotal != null)
            {
                VolumeLiqueurObtenue = FonteSucreRules.CalculerVolumeLiqueur(VolumeVinUtilise.Value, VolumeTotal);
            }
        }
        /// <summary>
        /// Permet de calculer la densite
        /// </summary>
        private void CalculerDensite()
        {
            if (KgSucreTotal != null && KgSucreTotal != 0 && VolumeLiqueurObtenue != null && VolumeLiqueurObtenue != 0)
            {
                Densite = FonteSucreRules.CalculerDensite(KgSucreTotal, VolumeLiqueurObtenue);
            }
        }
        /// <summary>
        /// Permet de calculer le volume total
        /// </summary>
        private void CalculerVolumeTotal()
        {

            if (KgSucreTotal != null && KgSucreTotal != 0 && VolumeFonteKgSucre != null && VolumeFonteKgSucre != 0)
            {
                VolumeTotal = FonteSucreRules.CalculerVolumeTotal(KgSucreTotal, VolumeFonteKgSucre);
            }
        }
        /// <summary>
        /// Permet de calculer le sucre total
        /// </summary>
        private void CalculerKgSucreTotal()
        {
            decimal quantite;
            quantite = default(decimal);
            KgSucreTotal = quantite;
            if (!EnumerableHelper.IsNullOrEmpty(Details))
            {
                foreach (FonteSucreDetailView Detail in Details)
                {
                    if (Detail.Quantite != null)
                    {
                        KgSucreTotal = KgSucreTotal + Detail.Quantite.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de calculer le prix de revient
        /// </summary>
        private void CalculerPrixDeRevient()
        {
            BusinessResult result;
            ParamStock paramStock = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out result);
            if (CheckBusinessResult(result) && paramStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Aucun)
            {
                if (PMPAProduitUtilise != null && PMPAProduitUtilise != 0 && VolumeVinUtilise != null && VolumeVinUtilise != 0)
                {
                    SetValueWithoutEdit(PrixRevientLiqueurObtenuProperty, Convert.ToDouble(FonteSucreRules.CalculerPrixDeRevient(PMPAProduitUtilise.Value, VolumeVinUtilise.Value, UpdatingEntity.Details, UpdatingEntity.VolumeFonteKgSucre)));
                }
            }
        }
    }
}
