using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Base;
using Lanlavik.GC.Common.Base.EntityView;
using Lanlavik.GC.Common.Contracts.Guyane;
using Lanlavik.GC.ComptaMat.Contracts.AchatVente;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UI.ComptaMatDataProvider;
using Lanlavik.GC.ComptaMat.UI.ComptaMatService;
using Lanlavik.GC.GestionCom.Contracts.Parametre;
using Lanlavik.GC.GestionCom.Contracts.Produits;
using Lanlavik.GC.GestionCom.Contracts.Produits.NaturesProduit;
using Lanlavik.GC.GestionCom.Contracts.Stock;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.BouteilleBase;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.ActionMisesBt;
using Lanlavik.GC.GestionCom.Stock.ContenantBase;
using Lanlavik.GC.GestionCom.Stock.MouvementStock.DescSortie.Line;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.GestionCom.UIEntities.ParametreModels;
using Lanlavik.GC.GestionCom.UIEntities.Stock;
using Lanlavik.GC.UIContracts.GestionCom.Produit;
using Lanlavik.GC.UIContracts.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtView : EntityViewBase<MisesBt>
    {
        private bool _recalculVolumeEnCours;

        public bool IsSelectLookupProduit;

        private bool IsActualiserEcartDisabled;

        private Guid _volEnCaveProduitId;

        private Guid _volEnCaveSocieteId;

        private Guid _volEnCaveDepotId;

        private Guid? _volEnCaveEmplacementId;

        private Guid? _volEnCaveMillesimeId;

        private Guid? _volEnCaveCuveeId;

        private Guid? _volEnCaveLotId;

        private DateTime _volEnCaveDt;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MisesBt, MisesBtView> MisesBtViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, string> CommentaireProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> CuveeUtiliseIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, double?> DegreProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, DateTime?> DtProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, DateTime?> DtDebutProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, DateTime?> DtSystemeProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> EmbouteilleurIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> EmplacementUtiliseIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, bool?> EstMiseSynchroniseeAvecCuveProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, DateTime?> HeureProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> IdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> LiesContenantIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> LiesContenuIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<MisesBt, MisesBtView, Guid> ListeCollaborateursIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<MisesBt, MisesBtView, Guid> ListeContenantIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<MisesBt, MisesBtView, Guid> ListeContenuIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> LotUtiliseIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> MillesimeIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> MvtComptaMatIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> MvtStockIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, string> NrCuveProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, string> NrOrdreFabricationProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, int?> NrPieceProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> OrdreFabricationIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> ProduitUtiliseDepotIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> ProduitUtiliseIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, double?> PuUtiliseProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> SocieteIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid> VinObtenuDepotIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, decimal?> VolEnCaveProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, decimal?> VolUtiliseProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, bool> AfficheArticleVracProperty;

        public static readonly ViewBase<MisesBt>.ViewValueProperty<MisesBtView, Guid?> ProduitCuverieObtenuIdProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, decimal> VolEcartProperty;

        public static readonly ViewBase<MisesBt>.ViewValueProperty<MisesBtView, decimal> VolLiesProperty;

        public static readonly ViewBase<MisesBt>.ViewValueProperty<MisesBtView, decimal> VolPerteEmbProperty;

        public static readonly ViewBase<MisesBt>.ViewValueProperty<MisesBtView, decimal> VolAdditionProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, decimal> VolRestantProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, string> EcartIdParDefautProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, EntityKey> ProduitUtiliseKeyProperty;

        public static readonly ViewValueProperty<MisesBt, MisesBtView, int?> HeureEnMinutesProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MisesBt, MisesBtView, Embouteilleur, EmbouteilleurView> EmbouteilleurProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBt, MisesBtView, MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView> ProduitsAdditionnelsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBt, MisesBtView, MisesBtLiqueur, MisesBtLiqueurView> LiqueursProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBt, MisesBtView, MisesBtEcarts, MisesBtEcartsView> EcartsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MisesBt, MisesBtView, MisesBtDetails, MisesBtDetailsView> DetailsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> ProduitObtenuIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> MillesimeObtenuIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MisesBt, MisesBtView, Guid?> CuveeObtenueIdProperty;

        public State EnChangementVolumeEcartLies => enChangementVolumeEcartLies;

        public State EnChangementVolumeEcartEmbouteillage => enChangementVolumeEcartEmbouteillage;

        public void ActualiserEcartBegin()
        {
            IsActualiserEcartDisabled = true;
        }

        public void ActualiserEcartEnd()
        {
            IsActualiserEcartDisabled = false;
        }

        public ParametreCst.SituationDt SituationDt
        {
            get
            {
                DateTime dt = new DateTime(Dt.Value.Year, Dt.Value.Month, 1);
                BusinessResult businessResult;
                EntrFiscMoisInfo entrFiscMoisInfo = ((DeclarationsDataProvider)base.Module.InstanceFor(DeclarationsDataProvider.DefaultDescription)).EntrFiscMoisInfoUIService.DonnerElementParEntityKey(DepotSocieteUtilise?.EntrFiscId ?? Guid.Empty, dt, out businessResult);
                ThrowBusinessResult(businessResult);
                if (entrFiscMoisInfo == null)
                {
                    return ParametreCst.SituationDt.Clos;
                }
                return entrFiscMoisInfo.SituationDt;
            }
        }

        public Article ArticleUtilise
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitUtiliseId))
                {
                    return null;
                }
                BusinessResult businessResult;
                Article result = ((InteropDataProvider)base.Module.InstanceFor(InteropDataProvider.DefaultDescription)).ArticleUIService.DonnerElement(ProduitUtiliseId, out businessResult);
                ThrowBusinessResult(businessResult);
                return result;
            }
        }

        public Article ArticleObtenu
        {
            get
            {
                Article result = null;
                if (!GuidHelper.IsNullOrEmpty(ProduitObtenuId))
                {
                    BusinessResult<Article> businessResult = ((InteropDataProvider)base.Module.InstanceFor(InteropDataProvider.DefaultDescription)).ArticleUIService.DonnerElement(ProduitObtenuId.Value);
                    if (CheckBusinessResult(businessResult))
                    {
                        result = businessResult.Value;
                    }
                }
                return result;
            }
        }

        [DependOn("ProduitUtiliseId")]
        public string ProduitUtiliseLib
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    return ProduitUtilise.LibCourt;
                }
                return string.Empty;
            }
        }

        public Produit ProduitUtilise
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitUtiliseId))
                {
                    return null;
                }
                BusinessResult businessResult;
                Produit result = ((ProduitDataProvider)base.Module.InstanceFor(ProduitDataProvider.DefaultDescription)).ProduitUIService.DonnerElement(ProduitUtiliseId, out businessResult);
                ThrowBusinessResult(businessResult);
                return result;
            }
        }

        public Produit ProduitObtenu
        {
            get
            {
                Produit result = null;
                if (!GuidHelper.IsNullOrEmpty(ProduitObtenuId))
                {
                    BusinessResult<Produit> businessResult = ((ProduitDataProvider)base.Module.InstanceFor(ProduitDataProvider.DefaultDescription)).ProduitUIService.DonnerElement(ProduitObtenuId.Value);
                    if (CheckBusinessResult(businessResult))
                    {
                        result = businessResult.Value;
                    }
                }
                return result;
            }
        }

        public Lot LotUtilise
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(LotUtiliseId))
                {
                    return null;
                }
                BusinessResult businessResult;
                Lot result = ((ProduitDataProvider)base.Module.InstanceFor(ProduitDataProvider.DefaultDescription)).LotUIService.DonnerElement(LotUtiliseId.Value, out businessResult);
                ThrowBusinessResult(businessResult);
                return result;
            }
        }

        public FamArt FamArtUtilise
        {
            get
            {
                if (ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(ProduitUtilise.FamPdtId))
                {
                    BusinessResult businessResult;
                    FamArt result = ((ProduitDataProvider)base.Module.InstanceFor(ProduitDataProvider.DefaultDescription)).FamArtUIService.DonnerElement(ProduitUtilise.FamPdtId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return result;
                }
                return null;
            }
        }

        public FamArt FamArtObtenue
        {
            get
            {
                FamArt result = null;
                if (ProduitObtenu != null && !GuidHelper.IsNullOrEmpty(ProduitObtenu.FamPdtId))
                {
                    BusinessResult<FamArt> businessResult = ((ProduitDataProvider)base.Module.InstanceFor(ProduitDataProvider.DefaultDescription)).FamArtUIService.DonnerElement(ProduitObtenu.FamPdtId.Value);
                    if (CheckBusinessResult(businessResult))
                    {
                        result = businessResult.Value;
                    }
                }
                return result;
            }
        }

        public VinAlc VinAlcUtilise
        {
            get
            {
                if (FamArtUtilise != null && !GuidHelper.IsNullOrEmpty(FamArtUtilise.VinAlcId))
                {
                    BusinessResult businessResult;
                    VinAlc result = ((ParametreComptaMatDataProvider)base.Module.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription)).VinAlcUIService.DonnerElement(FamArtUtilise.VinAlcId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return result;
                }
                return null;
            }
        }

        public VinAlc VinAlcObtenu
        {
            get
            {
                VinAlc result = null;
                if (FamArtObtenue != null && !GuidHelper.IsNullOrEmpty(FamArtObtenue.VinAlcId))
                {
                    BusinessResult<VinAlc> businessResult = ((ParametreComptaMatDataProvider)base.Module.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription)).VinAlcUIService.DonnerElement(FamArtObtenue.VinAlcId);
                    if (CheckBusinessResult(businessResult))
                    {
                        result = businessResult.Value;
                    }
                }
                return result;
            }
        }
    }
}
