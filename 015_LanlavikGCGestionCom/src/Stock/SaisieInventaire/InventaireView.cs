using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieInventaire
{
    /// <summary>
    /// Vue de l'entité <see cref="Inventaire" /> (l'en-tête de l'inventaire et ses lignes).
    /// </summary>
    public class InventaireView : EntityViewBase<Inventaire>
    {
        /// <summary>
        /// Descripteur de l'instance de l'entité.
        /// </summary>
        public static readonly EntityInstanceProperty<Inventaire, InventaireView> InventaireViewInstance = new EntityInstanceProperty<Inventaire, InventaireView>();

        /// <summary>
        /// Descripteur de la propriété <see cref="Id" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, Guid> IdProperty = new EntityValueProperty<Inventaire, InventaireView, Guid>("Id");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Dt" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, DateTime?> DtProperty = new EntityValueProperty<Inventaire, InventaireView, DateTime?>("Dt");

        public DateTime? Dt
        {
            get { return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="TypeInventaireId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, StockCst.TypeInventaireEnum> TypeInventaireIdProperty = new EntityValueProperty<Inventaire, InventaireView, StockCst.TypeInventaireEnum>("TypeInventaireId");

        public StockCst.TypeInventaireEnum TypeInventaireId
        {
            get { return GetValue(TypeInventaireIdProperty); }
            set { SetValue(TypeInventaireIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="NrPiece" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, int?> NrPieceProperty = new EntityValueProperty<Inventaire, InventaireView, int?>("NrPiece");

        public int? NrPiece
        {
            get { return GetValue(NrPieceProperty); }
            set { SetValue(NrPieceProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Commentaire" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, string> CommentaireProperty = new EntityValueProperty<Inventaire, InventaireView, string>("Commentaire");

        public string Commentaire
        {
            get { return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DetentionDroitId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, string> DetentionDroitIdProperty = new EntityValueProperty<Inventaire, InventaireView, string>("DetentionDroitId");

        public string DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="TypeArtInventaireId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, StockCst.StockTypeArticleEnum> TypeArtInventaireIdProperty = new EntityValueProperty<Inventaire, InventaireView, StockCst.StockTypeArticleEnum>("TypeArtInventaireId");

        public StockCst.StockTypeArticleEnum TypeArtInventaireId
        {
            get { return GetValue(TypeArtInventaireIdProperty); }
            set { SetValue(TypeArtInventaireIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EstValorisationPmpa" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, bool?> EstValorisationPmpaProperty = new EntityValueProperty<Inventaire, InventaireView, bool?>("EstValorisationPmpa");

        public bool? EstValorisationPmpa
        {
            get { return GetValue(EstValorisationPmpaProperty); }
            set { SetValue(EstValorisationPmpaProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="SocieteId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, Guid> SocieteIdProperty = new EntityValueProperty<Inventaire, InventaireView, Guid>("SocieteId");

        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="MvtStockId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, Guid?> MvtStockIdProperty = new EntityValueProperty<Inventaire, InventaireView, Guid?>("MvtStockId");

        public Guid? MvtStockId
        {
            get { return GetValue(MvtStockIdProperty); }
            set { SetValue(MvtStockIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="MvtComptaMatId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, Guid?> MvtComptaMatIdProperty = new EntityValueProperty<Inventaire, InventaireView, Guid?>("MvtComptaMatId");

        public Guid? MvtComptaMatId
        {
            get { return GetValue(MvtComptaMatIdProperty); }
            set { SetValue(MvtComptaMatIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="InventaireFinCpgId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, Guid?> InventaireFinCpgIdProperty = new EntityValueProperty<Inventaire, InventaireView, Guid?>("InventaireFinCpgId");

        public Guid? InventaireFinCpgId
        {
            get { return GetValue(InventaireFinCpgIdProperty); }
            set { SetValue(InventaireFinCpgIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="DepotsId" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, List<Guid>> DepotsIdProperty = new EntityValueProperty<Inventaire, InventaireView, List<Guid>>("DepotsId");

        public List<Guid> DepotsId
        {
            get { return GetValue(DepotsIdProperty); }
            set { SetValue(DepotsIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EstStockParEtatFiscal" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, bool> EstStockParEtatFiscalProperty = new EntityValueProperty<Inventaire, InventaireView, bool>("EstStockParEtatFiscal");

        public bool EstStockParEtatFiscal
        {
            get { return GetValue(EstStockParEtatFiscalProperty); }
            set { SetValue(EstStockParEtatFiscalProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="TypeEdition" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, TypeEditionEnum> TypeEditionProperty = new EntityValueProperty<Inventaire, InventaireView, TypeEditionEnum>("TypeEdition");

        public TypeEditionEnum TypeEdition
        {
            get { return GetValue(TypeEditionProperty); }
            set { SetValue(TypeEditionProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Observations" />.
        /// </summary>
        public static readonly EntityValueProperty<Inventaire, InventaireView, string> ObservationsProperty = new EntityValueProperty<Inventaire, InventaireView, string>("Observations");

        public string Observations
        {
            get { return GetValue(ObservationsProperty); }
            set { SetValue(ObservationsProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="Details" />.
        /// </summary>
        public static readonly EntityListProperty<Inventaire, InventaireView, InventaireDetail, InventaireDetailView> DetailsProperty = new EntityListProperty<Inventaire, InventaireView, InventaireDetail, InventaireDetailView>("Details");

        /// <summary>
        /// Lignes de l'inventaire.
        /// </summary>
        public ListView<InventaireDetailView> Details
        {
            get { return GetValue<ListView<InventaireDetailView>>(DetailsProperty); }
        }
    
        #region Propriétés de la vue

        /// <summary>
        /// Descripteur de la propriété <see cref="EntrFiscId" />.
        /// </summary>
        public static readonly ViewValueProperty<Inventaire, InventaireView, Guid?> EntrFiscIdProperty = new ViewValueProperty<Inventaire, InventaireView, Guid?>("EntrFiscId");

        /// <summary>
        /// Entrepôt fiscal de l'inventaire (celui des dépôts choisis).
        /// </summary>
        public Guid? EntrFiscId
        {
            get { return GetValue(EntrFiscIdProperty); }
            set { SetValue(EntrFiscIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EstCommence" />.
        /// </summary>
        public static readonly ViewValueProperty<Inventaire, InventaireView, bool> EstCommenceProperty = new ViewValueProperty<Inventaire, InventaireView, bool>("EstCommence");

        /// <summary>
        /// Vrai une fois le comptage commencé (lignes calculées ou saisies).
        /// </summary>
        public bool EstCommence
        {
            get { return GetValue(EstCommenceProperty); }
            set { SetValue(EstCommenceProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ProposeArticlesSelectionnes" />.
        /// </summary>
        public static readonly ViewValueProperty<Inventaire, InventaireView, bool> ProposeArticlesSelectionnesProperty = new ViewValueProperty<Inventaire, InventaireView, bool>("ProposeArticlesSelectionnes");

        /// <summary>
        /// Vrai si l'inventaire ne porte que sur les articles choisis (ListeSelectionProduits).
        /// </summary>
        public bool ProposeArticlesSelectionnes
        {
            get { return GetValue(ProposeArticlesSelectionnesProperty); }
            set { SetValue(ProposeArticlesSelectionnesProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ListeSelectionProduits" />.
        /// </summary>
        public static readonly ViewValueProperty<Inventaire, InventaireView, List<Guid>> ListeSelectionProduitsProperty = new ViewValueProperty<Inventaire, InventaireView, List<Guid>>("ListeSelectionProduits");

        /// <summary>
        /// Articles choisis pour l'inventaire (aucun : tous les articles).
        /// </summary>
        public List<Guid> ListeSelectionProduits
        {
            get { return GetValue(ListeSelectionProduitsProperty); }
            set { SetValue(ListeSelectionProduitsProperty, value); }
        }

        /// <summary>
        /// Vrai si l'inventaire est enregistré : il porte son numéro de pièce (un inventaire non numéroté porte 0).
        /// </summary>
        public bool EstEnregistre
        {
            get { return NrPiece.GetValueOrDefault() > 0; }
        }

        /// <summary>
        /// Vrai si le choix des dépôts est en erreur : aucun dépôt n'est choisi.
        /// </summary>
        public bool EstSelectionDepotsEnErreur
        {
            get { return DepotsId == null || DepotsId.Count == 0; }
        }

        /// <summary>
        /// Droit sur le choix de la détention en droits : offert pour un inventaire des vins et alcools,
        /// en lecture seule une fois l'inventaire enregistré, caché sinon.
        /// </summary>
        public RightType ChoixDetentionDroitRightType
        {
            get
            {
                if (TypeArtInventaireId != StockCst.StockTypeArticleEnum.VinAlc)
                {
                    return RightType.Hidden;
                }
                return EstEnregistre ? RightType.ReadOnly : RightType.Modulation;
            }
        }

        #endregion Propriétés de la vue

        #region Méthodes

        /// <summary>
        /// Vérifie la cohérence des dates des lignes (les balances d'entrée des cuvées et des lots) avec la date de l'inventaire :
        /// une ligne datée après l'inventaire est refusée.
        /// </summary>
        /// <param name="resultat">Les lignes en erreur.</param>
        public void VerifierCoherence(out BusinessResult resultat)
        {
            resultat = new BusinessResult();
            if (!Dt.HasValue)
            {
                resultat.EntitiesRef[Entity].PropertiesRef[DtProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.LigneIncomplete, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Inventaire.LigneIncomplete);
                return;
            }
            foreach (InventaireDetailView ligne in Details)
            {
                if (ligne.Entity != null && ligne.Dt.Date > Dt.Value.Date)
                {
                    resultat.EntitiesRef[ligne.Entity].PropertiesRef[InventaireDetailView.DtProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.DateInventairePosterieure, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Inventaire.DateInventairePosterieure);
                }
            }
        }

        /// <summary>
        /// Calcule la date de l'inventaire de fin de campagne des entrepôts fiscaux : la fin de leur campagne à la date de l'inventaire.
        /// Les entrepôts doivent avoir la même fin de campagne ; un entrepôt sans campagne ouverte laisse la date de l'inventaire.
        /// </summary>
        /// <param name="entrFiscIds">Entrepôts fiscaux.</param>
        /// <param name="businessResult">Les erreurs de lecture des campagnes et d'entrepôts incompatibles.</param>
        /// <returns>La date de fin de campagne (la date de l'inventaire si aucune campagne n'est trouvée).</returns>
        public DateTime CalculerDtInventaireFinCpg(List<Guid> entrFiscIds, BusinessResult businessResult)
        {
            DateTime dt = Dt.GetValueOrDefault(DateTime.Today);
            DateTime? dtFinCampagne = null;
            if (entrFiscIds == null)
            {
                return dt;
            }
            foreach (Guid entrFiscId in entrFiscIds.Distinct())
            {
                BusinessResult resultatCampagne;
                Campagne campagne = Module.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription).CampagneUIService.ChargerElementParEntrFiscDt(entrFiscId, dt, out resultatCampagne);
                businessResult.Merge(resultatCampagne);
                if (campagne == null)
                {
                    continue;
                }
                if (dtFinCampagne.HasValue && dtFinCampagne.Value.Date != campagne.DtFin.Date)
                {
                    businessResult.EntitiesRef[Entity].PropertiesRef[DtProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.CampagnesIncompatibles, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Inventaire.CampagnesIncompatibles);
                    return dt;
                }
                dtFinCampagne = campagne.DtFin;
            }
            return dtFinCampagne.HasValue ? dtFinCampagne.Value.Date : dt;
        }

        /// <summary>
        /// Contrôle la date de fin de campagne des entrepôts fiscaux des dépôts et la reporte sur l'inventaire.
        /// </summary>
        /// <param name="depotsId">Dépôts de l'inventaire.</param>
        /// <param name="businessResult">Les erreurs du contrôle.</param>
        public void ControlerEtActualiserDtInventaireFinCpg(List<Guid> depotsId, BusinessResult businessResult)
        {
            var entrFiscIds = new List<Guid>();
            if (depotsId != null)
            {
                foreach (Guid depotId in depotsId)
                {
                    BusinessResult resultatDepot;
                    DepotSociete depotSociete = Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, depotId, out resultatDepot);
                    businessResult.Merge(resultatDepot);
                    if (depotSociete != null && depotSociete.EntrFiscId.HasValue && !entrFiscIds.Contains(depotSociete.EntrFiscId.Value))
                    {
                        entrFiscIds.Add(depotSociete.EntrFiscId.Value);
                    }
                }
            }
            if (entrFiscIds.Count == 0)
            {
                businessResult.EntitiesRef[Entity].PropertiesRef[DepotsIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.AucunDepotFiscal, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Inventaire.AucunDepotFiscal);
                return;
            }
            DateTime dtFinCampagne = CalculerDtInventaireFinCpg(entrFiscIds, businessResult);
            if (businessResult.IsSuccess)
            {
                EntrFiscId = entrFiscIds[0];
                Dt = dtFinCampagne;
            }
        }

        #endregion Méthodes
    }
}
