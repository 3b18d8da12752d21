// GC's own view of the tank movement entry (Lanlavik.GC.GestionCom.Stock.SaisieMvtCuvee.MvtCuveeView), missing from the
// first commit, written from its callers (SaisieMvtCuveeModule, SaisieMvtCuveeForm) in the style of the generated views
// of src/Stock: the movement's values, its used and obtained products (StockProduitView), its new movement's defaults
// (MvtCuveeRules.Initialiser) and its check before saving (MvtCuveeRules.ControlerMvtCuvee).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtCuvee
{
    public class MvtCuveeView : Lanlavik.Windows.Data.EntityViewBase<MvtCuvee>
    {
        #region Descripteurs

        /// <summary>Descripteur de l'instance de l'entité.</summary>
        public static readonly EntityInstanceProperty<MvtCuvee, MvtCuveeView> MvtCuveeViewInstance = new EntityInstanceProperty<MvtCuvee, MvtCuveeView>();

        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid> IdProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("Id");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid> SocieteIdProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("SocieteId");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid> DepotIdProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("DepotId");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.DateTime>> DtProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.DateTime>>("Dt");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.Int32>> NrPieceProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.Int32>>("NrPiece");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.String> CommentaireProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.String>("Commentaire");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.Double>> PrixUnitaireProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, Nullable<System.Double>>("PrixUnitaire");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid> EmplacementUtiliseIdProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("EmplacementUtiliseId");
        public static readonly EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid> EmplacementObtenuIdProperty = new EntityValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("EmplacementObtenuId");
        public static readonly EntityReferenceProperty<MvtCuvee, MvtCuveeView, StockProduit, StockProduitView> ProduitUtiliseProperty = new EntityReferenceProperty<MvtCuvee, MvtCuveeView, StockProduit, StockProduitView>("ProduitUtilise");
        public static readonly EntityReferenceProperty<MvtCuvee, MvtCuveeView, StockProduit, StockProduitView> ProduitObtenuProperty = new EntityReferenceProperty<MvtCuvee, MvtCuveeView, StockProduit, StockProduitView>("ProduitObtenu");

        /// <summary>Commentaire chargé, gardé pour la comparaison.</summary>
        public static readonly ViewValueProperty<MvtCuvee, MvtCuveeView, System.String> CommentaireAComparerProperty = new ViewValueProperty<MvtCuvee, MvtCuveeView, System.String>("CommentaireAComparer");
        /// <summary>Identifiant du produit utilisé chargé.</summary>
        public static readonly ViewValueProperty<MvtCuvee, MvtCuveeView, System.Guid> IdProduitUtiliseProperty = new ViewValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("IdProduitUtilise");
        /// <summary>Identifiant du produit obtenu chargé.</summary>
        public static readonly ViewValueProperty<MvtCuvee, MvtCuveeView, System.Guid> IdProduitObtenuProperty = new ViewValueProperty<MvtCuvee, MvtCuveeView, System.Guid>("IdProduitObtenu");

        #endregion

        static MvtCuveeView()
        {
            MvtCuveeViewInstance.SetDefaultValues += MvtCuveeViewInstance_SetDefaultValues;
            MvtCuveeViewInstance.Validating += MvtCuveeViewInstance_Validating;
        }

        #region Propriétés

        public Guid Id { get { return this.GetValue(IdProperty); } set { this.SetValue(IdProperty, value); } }

        public Guid SocieteId { get { return this.GetValue(SocieteIdProperty); } set { this.SetValue(SocieteIdProperty, value); } }

        public Guid DepotId { get { return this.GetValue(DepotIdProperty); } set { this.SetValue(DepotIdProperty, value); } }

        public Nullable<DateTime> Dt { get { return this.GetValue(DtProperty); } set { this.SetValue(DtProperty, value); } }

        public Nullable<int> NrPiece { get { return this.GetValue(NrPieceProperty); } set { this.SetValue(NrPieceProperty, value); } }

        public string Commentaire { get { return this.GetValue(CommentaireProperty); } set { this.SetValue(CommentaireProperty, value); } }

        public Nullable<double> PrixUnitaire { get { return this.GetValue(PrixUnitaireProperty); } set { this.SetValue(PrixUnitaireProperty, value); } }

        public Guid EmplacementUtiliseId { get { return this.GetValue(EmplacementUtiliseIdProperty); } set { this.SetValue(EmplacementUtiliseIdProperty, value); } }

        public Guid EmplacementObtenuId { get { return this.GetValue(EmplacementObtenuIdProperty); } set { this.SetValue(EmplacementObtenuIdProperty, value); } }

        /// <summary>Produit (cuvée) utilisé.</summary>
        public StockProduitView ProduitUtilise { get { return this.GetValue(ProduitUtiliseProperty); } }

        /// <summary>Produit (cuvée) obtenu.</summary>
        public StockProduitView ProduitObtenu { get { return this.GetValue(ProduitObtenuProperty); } }

        public string CommentaireAComparer { get { return this.GetValue(CommentaireAComparerProperty); } set { this.SetValue(CommentaireAComparerProperty, value); } }

        public Guid IdProduitUtilise { get { return this.GetValue(IdProduitUtiliseProperty); } set { this.SetValue(IdProduitUtiliseProperty, value); } }

        public Guid IdProduitObtenu { get { return this.GetValue(IdProduitObtenuProperty); } set { this.SetValue(IdProduitObtenuProperty, value); } }

        /// <summary>Le vin/alcool du produit utilisé (null sans produit utilisé).</summary>
        public VinAlc VinAlcUtiliseView
        {
            get { return this.ProduitUtilise == null ? null : this.ProduitUtilise.VinAlcUtilise; }
        }

        #endregion

        /// <summary>
        /// Reprend, après un chargement ou une annulation, les valeurs de la vue tirées de l'entité (commentaire et produits
        /// chargés) et le dit aux liaisons.
        /// </summary>
        public void InitialiserViewMvtCuveeAuChargement()
        {
            this.CommentaireAComparer = this.Commentaire;
            this.IdProduitUtilise = this.ProduitUtilise == null ? Guid.Empty : this.ProduitUtilise.Id;
            this.IdProduitObtenu = this.ProduitObtenu == null ? Guid.Empty : this.ProduitObtenu.Id;
            MvtCuveeViewInstance.RaisePropertiesChanged(this);
        }

        #region Valeurs par défaut et contrôle

        private static void MvtCuveeViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtCuvee, MvtCuveeView> e)
        {
            // The new movement takes the company and depot of the folder's domain, when that pair is a bonded one.
            DepotSociete depotSociete = null;
            if (e.EntityView.Module != null)
            {
                BusinessResult resultat;
                InfosDomaine infosDomaine = e.EntityView.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out resultat);
                if (e.EntityView.CheckBusinessResult(resultat) && infosDomaine != null)
                {
                    depotSociete = e.EntityView.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(infosDomaine.SocieteId, infosDomaine.DepotId, out resultat);
                    e.EntityView.CheckBusinessResult(resultat);
                }
            }

            MvtCuveeRules.Initialiser(e.NewEntity, depotSociete, InfosDossierUIContext.DefaultContext.DateTravail);
        }

        private static void MvtCuveeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MvtCuvee, MvtCuveeView> e)
        {
            MvtCuveeView vue = e.EntityView;
            MvtCuvee mvtCuvee = vue.UpdatingEntity;
            BusinessResult resultat;

            List<Conditionnement> conditionnements = vue.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerListe(out resultat).ToList();
            vue.ThrowBusinessResult(resultat);

            Depot depot = vue.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(mvtCuvee.DepotId, out resultat);
            vue.ThrowBusinessResult(resultat);

            bool estProduitUtiliseVrac = vue.ProduitUtilise != null && vue.ProduitUtilise.EstVracVinAlc;
            bool produitUtiliseGestEmp = vue.ProduitUtilise != null && vue.ProduitUtilise.ProduitUtilise != null && vue.ProduitUtilise.ProduitUtilise.GestionEmplacement;
            bool produitObtenuGestEmp = vue.ProduitObtenu != null && vue.ProduitObtenu.ProduitUtilise != null && vue.ProduitObtenu.ProduitUtilise.GestionEmplacement;

            e.BusinessResult.Merge(MvtCuveeRules.ControlerMvtCuvee(mvtCuvee, conditionnements, estProduitUtiliseVrac, depot != null && depot.GestionEmplacement, produitUtiliseGestEmp, produitObtenuGestEmp, vue.SituationDt));
        }

        /// <summary>
        /// La situation du mois du mouvement dans l'entrepôt fiscal de son dépôt et de sa société (clos quand ce mois n'est
        /// pas ouvert).
        /// </summary>
        private ParametreCst.SituationDt SituationDt
        {
            get
            {
                DateTime dt = this.Dt.HasValue ? this.Dt.Value : InfosDossierUIContext.DefaultContext.DateTravail;
                BusinessResult resultat;
                DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out resultat);
                this.ThrowBusinessResult(resultat);
                EntrFiscMoisInfo entrFiscMoisInfo = this.Module.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription).EntrFiscMoisInfoUIService.DonnerElementParEntityKey(depotSociete == null || !depotSociete.EntrFiscId.HasValue ? Guid.Empty : depotSociete.EntrFiscId.Value, new DateTime(dt.Year, dt.Month, 1), out resultat);
                this.ThrowBusinessResult(resultat);
                // A month that no campaign of the warehouse holds is outside any campaign (a warning, as the rules give it).
                return entrFiscMoisInfo == null ? ParametreCst.SituationDt.HorsCampagne : entrFiscMoisInfo.SituationDt;
            }
        }

        #endregion
    }
}
