using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieInventaire
{
    /// <summary>
    /// Vue de l'entité <see cref="InventaireDetail" /> (une ligne d'inventaire).
    /// </summary>
    public class InventaireDetailView : EntityViewBase<InventaireDetail>
    {
        /// <summary>
        /// Descripteur de l'instance de l'entité.
        /// </summary>
        public static readonly EntityInstanceProperty<InventaireDetail, InventaireDetailView> InventaireDetailViewInstance = new EntityInstanceProperty<InventaireDetail, InventaireDetailView>();

        /// <summary>
        /// Descripteur de la propriété <see cref="Id" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid> IdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid>("Id");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Dt" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, DateTime> DtProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, DateTime>("Dt");

        public DateTime Dt
        {
            get { return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="SocieteId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid> SocieteIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid>("SocieteId");

        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ProduitId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid> ProduitIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid>("ProduitId");

        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DepotId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid> DepotIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid>("DepotId");

        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="FamPdtId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> FamPdtIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("FamPdtId");

        public Guid? FamPdtId
        {
            get { return GetValue(FamPdtIdProperty); }
            set { SetValue(FamPdtIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VinAlcId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> VinAlcIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("VinAlcId");

        public Guid? VinAlcId
        {
            get { return GetValue(VinAlcIdProperty); }
            set { SetValue(VinAlcIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="CuveeId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> CuveeIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("CuveeId");

        public Guid? CuveeId
        {
            get { return GetValue(CuveeIdProperty); }
            set { SetValue(CuveeIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="MillesimeId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> MillesimeIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("MillesimeId");

        public Guid? MillesimeId
        {
            get { return GetValue(MillesimeIdProperty); }
            set { SetValue(MillesimeIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="CondiProduitId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> CondiProduitIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("CondiProduitId");

        public Guid? CondiProduitId
        {
            get { return GetValue(CondiProduitIdProperty); }
            set { SetValue(CondiProduitIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="UniteStockId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, string> UniteStockIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, string>("UniteStockId");

        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="LotId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> LotIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("LotId");

        public Guid? LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EmplacementId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> EmplacementIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("EmplacementId");

        public Guid? EmplacementId
        {
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EmbalProduitId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> EmbalProduitIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("EmbalProduitId");

        public Guid? EmbalProduitId
        {
            get { return GetValue(EmbalProduitIdProperty); }
            set { SetValue(EmbalProduitIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DetentionDroitId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, string> DetentionDroitIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, string>("DetentionDroitId");

        public string DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EtatFiscalLogeId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, string> EtatFiscalLogeIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, string>("EtatFiscalLogeId");

        public string EtatFiscalLogeId
        {
            get { return GetValue(EtatFiscalLogeIdProperty); }
            set { SetValue(EtatFiscalLogeIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EstPriseEnCompte" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, bool?> EstPriseEnCompteProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, bool?>("EstPriseEnCompte");

        public bool? EstPriseEnCompte
        {
            get { return GetValue(EstPriseEnCompteProperty); }
            set { SetValue(EstPriseEnCompteProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="QtTheorique" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> QtTheoriqueProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("QtTheorique");

        public double? QtTheorique
        {
            get { return GetValue(QtTheoriqueProperty); }
            set { SetValue(QtTheoriqueProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="QtInventaire" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> QtInventaireProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("QtInventaire");

        public double? QtInventaire
        {
            get { return GetValue(QtInventaireProperty); }
            set { SetValue(QtInventaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VolTheorique" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> VolTheoriqueProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("VolTheorique");

        public decimal? VolTheorique
        {
            get { return GetValue(VolTheoriqueProperty); }
            set { SetValue(VolTheoriqueProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VolInventaire" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> VolInventaireProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("VolInventaire");

        public decimal? VolInventaire
        {
            get { return GetValue(VolInventaireProperty); }
            set { SetValue(VolInventaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Centilisation" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> CentilisationProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("Centilisation");

        public decimal? Centilisation
        {
            get { return GetValue(CentilisationProperty); }
            set { SetValue(CentilisationProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DegreTheorique" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> DegreTheoriqueProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("DegreTheorique");

        public double? DegreTheorique
        {
            get { return GetValue(DegreTheoriqueProperty); }
            set { SetValue(DegreTheoriqueProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DegreInventaire" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> DegreInventaireProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("DegreInventaire");

        public double? DegreInventaire
        {
            get { return GetValue(DegreInventaireProperty); }
            set { SetValue(DegreInventaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VolAlcPurTheorique" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> VolAlcPurTheoriqueProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("VolAlcPurTheorique");

        public decimal? VolAlcPurTheorique
        {
            get { return GetValue(VolAlcPurTheoriqueProperty); }
            set { SetValue(VolAlcPurTheoriqueProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VolAlcPurInventaire" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> VolAlcPurInventaireProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("VolAlcPurInventaire");

        public decimal? VolAlcPurInventaire
        {
            get { return GetValue(VolAlcPurInventaireProperty); }
            set { SetValue(VolAlcPurInventaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="PmpaTheorique" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> PmpaTheoriqueProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("PmpaTheorique");

        public double? PmpaTheorique
        {
            get { return GetValue(PmpaTheoriqueProperty); }
            set { SetValue(PmpaTheoriqueProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="PmpaInventaire" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, double?> PmpaInventaireProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, double?>("PmpaInventaire");

        public double? PmpaInventaire
        {
            get { return GetValue(PmpaInventaireProperty); }
            set { SetValue(PmpaInventaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="MvtStockDetailId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> MvtStockDetailIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("MvtStockDetailId");

        public Guid? MvtStockDetailId
        {
            get { return GetValue(MvtStockDetailIdProperty); }
            set { SetValue(MvtStockDetailIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="MvtComptaMatDetailId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?> MvtComptaMatDetailIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid?>("MvtComptaMatDetailId");

        public Guid? MvtComptaMatDetailId
        {
            get { return GetValue(MvtComptaMatDetailIdProperty); }
            set { SetValue(MvtComptaMatDetailIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="VolStockComptaMat" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?> VolStockComptaMatProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, decimal?>("VolStockComptaMat");

        public decimal? VolStockComptaMat
        {
            get { return GetValue(VolStockComptaMatProperty); }
            set { SetValue(VolStockComptaMatProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="InventaireId" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, Guid> InventaireIdProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, Guid>("InventaireId");

        public Guid InventaireId
        {
            get { return GetValue(InventaireIdProperty); }
            set { SetValue(InventaireIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="CategPdtImposable" />.
        /// </summary>
        public static readonly EntityValueProperty<InventaireDetail, InventaireDetailView, string> CategPdtImposableProperty = new EntityValueProperty<InventaireDetail, InventaireDetailView, string>("CategPdtImposable");

        public string CategPdtImposable
        {
            get { return GetValue(CategPdtImposableProperty); }
            set { SetValue(CategPdtImposableProperty, value); }
        }

    
        #region Propriétés de la vue

        /// <summary>
        /// Contexte dans lequel la ligne est saisie.
        /// </summary>
        public enum ContexteSaisieLigne
        {
            /// <summary>La ligne est calculée ou importée (aucune saisie à l'écran).</summary>
            Aucun,

            /// <summary>La ligne est saisie à l'écran (saisie d'une ligne, tableau de saisie).</summary>
            IHMSaisieLigne,
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ContexteSaisie" />.
        /// </summary>
        public static readonly ViewValueProperty<InventaireDetail, InventaireDetailView, ContexteSaisieLigne> ContexteSaisieProperty = new ViewValueProperty<InventaireDetail, InventaireDetailView, ContexteSaisieLigne>("ContexteSaisie");

        /// <summary>
        /// Contexte de saisie de la ligne : les contrôles de saisie (lot du produit...) ne valent que pour une ligne saisie à l'écran.
        /// </summary>
        public ContexteSaisieLigne ContexteSaisie
        {
            get { return GetValue(ContexteSaisieProperty); }
            set { SetValue(ContexteSaisieProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EstEnEdition" />.
        /// </summary>
        public static readonly ViewValueProperty<InventaireDetail, InventaireDetailView, bool> EstEnEditionProperty = new ViewValueProperty<InventaireDetail, InventaireDetailView, bool>("EstEnEdition");

        /// <summary>
        /// Vrai pendant la saisie de la ligne dans la fenêtre de détail ou le tableau.
        /// </summary>
        public bool EstEnEdition
        {
            get { return GetValue(EstEnEditionProperty); }
            set { SetValue(EstEnEditionProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ProduitKey" />.
        /// </summary>
        public static readonly ViewValueProperty<InventaireDetail, InventaireDetailView, EntityKey> ProduitKeyProperty = new ViewValueProperty<InventaireDetail, InventaireDetailView, EntityKey>("ProduitKey");

        /// <summary>
        /// Clé du produit choisi dans la recherche de produits (Id du produit, CondiId du conditionnement).
        /// Le choix d'un produit reporte son identifiant et son conditionnement sur la ligne.
        /// </summary>
        public EntityKey ProduitKey
        {
            get { return GetValue(ProduitKeyProperty); }
            set
            {
                SetValue(ProduitKeyProperty, value);
                if (value != null && value["Id"] is Guid)
                {
                    ProduitId = (Guid)value["Id"];
                    if (value["CondiId"] is Guid)
                    {
                        CondiProduitId = (Guid)value["CondiId"];
                    }
                }
            }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DtTirage" />.
        /// </summary>
        public static readonly ViewValueProperty<InventaireDetail, InventaireDetailView, string> DtTirageProperty = new ViewValueProperty<InventaireDetail, InventaireDetailView, string>("DtTirage");

        /// <summary>
        /// Date de tirage du lot, telle qu'affichée (et imprimée) sur la ligne.
        /// </summary>
        public string DtTirage
        {
            get { return GetValue(DtTirageProperty); }
            set { SetValue(DtTirageProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="TypeCommercialisationLib" />.
        /// </summary>
        public static readonly ViewValueProperty<InventaireDetail, InventaireDetailView, string> TypeCommercialisationLibProperty = new ViewValueProperty<InventaireDetail, InventaireDetailView, string>("TypeCommercialisationLib");

        /// <summary>
        /// Libellé du type de commercialisation de la ligne.
        /// </summary>
        public string TypeCommercialisationLib
        {
            get { return GetValue(TypeCommercialisationLibProperty); }
            set { SetValue(TypeCommercialisationLibProperty, value); }
        }

        /// <summary>
        /// Droit sur le type de commercialisation (fixé par l'écran qui montre la ligne).
        /// </summary>
        public RightType TypeCommercialisationRightType { get; set; } = RightType.Allow;

        /// <summary>
        /// Droit sur la recherche de la date de tirage (fixé par l'écran qui montre la ligne).
        /// </summary>
        public RightType LookupDateTirageRightType { get; set; } = RightType.Allow;

        /// <summary>
        /// Droit sur la case "prise en compte" : une ligne déjà passée en mouvement de stock ne se modifie plus.
        /// </summary>
        public RightType CelluleEstPriseEnCompteRightType
        {
            get { return MvtStockDetailId.HasValue ? RightType.Read : RightType.Edition; }
        }

        /// <summary>
        /// Ecart entre la quantité inventoriée et la quantité théorique.
        /// </summary>
        public double Ecart
        {
            get { return QtInventaire.GetValueOrDefault() - QtTheorique.GetValueOrDefault(); }
        }

        /// <summary>
        /// Vrai si la ligne porte du stock théorique.
        /// </summary>
        public bool PossedeDuStock
        {
            get { return QtTheorique.GetValueOrDefault() != 0 || VolTheorique.GetValueOrDefault() != 0; }
        }

        /// <summary>
        /// Vrai si la famille de la ligne est un alcool fort dont le conditionnement n'est pas logé.
        /// </summary>
        public bool EstAlcoolFortNonLoge
        {
            get
            {
                VinAlc vinAlc = VinAlc;
                if (vinAlc == null || !vinAlc.TypeVinAlcId.HasValue)
                {
                    return false;
                }
                int typeVinAlcId = vinAlc.TypeVinAlcId.Value;
                bool estAlcoolFort = VinAlcRules.EstAlcoolFortSoumisVignetteSecu(typeVinAlcId)
                    || VinAlcRules.EstAlcoolFortNonSoumisVignetteSecu(typeVinAlcId, vinAlc.QualiteAlcId)
                    || VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(typeVinAlcId);
                Conditionnement condi = CondiProduit;
                return estAlcoolFort && (condi == null || !condi.Loge);
            }
        }

        #endregion Propriétés de la vue

        #region Données liées (lues par les services clients)

        /// <summary>
        /// Produit de la ligne.
        /// </summary>
        public Produit Produit
        {
            get
            {
                if (ProduitId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitId, out resultat);
                ThrowBusinessResult(resultat);
                return produit;
            }
        }

        /// <summary>
        /// Famille de la ligne (celle de la ligne, sinon celle du produit).
        /// </summary>
        public FamArt Famille
        {
            get
            {
                Guid? famPdtId = FamPdtId;
                if (famPdtId.IsNullOrEmpty())
                {
                    Produit produit = Produit;
                    famPdtId = produit == null ? null : produit.FamPdtId;
                }
                if (famPdtId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                FamArt famille = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(famPdtId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return famille;
            }
        }

        /// <summary>
        /// Famille vin/alcool de la ligne (celle de la ligne, sinon celle de sa famille).
        /// </summary>
        public VinAlc VinAlc
        {
            get
            {
                Guid? vinAlcId = VinAlcId;
                if (vinAlcId.IsNullOrEmpty())
                {
                    FamArt famille = Famille;
                    vinAlcId = famille == null ? (Guid?)null : famille.VinAlcId;
                }
                if (vinAlcId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                VinAlc vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(vinAlcId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return vinAlc;
            }
        }

        /// <summary>
        /// Conditionnement de la ligne.
        /// </summary>
        public Conditionnement CondiProduit
        {
            get
            {
                if (CondiProduitId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Conditionnement condi = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(CondiProduitId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return condi;
            }
        }

        /// <summary>
        /// Dépôt de la ligne.
        /// </summary>
        public Depot Depot
        {
            get
            {
                if (DepotId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Depot depot = Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerElement(DepotId, out resultat);
                ThrowBusinessResult(resultat);
                return depot;
            }
        }

        /// <summary>
        /// Relation du dépôt de la ligne à sa société.
        /// </summary>
        public DepotSociete DepotSociete
        {
            get
            {
                if (DepotId.IsNullOrEmpty() || SocieteId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                DepotSociete depotSociete = Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, DepotId, out resultat);
                ThrowBusinessResult(resultat);
                return depotSociete;
            }
        }

        /// <summary>
        /// Entrepôt fiscal du dépôt de la ligne.
        /// </summary>
        public EntrFisc EntrFisc
        {
            get
            {
                DepotSociete depotSociete = DepotSociete;
                if (depotSociete == null || depotSociete.EntrFiscId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                EntrFisc entrFisc = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return entrFisc;
            }
        }

        /// <summary>Désignation du produit.</summary>
        public string Designation { get { Produit produit = Produit; return produit == null ? null : produit.LibCourt; } }

        /// <summary>Code du produit.</summary>
        public string CodeProduit { get { Produit produit = Produit; return produit == null ? null : produit.Code; } }

        /// <summary>Code du dépôt.</summary>
        public string CodeDepot { get { Depot depot = Depot; return depot == null ? null : depot.Code; } }

        /// <summary>Libellé de la famille.</summary>
        public string LibelleFamille { get { FamArt famille = Famille; return famille == null ? null : famille.Libelle; } }

        /// <summary>Libellé du conditionnement.</summary>
        public string LibelleConditionnement { get { Conditionnement condi = CondiProduit; return condi == null ? null : condi.LibCourt; } }

        /// <summary>Numéro du lot.</summary>
        public string CodeLot
        {
            get
            {
                if (LotId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Lot lot = Module.InstanceFor<ProduitDataProvider>().LotUIService.DonnerElement(LotId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return lot == null ? null : lot.NrLot;
            }
        }

        /// <summary>Code du millésime.</summary>
        public string CodeMillesime
        {
            get
            {
                if (MillesimeId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Millesime millesime = Module.InstanceFor<ParametreComptaMatDataProvider>().MillesimeUIService.DonnerElement(MillesimeId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return millesime == null ? null : millesime.Code;
            }
        }

        /// <summary>Libellé de la cuvée.</summary>
        public string LibelleCuvee
        {
            get
            {
                if (CuveeId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Cuvee cuvee = Module.InstanceFor<StockDataProvider>().CuveeUIService.DonnerElement(CuveeId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return cuvee == null ? null : cuvee.Libelle;
            }
        }

        /// <summary>Libellé de l'emplacement.</summary>
        public string LibelleEmplacement
        {
            get
            {
                if (EmplacementId.IsNullOrEmpty())
                {
                    return null;
                }
                BusinessResult resultat;
                Emplacement emplacement = Module.InstanceFor<StockDataProvider>().EmplacementUIService.DonnerElement(EmplacementId.Value, out resultat);
                ThrowBusinessResult(resultat);
                return emplacement == null ? null : emplacement.Libelle;
            }
        }

        /// <summary>Libellé de l'unité de stock.</summary>
        public string LibelleUniteStock
        {
            get
            {
                if (string.IsNullOrEmpty(UniteStockId))
                {
                    return null;
                }
                BusinessResult resultat;
                UniteStock unite = Module.InstanceFor<StockDataProvider>().UniteStockUIService.DonnerElement(UniteStockId, out resultat);
                ThrowBusinessResult(resultat);
                return unite == null ? null : unite.Libelle;
            }
        }

        #endregion Données liées (lues par les services clients)

        #region Méthodes

        /// <summary>
        /// Indique si la ligne est incomplète : une zone que sa famille rend obligatoire n'est pas renseignée
        /// (cuvée, lot d'un tiré-bouché, conditionnement d'un produit vin/alcool).
        /// </summary>
        /// <returns>Vrai si la ligne est incomplète (une lecture du produit ou de sa famille qui échoue laisse son erreur dans le résultat).</returns>
        public BusinessResult<bool> EstLigneIncomplete()
        {
            var resultat = new BusinessResult<bool>();
            bool incomplete = ProduitId.IsNullOrEmpty() || DepotId.IsNullOrEmpty();
            if (!incomplete)
            {
                Guid? famPdtId = FamPdtId;
                if (famPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultatProduit;
                    Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitId, out resultatProduit);
                    resultat.Merge(resultatProduit);
                    famPdtId = produit == null ? null : produit.FamPdtId;
                }
                if (resultat.IsSuccess && !famPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultatFamille;
                    FamArt famille = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(famPdtId.Value, out resultatFamille);
                    resultat.Merge(resultatFamille);
                    if (famille != null)
                    {
                        incomplete = (famille.StockDetailCuvee && CuveeId.IsNullOrEmpty())
                            || (famille.StockDetailTireBouche && famille.LotObligatoireTireBouche && LotId.IsNullOrEmpty());
                    }
                }
            }
            resultat.Value = incomplete;
            return resultat;
        }

        /// <summary>
        /// Recopie sur la ligne les données d'une ligne saisie ailleurs (fenêtre de détail, recherche des doublons).
        /// </summary>
        /// <param name="source">Ligne dont les données sont reprises.</param>
        public void RecopierDonnees(InventaireDetail source)
        {
            Lanlavik.Requires.NotNull(source, "source");
            Dt = source.Dt;
            SocieteId = source.SocieteId;
            ProduitId = source.ProduitId;
            DepotId = source.DepotId;
            FamPdtId = source.FamPdtId;
            VinAlcId = source.VinAlcId;
            CuveeId = source.CuveeId;
            MillesimeId = source.MillesimeId;
            CondiProduitId = source.CondiProduitId;
            UniteStockId = source.UniteStockId;
            LotId = source.LotId;
            EmplacementId = source.EmplacementId;
            EmbalProduitId = source.EmbalProduitId;
            DetentionDroitId = source.DetentionDroitId;
            EtatFiscalLogeId = source.EtatFiscalLogeId;
            EstPriseEnCompte = source.EstPriseEnCompte;
            QtTheorique = source.QtTheorique;
            QtInventaire = source.QtInventaire;
            VolTheorique = source.VolTheorique;
            VolInventaire = source.VolInventaire;
            Centilisation = source.Centilisation;
            DegreTheorique = source.DegreTheorique;
            DegreInventaire = source.DegreInventaire;
            VolAlcPurTheorique = source.VolAlcPurTheorique;
            VolAlcPurInventaire = source.VolAlcPurInventaire;
            PmpaTheorique = source.PmpaTheorique;
            PmpaInventaire = source.PmpaInventaire;
            VolStockComptaMat = source.VolStockComptaMat;
            CategPdtImposable = source.CategPdtImposable;
        }

        #endregion Méthodes
    }
}
