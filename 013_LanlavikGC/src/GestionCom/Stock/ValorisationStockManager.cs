/*
 * Computes PMPA values per valuation criterion from stock movements, product reference data,
 * prior-year rows, valued inventories and the associated-article entries: bottling, dressing,
 * manufacturing, mutage, disgorging and sugar melting. Callers load it through the constructor,
 * AjouterInfosProduit, AjouterMvt, AjouterSaisieAVecArticleAssocie, AjouterInventaireValorise,
 * AjouterPmpHistoExercicePrecedent and AjouterListeExercice, then call Valoriser with the history
 * rows to compute. AjouterMvt indexes lines by criterion, by line id and by header id. It also
 * files associated-article lines per movement and finished product in DicoSaisieMetierMvt, and
 * that map drives a two-phase valuation. Results are written in place into the history rows, the
 * movement lines and the business entries, which the Donner...AMettreAJour methods return in new
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Data.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The class is also its own IEqualityComparer of criteria, so every criterion-keyed dictionary
    /// built here with `this` matches keys through PmpaRules.EstCritereCalculPMPAIdentique. Two
    /// criterion objects built separately for the same stock line therefore reach the same entry.
    /// </summary>
    public class ValorisationStockManager : IEqualityComparer<CriteresCalculPMPA>
    {
        /// <summary>
        /// Distinct piece numbers of inventory movements seen by AjouterMvt, kept in arrival order;
        /// created lazily by ListeInventaire.
        /// </summary>
        private List<int> _listeInventaire;
        /// <summary>
        /// Prior-year end-of-stock rows keyed by criterion; read only by the AchatExercice branch
        /// as the opening quantity and price.
        /// </summary>
        private Dictionary<CriteresCalculPMPA, PMPAHistoValorisation> _listePmpaHistoValorisationPourExoPrecedent;
        /// <summary>
        /// Cumulative-entry rows keyed by criterion; StockDebutQt times PmpaDebut gives the amount
        /// already bought in the exercise, added to the current entries in the AchatExercice
        /// branch.
        /// </summary>
        private Dictionary<CriteresCalculPMPA, PMPAHistoValorisation> _listePmpaHistoCumulEntree;
        /// <summary>
        /// Exercise lists keyed by company id; filled once, by whichever of AjouterListeExercice or
        /// DonnerListeExerciceIdMvt first finds it empty.
        /// </summary>
        private Dictionary<Guid, List<ExerciceV1>> _listeExercicePourAchatSurExercice;
        /// <summary>
        /// Reference caches keyed by Id; AjouterInfosProduit skips ids already present, so the
        /// first object loaded for an id is kept.
        /// </summary>
        private readonly Dictionary<Guid, Produit> _listeProduit = new Dictionary<Guid, Produit >();
        private readonly Dictionary<Guid, FamArt> _listeFamArt = new Dictionary<Guid, Lanlavik.GC.GestionCom.Produits.FamArt >();
        private readonly Dictionary<Guid, VinAlc> _listeVinAlc = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.VinAlc >();
        /// <summary>
        /// Business entries whose prices are overwritten in place by the valuation; each valuation
        /// method picks the first entry whose MvtStockId matches the movement.
        /// </summary>
        private readonly List<Fabrication> _listeFabrications = new List<Fabrication>();
        private readonly List<Habillage> _listeHabillages = new List<Habillage>();
        private readonly List<MisesBt> _listeMisesBt = new List<MisesBt>();
        private readonly List<Mutage> _listeMutage = new List<Mutage>();
        private readonly List<Degorgement> _listeDegorgements = new List<Degorgement>();
        private readonly List<FonteSucre> _listeFonteSucre = new List<FonteSucre>();
        /// <summary>
        /// Movement id, then finished product id, then the lines of that movement filed under that
        /// product; filled by AjouterFab only when TypeValFabrication is MiseEnBouteille.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, List<MvtStockDetail>>> _dicoSaisieMetierMvt;

        /// <summary>
        /// Movement headers by MvtStockId; AjouterMvt uses Add, so registering the same movement
        /// twice throws ArgumentException.
        /// </summary>
        private Dictionary<Guid, MvtStock> ListeMvtParId { get; set; }
        /// <summary>
        /// Lines grouped by criterion using this class as comparer; ValoriserUnPmpHistoValorisation
        /// reads one group per history row.
        /// </summary>
        private Dictionary<CriteresCalculPMPA, List<MvtStockDetail>> ListeMvtDetail { get; set; }
        /// <summary>
        /// Line id to owning movement id, used to reach the header nature of a line when its
        /// criterion is valued.
        /// </summary>
        private Dictionary<Guid, Guid> ListeMvtDetailParId { get; set; }
        
        /// <summary>
        /// Passed to Valoriser and down to the disgorging valuation, which reads Volume from the
        /// returned Conditionnement to turn a bottle count into a volume.
        /// </summary>
        public delegate BusinessResult<Conditionnement> ChargerConditionnementParIdDelegate(Guid condionnementId);

        private ParamStock ParamStock { get; set; }

        /// <summary>
        /// Packaging id used in the criterion of the bulk product during bottling. Its Value is
        /// read whenever the bulk product is of type PRODUIT_VIN_ALCOOL_VRAC, so it must be set in
        /// that case.
        /// </summary>
        private Guid? MiseBtCondiVracId { get; set; }
        /// <summary>
        /// Inventory rows by criterion; when a criterion has one, its PmpaInventaire becomes the
        /// day price instead of the computed one.
        /// </summary>
        private Dictionary<CriteresCalculPMPA, InventaireDetail> ListePmpInventaireValorise { get; set; }

        /// <summary>
        /// Only builds the resource key by prefixing the id; no lookup happens here.
        /// </summary>
        private static string ObtenirRessource(String ressourceId)
        {
            return "GestionCom.Stock.Erreur.CalculPmpa." + ressourceId;
        }
     
        /// <summary>
        /// The index maps are created before AjouterInfosProduit runs, and the result of that
        /// reference loading is handed back through br.
        /// </summary>
        public ValorisationStockManager(ParamStock paramStock, Guid? miseBtCondiVracId, List<Lanlavik.GC.GestionCom.Produits.Produit> listeProduit, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc, out BusinessResult br)
        {
            br = new BusinessResult();

            ListeMvtParId = new Dictionary<Guid, MvtStock>();
            // Passing `this` makes the dictionary use PmpaRules equality and the ProduitId hash
            // below, instead of the default equality of CriteresCalculPMPA.
            ListeMvtDetail = new Dictionary<CriteresCalculPMPA, List<MvtStockDetail>>(this);
            ListeMvtDetailParId = new Dictionary<Guid, Guid>();            
            ListePmpInventaireValorise = new Dictionary<CriteresCalculPMPA, InventaireDetail>(this);

            ParamStock = paramStock;
            MiseBtCondiVracId = miseBtCondiVracId;

            br.Merge(AjouterInfosProduit(listeProduit, listeFamArt, listeVinAlc));
        }

        /// <summary>
        /// Lists the six natures whose entries get an associated-article valuation; matching
        /// ignores case, and a null nature matches none of them.
        /// </summary>
        private static bool EstSaisieMetierArticleAssocieAValoriser(String mvtStockNatureId)
        {
            return String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.MiseEnBouteille, StringComparison.OrdinalIgnoreCase)
                   || String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Habillage, StringComparison.OrdinalIgnoreCase)
                   || String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Fabrication, StringComparison.OrdinalIgnoreCase)
                   || String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Mutage, StringComparison.OrdinalIgnoreCase)
                   || String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Degorgement, StringComparison.OrdinalIgnoreCase)
                   || String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.FonteSucre, StringComparison.OrdinalIgnoreCase) ;
        }
        
        public Boolean ExisteProduitId(Guid produitId)
        {            
            return _listeProduit.ContainsKey(produitId);
        }

        public Boolean ExisteFamArtId(Guid famArtId)
        {
            return _listeFamArt.ContainsKey(famArtId);
        }

        /// <summary>
        /// Lazily created, so callers get an empty list rather than null before any inventory
        /// movement is added.
        /// </summary>
        public List<int> ListeInventaire
        {
            get
            {
                if (_listeInventaire == null)
                {
                    _listeInventaire = new List<int>();
                }

                return _listeInventaire;
            }
        }
        
        /// <summary>
        /// For every entry line filed in DicoSaisieMetierMvt, the matching history row is set to
        /// ReMontee unless it is already Calculee, Modifiee or SaisieModifiee. Then every criterion
        /// with a valued inventory moves its row from Aucun to ReMontee. Valoriser only recomputes
        /// rows not in Aucun, so this pulls these criteria into the run. The first line whose
        /// product is not cached ends the method with the error.
        /// </summary>
        public BusinessResult MarquerFabOuInvPmpaHistoValorisationManquantARecalculer(List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var b = new BusinessResult();

            foreach (var saisieMetierMvt in DicoSaisieMetierMvt)
            {
                foreach (var mvtPdtFabrique in saisieMetierMvt.Value)
                {
                    foreach (var mvtDetail in mvtPdtFabrique.Value)
                    {
                        if (String.Equals(mvtDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        {
                            // The criterion is merged into b and b is tested right after, so a
                            // line with an unknown product stops the whole scan.
                            var brCritere = DonnerCriterePmpDepuisMvt(mvtDetail);
                            b.Merge(brCritere);

                            if (!b.IsSuccess)
                            {
                                return b;
                            }

                            // Linear search; when several rows match, the first in list order is
                            // updated.
                            var pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(brCritere.Value, p));
                            if (pmpaHisto != null
                                && pmpaHisto.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.Calculee
                                && pmpaHisto.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.Modifiee
                                && pmpaHisto.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.SaisieModifiee)
                            {
                                pmpaHisto.EtatRecalculPmpaId = StockCst.EtatRecalculPmpa.ReMontee;
                            }
                        }
                    }
                }
            }

            // Inventory criteria only promote rows still in Aucun, leaving every other state as it
            // is.
            foreach (var ligneInventaire in ListePmpInventaireValorise)
            {
                var pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(ligneInventaire.Key, p));
                if (pmpaHisto != null && pmpaHisto.EtatRecalculPmpaId == StockCst.EtatRecalculPmpa.Aucun)
                {
                    pmpaHisto.EtatRecalculPmpaId = StockCst.EtatRecalculPmpa.ReMontee;
                }
            }
            return b;
        }

        /// <summary>
        /// Returns a new list holding the same entry objects, so the prices written during
        /// valuation are visible to the caller, while adding to or removing from the returned list
        /// leaves the internal list unchanged.
        /// </summary>
        public BusinessResult<List<Fabrication>> DonnerFabricationAMettreAJour()
        {
            var brFabrications = new BusinessResult<List<Fabrication>>()
            {
                Value =
                    new List<Fabrication>()
            };

            brFabrications.Value.AddRange(_listeFabrications);

            return brFabrications;
        }

        public BusinessResult<List<MisesBt>> DonnerMisesBtAMettreAJour()
        {
            var brListeMisesBt = new BusinessResult<List<MisesBt>>()
            {
                Value =
                    new List<MisesBt>()
            };

            brListeMisesBt.Value.AddRange(_listeMisesBt);

            return brListeMisesBt;
        }

        public BusinessResult<List<Mutage>> DonnerMutageAMettreAJour()
        {
            var brListeMutage = new BusinessResult<List<Mutage>>()
            {
                Value =
                    new List<Mutage>()
            };

            brListeMutage.Value.AddRange(_listeMutage);

            return brListeMutage;
        }

        /// <summary>
        /// Same pattern as the other Donner...AMettreAJour methods, applied to the disgorging
        /// entries.
        /// </summary>
        public BusinessResult<List<Degorgement>> DonnerDegorgementAMettreAJour()
        {
            var brListeFonteSucre = new BusinessResult<List<Degorgement>>()
            {
                Value =
                    new List<Degorgement>()
            };

            brListeFonteSucre.Value.AddRange(_listeDegorgements);

            return brListeFonteSucre;
        }

        public BusinessResult<List<FonteSucre>> DonnerFonteSucreAMettreAJour()
        {
            var brListeFonteSucre = new BusinessResult<List<FonteSucre>>()
            {
                Value =
                    new List<FonteSucre>()
            };

            brListeFonteSucre.Value.AddRange(_listeFonteSucre);

            return brListeFonteSucre;
        }

        /// <summary>
        /// Collects the distinct ProduitMoutId values of the mutages that the product cache lacks.
        /// The mutage valuation reads TypeProduitId from the product resolved from ProduitMoutId,
        /// so these are the mout products to load through AjouterInfosProduit before Valoriser.
        /// </summary>
        public BusinessResult<List<Guid>> DonnerMutageMoutProduitIdManquant()
        {
            var produitIdManquantList = new BusinessResult<List<Guid>>();
            produitIdManquantList.Value = new List<Guid>();

            foreach (var mutage  in _listeMutage)
            {
                // IndexOf keeps the list free of duplicates, at linear cost per mutage.
                if (!ExisteProduitId(mutage.ProduitMoutId) && produitIdManquantList.Value.IndexOf(mutage.ProduitMoutId) == -1)
                {
                    produitIdManquantList.Value.Add(mutage.ProduitMoutId);
                }
            }                       

            return produitIdManquantList;
        }
        
        public BusinessResult<List<Habillage>> DonnerHabillagesAMettreAJour()
        {
            var brListeHabillage = new BusinessResult<List<Habillage>>()
            {
                Value =
                    new List<Habillage>()
            };

            brListeHabillage.Value.AddRange(_listeHabillages);

            return brListeHabillage;
        }
        
        /// <summary>
        /// Adds a piece number only if it is absent, keeping first-seen order; the membership test
        /// is linear.
        /// </summary>
        private static void AJouterNrPiece(int nrPiece, List<int> listeNrPiece)
        {
            if (listeNrPiece.IndexOf(nrPiece)==-1)
            {
                listeNrPiece.Add(nrPiece);
            }
        }

        /// <summary>
        /// Each line's criterion is computed only to stop on an unknown product; the value itself
        /// is not used. The header nature then picks the list that receives NrPiece. The nature
        /// comes from the header, not the line, so every line of a movement offers the same number
        /// and AJouterNrPiece keeps one copy.
        /// </summary>
        private BusinessResult AjouterNrPieceSaisieMetierArticleAssocie(Guid mvtStockId, List<MvtStockDetail> listeLigneMvt, List<int> listeNrPieceMise, List<int> listeNrPieceFabrication, List<int> listeNrPieceHabillage, List<int> listeNrPieceMutage, List<int> listeNrPieceDegorgement, List<int> listeNrPieceFonteSucre)
        {
            var br = new BusinessResult();

            foreach (var ligneMvt in listeLigneMvt)
            {
                var brMvt = DonnerCriterePmpDepuisMvt(ligneMvt);
                br.Merge(brMvt);
                if (!br.IsSuccess)
                {
                    return br;
                }
                MvtStock mvtStock;
                if (ListeMvtParId.TryGetValue(mvtStockId, out mvtStock))
                {
                    if (EstSaisieMetierArticleAssocieAValoriser(mvtStock.MvtStockNatureId))
                    {
                        if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Fabrication, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceFabrication);
                        }
                        else if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Habillage, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceHabillage);
                        }
                        else if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.MiseEnBouteille, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceMise);
                        }
                        else if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Mutage, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceMutage);
                        }
                        else if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Degorgement, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceDegorgement);
                        }
                        else if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.FonteSucre, StringComparison.OrdinalIgnoreCase))
                        {
                            AJouterNrPiece(mvtStock.NrPiece, listeNrPieceFonteSucre);
                        }
                        else
                        {
                            br.AddError(BusinessErrorKindsGestionCom.CalculPmpa.SaisieMetierManquante, BusinessErrorResGestionCom.CalculPmpa.SaisieMetierManquante);
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// All six out lists are assigned before any work, so the caller receives whatever was
        /// collected even when an unknown product makes the method return early. Piece numbers come
        /// from every movement and finished-product group in DicoSaisieMetierMvt.
        /// </summary>
        public BusinessResult DonnerListeNrPieceSaisieMetierArticleAssocie(out List<int> listeNrPieceFabrication, out List<int> listeNrPieceHabillage,  out List<int> listeNrPieceMise,out List<int> listeNrPieceMutage,out List<int> listeNrPieceDegorgement, out List<int> listeNrPieceFonteSucre)
        {
            var br = new BusinessResult();
            listeNrPieceFabrication = new List<int>();
            listeNrPieceHabillage = new List<int>();
            listeNrPieceMise = new List<int>();
            listeNrPieceMutage = new List<int>();
            listeNrPieceDegorgement = new List<int>();
            listeNrPieceFonteSucre = new List<int>();

            foreach (var mvtStockSaisieMetier in DicoSaisieMetierMvt)
            {
                foreach (var ligneMvtDetail in mvtStockSaisieMetier.Value)
                {
                    // The helper takes the bottling list before the manufacturing list, the
                    // reverse of this method's out order, so the arguments are deliberately
                    // reordered.
                    br.Merge(AjouterNrPieceSaisieMetierArticleAssocie(mvtStockSaisieMetier.Key, ligneMvtDetail.Value, listeNrPieceMise, listeNrPieceFabrication, listeNrPieceHabillage,listeNrPieceMutage,listeNrPieceDegorgement, listeNrPieceFonteSucre));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Groups the criteria of the history rows by the start date of the exercise that contains
        /// dateTraitement for each row's company. Rows whose company has no exercise list are
        /// skipped without error. A company that has a list but no exercise covering the date
        /// aborts with an error carrying the short date. The same date is used for every row, so
        /// one company maps to a single key.
        /// </summary>
        public BusinessResult<Dictionary<DateTime, List<CriteresCalculPMPA>>> DonnerListeCriterePmpPourExoPrecedent(List<PMPAHistoValorisation> listePmpaHisto, DateTime dateTraitement)
        {
            var result = new BusinessResult<Dictionary<DateTime, List<CriteresCalculPMPA>>>();

            var dictionary = new Dictionary<DateTime, List<CriteresCalculPMPA>>();
            result.Value = dictionary;

            foreach (var pmpaHisto in listePmpaHisto)
            {
                List<ExerciceV1> listeExerceces;
                if (ListeExercicePourAchatSurExercice.TryGetValue(pmpaHisto.SocieteId, out listeExerceces))
                {
                    // Both bounds are inclusive: DtDeb <= date <= DtFin. Find returns the first
                    // exercise in list order that satisfies this.
                    var exercice = listeExerceces.Find(e => e.DtDeb.CompareTo(dateTraitement) <= 0 && !(dateTraitement.CompareTo(e.DtFin) > 0));
                    if (exercice == null)
                    {
                        result.AddError(
                                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                                        ObtenirRessource("ExerciceExistePas"),
                                        dateTraitement.ToShortDateString());
                        return result;
                    }

                    List<CriteresCalculPMPA> listeCriteresCalculPMPA;
                    if (!dictionary.TryGetValue(exercice.DtDeb, out listeCriteresCalculPMPA))
                    {
                        listeCriteresCalculPMPA = new List<CriteresCalculPMPA>();
                        dictionary.Add(exercice.DtDeb, listeCriteresCalculPMPA);
                    }

                    // DonnerProduit returns null for an uncached product and TypeProduitId is read
                    // directly, so each row's product must already be loaded.
                    var criteresCalculPMPA = PmpaRules.DeterminerCriterePMPA(pmpaHisto.SocieteId, pmpaHisto.DepotId, pmpaHisto.ProduitId, DonnerProduit(pmpaHisto.ProduitId).TypeProduitId, pmpaHisto.CondiProduitId, pmpaHisto.MillesimeId, pmpaHisto.CuveeId, pmpaHisto.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(pmpaHisto.ProduitId), DonnerVinAlcDepuisProduitId(pmpaHisto.ProduitId));

                    listeCriteresCalculPMPA.Add(criteresCalculPMPA);
                }
            }
            return result;
        }

        /// <summary>
        /// Only the AchatExercice method needs exercises; for it, a null list is an error. Entries
        /// are copied only while the cache is empty, so a second call with a different list changes
        /// nothing.
        /// </summary>
        public BusinessResult AjouterListeExercice(Dictionary<Guid, List<ExerciceV1>> listeExercicePmpaParExercice)
        {
            var br = new BusinessResult();

            if (ParamStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.AchatExercice)
            {
                if (listeExercicePmpaParExercice == null)
                {
                    br.AddError(
                                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                    "Erreur technique - Pmp sur achat de l'exercice nécessite la liste des exercice");
                    return br;
                }

                if (ListeExercicePourAchatSurExercice.Count == 0)
                {
                    foreach (var listesSocietes in listeExercicePmpaParExercice)
                    {
                        ListeExercicePourAchatSurExercice.Add(listesSocietes.Key, listesSocietes.Value);
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Returns the distinct ids of the exercises that contain the date of any registered
        /// movement line. It fills the exercise cache first if empty, whatever TypeCalcPmpa is.
        /// </summary>
        public List<Guid> DonnerListeExerciceIdMvt(Dictionary<Guid, List<ExerciceV1>> listeExercicePmpaParExercice)
        {
            var listeExerciceIdMvt = new List<Guid>();

            List<ExerciceV1> listeExerceces;
            // Holds the last exercise found. A following line of the same company whose date falls
            // inside it skips the lookup, since that id is already in the result. A failed lookup
            // leaves it null, so the next line searches again.
            ExerciceV1 exercice = null;

            if (ListeExercicePourAchatSurExercice.Count == 0)
            {
                foreach (var listesSocietes in listeExercicePmpaParExercice)
                {
                    ListeExercicePourAchatSurExercice.Add(listesSocietes.Key, listesSocietes.Value);
                }
            }

            foreach (var listePmpPourRecalcul in ListeMvtDetail)
            {
                foreach (var mvt in listePmpPourRecalcul.Value)
                {
                    // Compares the cached exercise's EntrepriseId with the line's SocieteId; the
                    // shortcut applies only to consecutive lines of the same company.
                    if (exercice != null && GuidHelper.IsEqual(exercice.EntrepriseId, mvt.SocieteId))
                    {
                        if (exercice.DtDeb.CompareTo(mvt.Dt) <= 0)
                        {
                            if (mvt.Dt.CompareTo(exercice.DtFin) <= 0)
                            {
                                continue;
                            }
                        }
                    }

                    if (ListeExercicePourAchatSurExercice.TryGetValue(mvt.SocieteId, out listeExerceces))
                    {
                        // Same inclusive-bounds test as in DonnerListeCriterePmpPourExoPrecedent.
                        exercice = listeExerceces.Find(e => e.DtDeb.CompareTo(mvt.Dt) <= 0 && !(mvt.Dt.CompareTo(e.DtFin) > 0));

                        if (exercice != null && listeExerciceIdMvt.IndexOf(exercice.Id) == -1)
                        {
                            listeExerciceIdMvt.Add(exercice.Id);
                        }
                    }

                }
            }

            return listeExerciceIdMvt;
        }

        /// <summary>
        /// Created lazily with this class as comparer, so the lookup in the AchatExercice branch
        /// matches criteria by PmpaRules equality.
        /// </summary>
        private Dictionary<CriteresCalculPMPA, PMPAHistoValorisation> ListePmpaHistoValorisationPourExoPrecedent
        {
            get
            {
                if (_listePmpaHistoValorisationPourExoPrecedent == null)
                {
                    _listePmpaHistoValorisationPourExoPrecedent = new Dictionary<CriteresCalculPMPA, PMPAHistoValorisation>(this);
                }

                return _listePmpaHistoValorisationPourExoPrecedent;
            }
        }

        private Dictionary<CriteresCalculPMPA, PMPAHistoValorisation> ListePmpaHistoCumulEntree
        {
            get
            {
                if (_listePmpaHistoCumulEntree == null)
                {
                    _listePmpaHistoCumulEntree = new Dictionary<CriteresCalculPMPA, PMPAHistoValorisation>(this);
                }

                return _listePmpaHistoCumulEntree;
            }
        }

        private Dictionary<Guid, List<ExerciceV1>> ListeExercicePourAchatSurExercice
        {
            get
            {
                if (_listeExercicePourAchatSurExercice == null)
                {
                    _listeExercicePourAchatSurExercice = new Dictionary<Guid, List<ExerciceV1>>();
                }

                return _listeExercicePourAchatSurExercice;
            }
        }

        /// <summary>
        /// Indexes the prior-year end rows and the cumulative-entry rows by criterion for the
        /// AchatExercice calculation. Dictionary.Add throws if two rows produce the same criterion.
        /// TypeProduitId is read from the cached product without a null check, so each row's
        /// product must be loaded. Either list may be null and is then skipped.
        /// </summary>
        public void AjouterPmpHistoExercicePrecedent(List<PMPAHistoValorisation> listePmpaHistoStockFinExoPrec, List<PMPAHistoValorisation> listePmpaHistoCumulEntree)
        {
            if (listePmpaHistoStockFinExoPrec != null)
            {
                foreach (var pmpaHisto in listePmpaHistoStockFinExoPrec)
                {
                    var produit = DonnerProduit(pmpaHisto.ProduitId);
                    var famArt = DonnerFamArtDepuisProduitId(pmpaHisto.ProduitId);
                    var vinAlc = DonnerVinAlcDepuisProduitId(pmpaHisto.ProduitId);
                    
                    ListePmpaHistoValorisationPourExoPrecedent.Add(
                        PmpaRules.DeterminerCriterePMPA(pmpaHisto.SocieteId, pmpaHisto.DepotId, pmpaHisto.ProduitId,
                                                        produit.TypeProduitId,
                                                        pmpaHisto.CondiProduitId, pmpaHisto.MillesimeId,
                                                        pmpaHisto.CuveeId, pmpaHisto.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, famArt, vinAlc), pmpaHisto);

                }
            }

            if (listePmpaHistoCumulEntree != null)
            {
                foreach (var pmpAHisto in listePmpaHistoCumulEntree)
                {
                    var produit = DonnerProduit(pmpAHisto.ProduitId);
                    var famArt = DonnerFamArtDepuisProduitId(pmpAHisto.ProduitId);
                    var vinAlc = DonnerVinAlcDepuisProduitId(pmpAHisto.ProduitId);

                    // Utilise pour calcul de pmp MÉTHODE ACHAT EXERCICE
                    ListePmpaHistoCumulEntree.Add(
                        PmpaRules.DeterminerCriterePMPA(pmpAHisto.SocieteId, pmpAHisto.DepotId,
                                                        pmpAHisto.ProduitId, produit.TypeProduitId,
                                                        pmpAHisto.CondiProduitId, pmpAHisto.MillesimeId,
                                                        pmpAHisto.CuveeId, pmpAHisto.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, famArt, vinAlc), pmpAHisto);
                }
            }
         }

        /// <summary>
        /// Returns the distinct criteria of associated-article lines, entries and exits alike, that
        /// have no row in listePMPAValoriser, with no duplicates. The sources do not change between
        /// passes, so the second pass of the do/while adds nothing. The loop therefore runs twice
        /// when something was missing and once otherwise.
        /// </summary>
        public BusinessResult<List<CriteresCalculPMPA>> DonnerFabPmpaHistoValorisationManquant(List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var listeCriteresManquants = new BusinessResult<List<CriteresCalculPMPA>>();

            listeCriteresManquants.Value = new List<CriteresCalculPMPA>();
            bool ajoutEffectue;
            do
            {
                ajoutEffectue = false;

                foreach (var saisieMetierMvt in DicoSaisieMetierMvt)
                {
                    foreach (var mvtPdtFabrique in saisieMetierMvt.Value)
                    {
                        foreach (var mvtDetail in mvtPdtFabrique.Value)
                        {
                            var brCriteresCalculPMPA = DonnerCriterePmpDepuisMvt(mvtDetail);
                            listeCriteresManquants.Merge(brCriteresCalculPMPA);
                            // An unknown product on any line ends the search, returning the
                            // criteria found so far together with the error.
                            if (!listeCriteresManquants.IsSuccess)
                            {
                                return listeCriteresManquants;
                            }

                            if (
                                !listePMPAValoriser.Exists(
                                                           p => PmpaRules.EstCritereCalculPMPAIdentique(brCriteresCalculPMPA.Value, p)))
                            {
                                
                                if (
                                    !listeCriteresManquants.Value.Exists(
                                                                         p => PmpaRules.EstCritereCalculPMPAIdentique(brCriteresCalculPMPA.Value, p)))
                                {
                                    listeCriteresManquants.Value.Add(brCriteresCalculPMPA.Value);
                                    ajoutEffectue = true;
                                }
                            }
                        }
                    }
                }

            } while (ajoutEffectue);

            return listeCriteresManquants;
        }
        
        /// <summary>
        /// Registers inventory rows that carry a PmpaInventaire, keyed by criterion. When a
        /// criterion repeats, the later row replaces the stored one only if the stored price is 0.
        /// Example: 0 then 4.2 keeps 4.2, while 3.1 then 4.2 keeps 3.1. Rows without a
        /// PmpaInventaire are not registered.
        /// </summary>
        public BusinessResult AjouterInventaireValorise(List<InventaireDetail> listeInventaireValorise)
        {
            var br = new BusinessResult();

            foreach (var ligneInvValo in listeInventaireValorise)
            {
                if (ligneInvValo.PmpaInventaire.HasValue)
                {
                    // TypeProduitId is read from the cached product directly, so the inventory
                    // product must be loaded.
                    var produit = DonnerProduit(ligneInvValo.ProduitId);
                    var critere = PmpaRules.DeterminerCriterePMPA(ligneInvValo.SocieteId, ligneInvValo.DepotId, ligneInvValo.ProduitId,
                                                        produit.TypeProduitId,
                                                        ligneInvValo.CondiProduitId, ligneInvValo.MillesimeId,
                                                        ligneInvValo.CuveeId, ligneInvValo.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca,
                                                        DonnerFamArtDepuisProduitId(ligneInvValo.ProduitId), DonnerVinAlcDepuisProduitId(ligneInvValo.ProduitId));
                    InventaireDetail ligneInvValoExistante;
                    if (ListePmpInventaireValorise.TryGetValue(critere, out ligneInvValoExistante))
                    {
                        if (ligneInvValoExistante.PmpaInventaire.Value == 0)
                        {
                            ListePmpInventaireValorise[critere] = ligneInvValo;
                        }
                    }
                    else
                    {
                        ListePmpInventaireValorise.Add(critere, ligneInvValo);
                    }
                }
                else
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "Erreur technique - Type produit non fourni pour ProduitId " + ligneInvValo.ProduitId);
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// Created lazily; an empty map makes Valoriser skip the associated-article phase and the
        /// cyclic handling entirely.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, List<MvtStockDetail>>> DicoSaisieMetierMvt
        {
            get
            {
                if (_dicoSaisieMetierMvt == null)
                {
                    _dicoSaisieMetierMvt = new Dictionary<Guid, Dictionary<Guid, List<MvtStockDetail>>>();
                }
                return _dicoSaisieMetierMvt;
            }
        }

        /// <summary>
        /// Files one line under its movement and the finished product it belongs to. This happens
        /// only when TypeValFabrication is MiseEnBouteille and the nature is one of the six
        /// associated-article natures; otherwise the line is ignored and success is returned. The
        /// criterion is computed first so that an unknown product stops filing.
        /// </summary>
        private BusinessResult AjouterFab(MvtStockDetail mvtStockDetail, Guid mvtStockId, String mvtStockNature, Guid produitFiniId)
        {
            var br = new BusinessResult();

            if (this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.MiseEnBouteille)
            {
                if (EstSaisieMetierArticleAssocieAValoriser(mvtStockNature))
                {
                    var brMvt = DonnerCriterePmpDepuisMvt(mvtStockDetail);
                    br.Merge(brMvt);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    Dictionary<Guid, List<MvtStockDetail>> listeLigneMvtDetail;
                    if (!DicoSaisieMetierMvt.TryGetValue(mvtStockId, out listeLigneMvtDetail))
                    {
                        listeLigneMvtDetail = new Dictionary<Guid, List<MvtStockDetail>>();
                        DicoSaisieMetierMvt.Add(mvtStockId, listeLigneMvtDetail);
                    }

                    List<MvtStockDetail> lignesMvtDetail;
                    if (!listeLigneMvtDetail.TryGetValue(produitFiniId, out lignesMvtDetail))
                    {
                        lignesMvtDetail = new List<MvtStockDetail>();
                        listeLigneMvtDetail.Add(produitFiniId, lignesMvtDetail);
                    }

                    lignesMvtDetail.Add(mvtStockDetail);
                }
            }
            return br;
        }

        /// <summary>
        /// Returns null for an id absent from the cache; callers that read TypeProduitId afterwards
        /// rely on the product being loaded.
        /// </summary>
        private Produit DonnerProduit(Guid produitId)
        {
            Produit produit;

            if (!_listeProduit.TryGetValue(produitId, out produit))
            {
                produit = null;
            }

            return produit;
        }


        /// <summary>
        /// Returns the product itself when it is of type PRODUIT_DERIVE. Otherwise, if it has a
        /// ProduitDeriveId, it scans the cache for the first PRODUIT_DERIVE product with the same
        /// ProduitDeriveId, ignoring case. It returns null when nothing matches or when the id is
        /// not cached. Dictionary enumeration order is not specified, so with several candidates
        /// the one returned is not fixed by the code.
        /// </summary>
        private Produit DonnerProduitDeriveFinal(Guid produitId)
        {
            Produit produitFourniture;

            Produit produitDerive = null;
            if (!_listeProduit.TryGetValue(produitId, out produitFourniture))
            {
                produitFourniture = null;
            }

            if (produitFourniture != null)
            {
                if (String.Equals(produitFourniture.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                {
                    produitDerive = produitFourniture;
                }
                else if (!String.IsNullOrEmpty(produitFourniture.ProduitDeriveId))
                {
                    foreach (var produit in _listeProduit.Values)
                    {
                        if (String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase) &&
                            String.Equals(produitFourniture.ProduitDeriveId, produit.ProduitDeriveId, StringComparison.OrdinalIgnoreCase))
                        {
                            produitDerive = produit;
                            break;
                        }
                    }
                }
            }

            return produitDerive;
        }
        /// <summary>
        /// Follows the product's FamPdtId into the family cache, giving null at the first missing
        /// step.
        /// </summary>
        private FamArt DonnerFamArtDepuisProduitId(Guid produitId)
        {
            var produit = DonnerProduit(produitId);

            FamArt famArt;
            // A product without a family has no FamArt.
            if (produit == null || !produit.FamPdtId.HasValue || !_listeFamArt.TryGetValue(produit.FamPdtId.Value, out famArt))
            {
                famArt = null;
            }

            return famArt;
        }

        /// <summary>
        /// Chains product, then family, then the family's VinAlcId into the VinAlc cache. An empty
        /// VinAlcId or any missing step gives null.
        /// </summary>
        private VinAlc DonnerVinAlcDepuisProduitId(Guid produitId)
        {
            var famArt = DonnerFamArtDepuisProduitId(produitId);

            VinAlc vinAlc;
            if (famArt == null || GuidHelper.IsNullOrEmpty(famArt.VinAlcId) || !_listeVinAlc.TryGetValue(famArt.VinAlcId, out vinAlc))
            {
                vinAlc = null;
            }

            return vinAlc;
        }

        /// <summary>
        /// Central criterion builder for movement lines. It combines the line's company, depot,
        /// product, packaging, vintage, cuvee and fiscal state with the product type, family,
        /// VinAlc and the StockPhyBtParFisca setting. An uncached product yields an error and no
        /// Value, which most callers turn into an early return.
        /// </summary>
        private BusinessResult<CriteresCalculPMPA> DonnerCriterePmpDepuisMvt(MvtStockDetail mvtStockDetail)
        {
            var brCriteresCalculPMPA = new BusinessResult<CriteresCalculPMPA>();
            var produit = DonnerProduit(mvtStockDetail.ProduitId);
            if (produit != null)
            {
                brCriteresCalculPMPA.Value = PmpaRules.DeterminerCriterePMPA(mvtStockDetail.SocieteId, mvtStockDetail.DepotId, mvtStockDetail.ProduitId, produit.TypeProduitId, mvtStockDetail.CondiId, mvtStockDetail.MillesimeId, mvtStockDetail.CuveeId, mvtStockDetail.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(mvtStockDetail.ProduitId), DonnerVinAlcDepuisProduitId(mvtStockDetail.ProduitId));
            }
            else
            {
                brCriteresCalculPMPA.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "Erreur technique - Type produit non fourni pour ProduitId " + mvtStockDetail.ProduitId);
            }
            return brCriteresCalculPMPA;
        }

        /// <summary>
        /// Each of the three lists may be null. Ids already cached are skipped, so repeated calls
        /// only extend the caches. No path here adds an error.
        /// </summary>
        public BusinessResult AjouterInfosProduit(List<Lanlavik.GC.GestionCom.Produits.Produit> listeProduit, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc)
        {
            var br = new BusinessResult();

            if (listeProduit != null)
            {
                foreach (var produit in listeProduit)
                {
                    if (!_listeProduit.ContainsKey(produit.Id))
                    {
                        _listeProduit.Add(produit.Id, produit);
                    }
                }
            }

            if (listeFamArt != null)
            {
                foreach (var famArt in listeFamArt)
                {
                    if (!_listeFamArt.ContainsKey(famArt.Id))
                    {
                        _listeFamArt.Add(famArt.Id, famArt);
                    }
                }
            }

            if (listeVinAlc != null)
            {
                foreach (var vinAlc in listeVinAlc)
                {
                    if (!_listeVinAlc.ContainsKey(vinAlc.Id))
                    {
                        _listeVinAlc.Add(vinAlc.Id, vinAlc);
                    }
                }
            }

            return br;
        }
        
        /// <summary>
        /// Appends without filtering duplicates; the valuation methods use Find on MvtStockId, so
        /// only the first entry for a movement is priced.
        /// </summary>
        public BusinessResult AjouterSaisieAVecArticleAssocie(List<Fabrication> listeFabrication, List<Habillage> listeHabillage, List<MisesBt> listeMiseBt, List<Mutage> listeMutage,List<Degorgement> listeDegorgement, List<FonteSucre> listeFonteSucre)
        {
            var br = new BusinessResult();

            if (listeFabrication != null)
            {
                _listeFabrications.AddRange(listeFabrication);
            }

            if (listeHabillage != null)
            {
                _listeHabillages.AddRange(listeHabillage);
            }

            if (listeMiseBt != null)
            {
                _listeMisesBt.AddRange(listeMiseBt);
            }

            if (listeMutage != null)
            {
                _listeMutage.AddRange(listeMutage);
            }

            if (listeDegorgement != null)
            {
                _listeDegorgements.AddRange(listeDegorgement);
            }

            if (listeFonteSucre != null)
            {
                _listeFonteSucre.AddRange(listeFonteSucre);
            }

            return br;
        }
        
        /// <summary>
        /// Registers one movement. Each line is indexed by criterion and by id, inventory piece
        /// numbers are recorded, and the finished product of each line is resolved before
        /// AjouterFab files it. Entry lines belong to their own product. Exit lines belong to the
        /// single entry's product, or, when there are several entries, to the entry named by
        /// ParentMvtStockDetailId. An unknown product stops with an error, but the header and the
        /// lines handled before it stay registered.
        /// </summary>
        public BusinessResult AjouterMvt(MvtStock mvtStock)
        {
            var br = new BusinessResult();
            
            ListeMvtParId.Add(mvtStock.MvtStockId, mvtStock);
            CriteresCalculPMPA critere;
            List<MvtStockDetail> listeMvt;
            Guid mvtId;

            // Entry line id to entry product, collected first so that exit lines anywhere in the
            // movement can find their finished product.
            var listeLigneMvtEntree = new Dictionary<Guid, Guid>();
            foreach (var ligneMvtEntree in mvtStock.MvtStockDetail)
            {                
                if (String.Equals(ligneMvtEntree.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                {
                    // Add throws if two entry lines of one movement share an Id.
                    listeLigneMvtEntree.Add(ligneMvtEntree.Id, ligneMvtEntree.ProduitId);
                }                
            }

            foreach (var ligneMvt in mvtStock.MvtStockDetail)
            {
                var produit = DonnerProduit(ligneMvt.ProduitId);
                if (produit == null)
                {
                    // The error names the movement by its comment, or by its piece number
                    // formatted invariantly when the comment is empty.
                    br.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, string.IsNullOrEmpty(mvtStock.Commentaire) ? mvtStock.NrPiece.ToString(CultureInfo.InvariantCulture) : mvtStock.Commentaire);
                    return br;
                }

                critere = PmpaRules.DeterminerCriterePMPA(ligneMvt.SocieteId, ligneMvt.DepotId, ligneMvt.ProduitId, produit.TypeProduitId, ligneMvt.CondiId, ligneMvt.MillesimeId, ligneMvt.CuveeId, ligneMvt.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(ligneMvt.ProduitId), DonnerVinAlcDepuisProduitId(ligneMvt.ProduitId));

                if (!ListeMvtDetail.TryGetValue(critere, out listeMvt))
                {
                    listeMvt = new List<MvtStockDetail>();
                    ListeMvtDetail.Add(critere, listeMvt);
                }

                // A line id already seen keeps its first owner movement.
                if (!ListeMvtDetailParId.TryGetValue(ligneMvt.Id, out mvtId))
                {
                    ListeMvtDetailParId.Add(ligneMvt.Id, mvtStock.MvtStockId);
                }

                listeMvt.Add(ligneMvt);

                // Checked per line, but IndexOf keeps one copy of each inventory piece number.
                if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) && ListeInventaire.IndexOf(mvtStock.NrPiece) == -1)
                {
                    ListeInventaire.Add(mvtStock.NrPiece);
                }

                Guid produitIdFinal = Guid.Empty;
                if (String.Equals(ligneMvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase))
                {
                    // With a single entry line, that entry's product is taken whatever
                    // ParentMvtStockDetailId says. With several, the last entry whose id equals
                    // the exit's parent wins. With none matching, the product stays Guid.Empty.
                    foreach (var ligneMvtEntnree in listeLigneMvtEntree)
                    {
                        if (listeLigneMvtEntree.Count == 1)
                        {
                            produitIdFinal = ligneMvtEntnree.Value;
                        }
                        else if(GuidHelper.IsEqual(ligneMvt.ParentMvtStockDetailId, ligneMvtEntnree.Key))
                        {
                            produitIdFinal = ligneMvtEntnree.Value;
                        }
                    }

                    // For bottling, an exit that matched no entry is filed under every entry
                    // product. Example: entries A and B with an exit line without a parent put
                    // that exit in both A's and B's lists.
                    if(GuidHelper.IsNullOrEmpty(produitIdFinal) && String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.MiseEnBouteille, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (var ligneMvtEntnree in listeLigneMvtEntree)
                        {
                            produitIdFinal = ligneMvtEntnree.Value;
                            br.Merge(AjouterFab(ligneMvt, mvtStock.MvtStockId, mvtStock.MvtStockNatureId, produitIdFinal));
                        }

                        // Skips the shared AjouterFab call below, so the bottling exit is not
                        // filed again under Guid.Empty.
                        continue;
                    }                        
                }
                else
                {
                    // An entry line is its own finished product.
                    produitIdFinal = ligneMvt.ProduitId;
                }

                // Exits of other natures that matched no entry are filed under Guid.Empty as the
                // finished product.
                br.Merge(                
                AjouterFab(ligneMvt, mvtStock.MvtStockId, mvtStock.MvtStockNatureId, produitIdFinal));                      
            }

            return br;
        }

        /// <summary>
        /// Regroups DicoSaisieMetierMvt by the criterion of the finished product's entry line,
        /// giving the input of ValorisationPmpaArticleAssocieManager. The entry line that creates a
        /// key sits first in its list, followed by the exit lines consumed in each group. brCritere
        /// and mvtEntree are declared outside the loops, so a group without an entry line attaches
        /// its exits to the last entry criterion seen. In a group with several entries, the last
        /// entry's criterion is used.
        /// </summary>
        private BusinessResult<Dictionary<CriteresCalculPMPA, List<MvtStockDetail>>> TransformerDicoFab()
        {
            var result = new BusinessResult<Dictionary<CriteresCalculPMPA, List<MvtStockDetail>>>();

            result.Value = new Dictionary<CriteresCalculPMPA, List<MvtStockDetail>>(this);

            BusinessResult<CriteresCalculPMPA> brCritere = null;
            List<MvtStockDetail> listeMvtCritere;
            MvtStockDetail mvtEntree = null;

            foreach (var mvtPdtFabrique in DicoSaisieMetierMvt)
            {
                foreach (var pdtFabriqueDetails in mvtPdtFabrique.Value)
                {
                    var listeMvtAConsommer = new List<MvtStockDetail>();

                    foreach (var ligneMvtDetail in pdtFabriqueDetails.Value)
                    {
                        if (String.Equals(ligneMvtDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        {
                            mvtEntree = ligneMvtDetail;

                            brCritere = DonnerCriterePmpDepuisMvt(ligneMvtDetail);
                            result.Merge(brCritere);

                            if (!result.IsSuccess)
                            {
                                return result;
                            }
                        }
                        else
                        {
                            listeMvtAConsommer.Add(ligneMvtDetail);
                        }
                    }

                    // brCritere stays null only until the first entry line, so exits of leading
                    // groups without an entry are not kept.
                    if (brCritere != null)
                    {
                        if (!result.Value.TryGetValue(brCritere.Value, out listeMvtCritere))
                        {
                            listeMvtCritere = new List<MvtStockDetail>();
                            result.Value.Add(brCritere.Value, listeMvtCritere);

                            // Le premier mvt doit être en tête de liste
                            listeMvtCritere.Add(mvtEntree);
                        }

                        // When the key already exists from an earlier group, only the exits are
                        // appended, so each list has exactly one entry line at its head.
                        listeMvtCritere.AddRange(listeMvtAConsommer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mutage price: the sum of supply Qt times PmpaHorsInvValo, plus alcohol volume times the
        /// alcohol price, plus mout volume times the mout price, divided by alcohol volume plus
        /// mout volume. Example: supplies 2 at 3, alcohol 10 at 5 and mout 90 at 1 give
        /// 6+50+90=146, and 146/100=1.46. A criterion without a history row adds 0 to the cost and
        /// its price field is left as is. The result is stored on the entry as a decimal and on the
        /// line as a double.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageMutage(Guid mvtStockId, MvtStockDetail mvtPdtMutage, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var mutageVal = _listeMutage.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));
            double valorisation  = 0;

            if (mutageVal != null)
            {
                Produit produit;
                CriteresCalculPMPA critere;

                foreach (var founiture in mutageVal.Fournitures)
                {
                    produit = DonnerProduit(founiture.ProduitId);
                    // Supplies are keyed without packaging, vintage or cuvee, with fiscal state
                    // Aucun and no VinAlc, so their history rows must be built the same way to
                    // match.
                    critere = PmpaRules.DeterminerCriterePMPA(mutageVal.SocieteId, founiture.DepotId, founiture.ProduitId, produit.TypeProduitId,null,null,null,ParametreCst.EtatFiscalLogeCode.Aucun, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(founiture.ProduitId), null);
                    var pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                    if (pmpaHisto != null)
                    {
                        founiture.Pmpa = pmpaHisto.PmpaHorsInvValo;
                        valorisation += founiture.Qt * founiture.Pmpa.GetValueOrDefault();
                    }
                }

                produit = DonnerProduit(mutageVal.ProduitUtilise.Id);
                critere = PmpaRules.DeterminerCriterePMPA(mutageVal.SocieteId, mutageVal.DepotId, mutageVal.ProduitUtilise.Id, produit.TypeProduitId, mutageVal.ProduitUtilise.CondiId, mutageVal.ProduitUtilise.MillesimeId, mutageVal.ProduitUtilise.CuveeId, mutageVal.ProduitUtilise.EtatFiscalId, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(mutageVal.ProduitUtilise.Id), DonnerVinAlcDepuisProduitId(mutageVal.ProduitUtilise.Id));
                var pmpaHistoAlcool = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));
                
                if (pmpaHistoAlcool != null)
                {
                    mutageVal.PMPAAlcoolUtilise = pmpaHistoAlcool.PmpaHorsInvValo;
                    valorisation += (double)mutageVal.VolumeAlcoolUtilise * mutageVal.PMPAAlcoolUtilise.GetValueOrDefault();
                }

                // The mout is looked up through its derived product; the derived product's
                // TypeProduitId is read directly, so it must be cached.
                produit = this.DonnerProduitDeriveFinal(mutageVal.ProduitMoutId);
                critere = PmpaRules.DeterminerCriterePMPA(mutageVal.SocieteId, mutageVal.DepotId, mutageVal.ProduitMoutId, produit.TypeProduitId, null, null, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(mutageVal.ProduitUtilise.Id), null);
                var pmpaHistoMout = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));
                
                if (pmpaHistoMout != null)
                {
                    mutageVal.PMPAMout = pmpaHistoMout.PmpaHorsInvValo;
                    valorisation += (double)mutageVal.VolumeMout * mutageVal.PMPAMout.GetValueOrDefault();
                }

                var volumeTotal = mutageVal.VolumeAlcoolUtilise + mutageVal.VolumeMout;

                // With zero total volume, neither price is written and the line keeps its previous
                // PrixUnitaire.
                if (volumeTotal != 0)
                {
                    mutageVal.PrixRevientArticleFabrique = Convert.ToDecimal(valorisation) / volumeTotal;
                    mvtPdtMutage.PrixUnitaire = Convert.ToDouble(mutageVal.PrixRevientArticleFabrique.GetValueOrDefault());
                }
            }
        }
        
        /// <summary>
        /// Manufacturing price is the sum of QtUtilisee times PmpaHorsInvValo over the supplies,
        /// divided by QtFabriquee. Example: 10 at 1.5 plus 5 at 4 gives 35, over 7 made gives 5.
        /// With QtFabriquee 0, nothing is written.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageFabrication(Guid mvtStockId, MvtStockDetail mvtPdtFabrique, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var fabVal = _listeFabrications.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));
            double valorisation = 0;

            if (fabVal != null)
            {
                foreach (var founiture in fabVal.Fourniture)
                {
                    var produit = DonnerProduit(founiture.ProduitId);
                    var critere = PmpaRules.DeterminerCriterePMPA(fabVal.SocieteId, founiture.DepotId, founiture.ProduitId, produit.TypeProduitId, founiture.CondiId, founiture.MillesimeId, founiture.CuveeId, founiture.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(founiture.ProduitId), DonnerVinAlcDepuisProduitId(founiture.ProduitId));
                    var pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                    if (pmpaHisto != null)
                    {
                        founiture.Pmpa = pmpaHisto.PmpaHorsInvValo;
                        valorisation += Convert.ToDouble(founiture.QtUtilisee) * founiture.Pmpa;
                    }
                }
                
                if (fabVal.QtFabriquee != 0)
                {
                    fabVal.PuFabrique = valorisation / fabVal.QtFabriquee;
                    mvtPdtFabrique.PrixUnitaire = fabVal.PuFabrique;
                }
            }
        }

        /// <summary>
        /// Dressing price per detail line. Before the calculation, PuHabille is seeded with the
        /// line's current price. The cost is the used product's QtUtilise times its Pmpa (the day
        /// price, which may be the inventory one) plus supply Qt times PmpaHorsInvValo, divided by
        /// QtHabille. Of the details with a nonzero QtHabille, the last one sets the line's
        /// PrixUnitaire.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageHabillage(Guid mvtStockId, MvtStockDetail mvtPdtFabrique, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var habVal = _listeHabillages.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));

            if (habVal != null)
            {
                double valorisation = 0;
                
                foreach (var ded in habVal.Detail)
                {
                    ded.PuHabille = mvtPdtFabrique.PrixUnitaire;

                    var produit = DonnerProduit(ded.ProduitUtiliseId);
                    // The used product is keyed with its own packaging, vintage and cuvee but
                    // fiscal state Aucun.
                    var critere = PmpaRules.DeterminerCriterePMPA(habVal.SocieteId, habVal.DepotId, ded.ProduitUtiliseId, produit.TypeProduitId, ded.CondiUtiliseId, ded.MillesimeUtiliseId, ded.CuveeUtiliseId,
                                                                    ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(ded.ProduitUtiliseId), DonnerVinAlcDepuisProduitId(ded.ProduitUtiliseId));
                    var pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                    if (pmpaHisto != null)
                    {
                        valorisation += ded.QtUtilise * pmpaHisto.Pmpa;
                    }

                    foreach (var founiture in ded.Fourniture)
                    {
                        produit = this.DonnerProduit(founiture.ProduitId);
                        critere = PmpaRules.DeterminerCriterePMPA(habVal.SocieteId, founiture.DepotId, founiture.ProduitId, produit.TypeProduitId, null, null, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca,
                                                                        DonnerFamArtDepuisProduitId(founiture.ProduitId), DonnerVinAlcDepuisProduitId(founiture.ProduitId));
                        pmpaHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                        if (pmpaHisto != null)
                        {
                            founiture.Pmpa = pmpaHisto.PmpaHorsInvValo;
                            valorisation += founiture.Qt * founiture.Pmpa;
                        }
                    }

                    if (ded.QtHabille != 0)
                    {
                        ded.PuHabille = valorisation / ded.QtHabille;
                        mvtPdtFabrique.PrixUnitaire = ded.PuHabille;
                    }
                }
            }
        }

        /// <summary>
        /// Bottling price for the detail whose criterion matches the row being valued. The bulk
        /// share is vrac line Quantite times PuUtilise divided by vrac line Volume, times the
        /// finished line's Volume; supplies then add Qt times PmpaHorsInvValo, and the total is
        /// divided by the detail's Quantite. Example: Quantite 100, Volume 100 and price 2 give 2
        /// per volume unit, times Volume 75 gives 150; 100 corks at 0.1 add 10; 160/100=1.6. A
        /// bottling not registered through AjouterSaisieAVecArticleAssocie is skipped.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageMiseBt(Guid mvtStockId, MvtStockDetail mvtPdtFabrique, PMPAHistoValorisation pmpAValoriserPdtFabrique, MvtStockDetail mvtMiseBtVracUtilise, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var mvt = _listeMisesBt.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));
            if (mvt == null)
            {
                return;
            }
            Produit produit;
            double prixDeRevientObtenu = 0;
            
            foreach (var details in mvt.Details)
            {
                produit = DonnerProduit(details.ProduitId);
                var critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, mvt.ProduitUtiliseDepotId, details.ProduitId, produit.TypeProduitId, details.CondiId, mvt.MillesimeId, mvt.CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(details.ProduitId), DonnerVinAlcDepuisProduitId(details.ProduitId));

                if (PmpaRules.EstCritereCalculPMPAIdentique(critere, pmpAValoriserPdtFabrique))
                {
                    var produitVrac = DonnerProduit(mvt.ProduitUtiliseId);
                    // A missing bulk product is accepted only when the detail's VinAlc type is
                    // Biere; the price then comes from supplies alone. In every other case
                    // NotImplementedException is thrown with the piece number.
                    if (produitVrac == null)
                    {
                        var vin = DonnerVinAlcDepuisProduitId(details.ProduitId);
                        if (vin == null || vin.TypeVinAlcId.GetValueOrDefault() != ParametreCst.TypeVinAlcCode.Biere)
                        {
                            throw new NotImplementedException("Problème en valorisation de la mise en bouteille n° " + mvt.NrPiece + "- le vrac utilisé n'est pas trouvé");
                        }
                    }
                    if (produitVrac != null)
                    {
                        // Only bulk of type PRODUIT_VIN_ALCOOL_VRAC carries MiseBtCondiVracId as
                        // packaging in its criterion; other types use no packaging.
                        critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, mvt.ProduitUtiliseDepotId, mvt.ProduitUtiliseId, produitVrac.TypeProduitId, String.Equals(produitVrac.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) ? MiseBtCondiVracId.Value : (Guid?)null, mvt.MillesimeId, mvt.CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, 
                                                                        this.DonnerFamArtDepuisProduitId(mvt.ProduitUtiliseId), this.DonnerVinAlcDepuisProduitId(mvt.ProduitUtiliseId));

                        var pmpaHistoValorisationVrac = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                        // mvtMiseBtVracUtilise is the exit line picked by EstMiseBtVracUtilise. A
                        // zero Volume on it leaves the bulk share out and avoids dividing by zero.
                        if (pmpaHistoValorisationVrac != null && mvtMiseBtVracUtilise.Volume != 0)
                        {
                            mvt.PuUtilise = pmpaHistoValorisationVrac.PmpaHorsInvValo;
                            var prixDeRevientArticleUtilise = mvtMiseBtVracUtilise.Quantite * mvt.PuUtilise / Convert.ToDouble(mvtMiseBtVracUtilise.Volume);
                            prixDeRevientObtenu += Convert.ToDouble(mvtPdtFabrique.Volume) * prixDeRevientArticleUtilise;
                        }
                    }
                    // CF-3523 : Pmp en mise de bouteille avec vrac en liquide : on calcule pmp des founitures seulement cas CF-3540

                    foreach (var founiture in details.Fournitures)
                    {
                        produit = DonnerProduit(founiture.ProduitId);
                        critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, founiture.DepotId, founiture.ProduitId, produit.TypeProduitId, null,null,null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, 
                                                                        DonnerFamArtDepuisProduitId(founiture.ProduitId), DonnerVinAlcDepuisProduitId(founiture.ProduitId));

                        var pmpaHistoValorisationFournitures = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                        if (pmpaHistoValorisationFournitures != null)
                        {
                            founiture.Pmpa = pmpaHistoValorisationFournitures.PmpaHorsInvValo;
                            prixDeRevientObtenu += founiture.Qt * founiture.Pmpa;
                        }
                    }

                    // With zero detail Quantite, nothing is written and the line keeps its price.
                    if (details.Quantite != 0)
                    {
                        details.PrixUnitaire = prixDeRevientObtenu / details.Quantite;
                        mvtPdtFabrique.PrixUnitaire = details.PrixUnitaire;
                    }
                }
            }
        }

        /// <summary>
        /// Disgorging price. The bottles used are counted as NbBouteilles when the destination
        /// product is stocked by Quantite, and as NbBouteilles times packaging volume otherwise.
        /// Cost is that count times the product's price, plus liqueur volume times price, plus
        /// destination supply Quantite times Pmpa. It is divided by qtDecantee, which sums the
        /// priced bottle count and the priced liqueur volumes; supplies add cost but no quantity.
        /// Example: 100 at 3, liqueur 2 at 5 and caps 100 at 0.05 give 315, and 315/102 is about
        /// 3.09.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageDegorgement(Guid mvtStockId, MvtStockDetail mvtPdtFabrique, List<PMPAHistoValorisation> listePMPAValoriser, ChargerConditionnementParIdDelegate chargerConditionnementParId)
        {
            var br = new BusinessResult();
            var mvt = _listeDegorgements.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));
            if (mvt != null)
            {
                double prixDeRevientObtenu = 0;
                double qtDecantee = 0;
                double qtBouteille = 0;

                // The packaging is loaded for the disgorged product's CondiId, and its Volume is
                // used only in the non-Quantite branch.
                var brConditionnement = chargerConditionnementParId(mvt.Produit.CondiId);
                br.Merge(brConditionnement);
                
                if (String.Equals(mvt.DegorgementDestination.Produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                {
                    qtBouteille = mvt.DegorgementDestination.NbBouteilles;
                }
                else
                {
                    qtBouteille = Convert.ToDouble(mvt.DegorgementDestination.NbBouteilles * brConditionnement.Value.Volume);
                }

                var produit = DonnerProduit(mvt.Produit.Id);
                var critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, mvt.DepotId, mvt.Produit.Id, produit.TypeProduitId, mvt.Produit.CondiId, mvt.Produit.MillesimeId, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(mvt.Produit.Id), DonnerVinAlcDepuisProduitId(mvt.Produit.Id));
                var pmpaHistoValorisationVrac = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                if (pmpaHistoValorisationVrac != null)
                {
                    mvt.PMPAProduitUtilise = pmpaHistoValorisationVrac.PmpaHorsInvValo;
                    prixDeRevientObtenu += qtBouteille * mvt.PMPAProduitUtilise.Value;
                    qtDecantee += qtBouteille;
                }

                foreach (var frn in mvt.ListeDegorgementLiqueurMCRDetail)
                {
                    produit = DonnerProduit(frn.ProduitId);
                    // DepotId is nullable on liqueur lines and .Value is read, so each liqueur
                    // line needs a depot.
                    critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, frn.DepotId.Value, frn.ProduitId, produit.TypeProduitId, null, null, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(frn.ProduitId), DonnerVinAlcDepuisProduitId(frn.ProduitId));

                    var pmpaHistoValorisationFournitures = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));
                    if (pmpaHistoValorisationFournitures != null)
                    {
                        frn.PMPADetail = pmpaHistoValorisationFournitures.PmpaHorsInvValo;
                        prixDeRevientObtenu += Convert.ToDouble(frn.Volume) * frn.PMPADetail.Value;
                        qtDecantee += Convert.ToDouble(frn.Volume);
                    }
                }

                foreach (var frn in mvt.DegorgementDestination.ListeDegorgementFourniture)
                {
                    produit = DonnerProduit(frn.ProduitId);
                    critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, frn.DepotId, frn.ProduitId, produit.TypeProduitId, null, null, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(frn.ProduitId), DonnerVinAlcDepuisProduitId(frn.ProduitId));

                    var pmpaHistoValorisationFournitures = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));
                    if (pmpaHistoValorisationFournitures != null)
                    {
                        frn.Pmpa = pmpaHistoValorisationFournitures.PmpaHorsInvValo;
                        prixDeRevientObtenu += frn.Quantite * frn.Pmpa.Value;
                    }
                }

                if (mvt.NbBouteilles != 0)
                {
                    mvt.DegorgementDestination.PrixRevientArticleFabrique = Convert.ToDecimal(prixDeRevientObtenu / qtDecantee);
                    mvtPdtFabrique.PrixUnitaire = Convert.ToDouble(mvt.DegorgementDestination.PrixRevientArticleFabrique, CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Sugar-melting price. Wine volume times the wine price, plus detail Quantite times its
        /// price, is divided by wine volume plus sugar volume. Sugar volume is each priced detail's
        /// Quantite times VolumeFonteKgSucre. Example: wine 100 at 2 and 10 kg of sugar at 1 give
        /// 210; with a factor of 0.6 the sugar volume is 6, and 210/106 is about 1.98. A zero wine
        /// volume leaves the prices unwritten.
        /// </summary>
        private void ValoriserMvtSaisieMetierArticleAssocieHorsCyclageFonteSucre(Guid mvtStockId, MvtStockDetail mvtPdtFabrique, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            
            var mvt = _listeFonteSucre.Find(f => GuidHelper.IsEqual(f.MvtStockId, mvtStockId));
            if (mvt != null)
            {
                double prixDeRevientObtenu = 0;
                decimal qtSucre = 0;

                var produit = DonnerProduit(mvt.Produit.Id);
                var critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, mvt.DepotId, mvt.Produit.Id, produit.TypeProduitId, mvt.Produit.CondiId, mvt.Produit.MillesimeId, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(mvt.Produit.Id), DonnerVinAlcDepuisProduitId(mvt.Produit.Id));

                var pmpaHistoValorisationVrac = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));

                if (pmpaHistoValorisationVrac != null)
                {
                    mvt.PMPAProduitUtilise = pmpaHistoValorisationVrac.PmpaHorsInvValo;
                    prixDeRevientObtenu += Convert.ToDouble(mvt.VolumeVinUtilise) * pmpaHistoValorisationVrac.PmpaHorsInvValo;
                }

                foreach (var det in mvt.Details)
                {
                    produit = DonnerProduit(det.ProduitId);
                    // Detail lines need a DepotId, since .Value is read.
                    critere = PmpaRules.DeterminerCriterePMPA(mvt.SocieteId, det.DepotId.Value, det.ProduitId, produit.TypeProduitId, null, null, null, ParametreCst.EtatFiscalLogeCode.Aucun, ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(det.ProduitId), DonnerVinAlcDepuisProduitId(det.ProduitId));

                    var pmpaHistoValorisationFournitures = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(critere, p));
                    if (pmpaHistoValorisationFournitures != null)
                    {
                        det.PMPADetail = pmpaHistoValorisationFournitures.PmpaHorsInvValo;
                        prixDeRevientObtenu += Convert.ToDouble(det.Quantite) * det.PMPADetail.Value;
                        qtSucre += det.Quantite * mvt.VolumeFonteKgSucre;
                    }
                }

                if (mvt.VolumeVinUtilise != 0)
                {
                    mvt.PrixRevientLiqueurObtenu = prixDeRevientObtenu / Convert.ToDouble(mvt.VolumeVinUtilise + qtSucre);
                    mvtPdtFabrique.PrixUnitaire = Convert.ToDouble(mvt.PrixRevientLiqueurObtenu, CultureInfo.CurrentCulture);
                }
            }
        }
         
        /// <summary>
        /// Joins each filed movement with its header by movement id and flattens to one item per
        /// (movement, finished product group). In each group it looks for an entry line of the row
        /// being valued (EstPmpCandidat) and, when that line has a nonzero quantity, for the bulk
        /// exit line (EstMiseBtVracUtilise). It then dispatches to the nature-specific valuation. A
        /// failed lookup breaks the loop, with the error kept in br.
        /// </summary>
        private BusinessResult ValoriserMvtSaisieMetierArticleAssocieHorsCyclage(PMPAHistoValorisation unPMPAValoriser, List<PMPAHistoValorisation> listePMPAValoriser, ChargerConditionnementParIdDelegate chargerConditionnementParId)
        {
            var br = new BusinessResult();

            MvtStockDetail mvtDetail = null;
            MvtStockDetail mvtDetailVrac = null;

            foreach (var saisieMetierMvt in DicoSaisieMetierMvt.Join(ListeMvtParId, kvp => kvp.Key, kvp => kvp.Key, (a, b) => new { saisieMetierMvt = a, mvtStock = b.Value }).SelectMany(g => g.saisieMetierMvt.Value, (g, saisieMetier) => new { g.saisieMetierMvt, saisieMetier, g.mvtStock }))
            {
                // The FirstOrDefault used here yields a result carrying IsSuccess and, as Value,
                // the first line the predicate accepts, or null.
                var b1 = saisieMetierMvt.saisieMetier.Value.FirstOrDefault(mvtDetail0 => EstPmpCandidat(saisieMetierMvt.mvtStock, mvtDetail0, unPMPAValoriser));
                br.Merge(b1);
                if (!b1.IsSuccess)
                {
                    break;
                }
                mvtDetail = b1.Value;
                if (mvtDetail != null && mvtDetail.Quantite != 0)
                {
                    // Scanning the exit lines also writes their PrixUnitaire from the history
                    // rows, as a side effect of EstMiseBtVracUtilise.
                    var b2 = saisieMetierMvt.saisieMetier.Value.FirstOrDefault(mvtDetail0 => EstMiseBtVracUtilise(saisieMetierMvt.mvtStock, mvtDetail0, saisieMetierMvt.saisieMetierMvt.Key, listePMPAValoriser));
                    br.Merge(b2);
                    if (!b2.IsSuccess)
                    {
                        break;
                    }
                    mvtDetailVrac = b2.Value;
                    // The nature check repeats the filing rule of AjouterFab, so only the six
                    // associated-article natures reach the dispatcher.
                    if (EstSaisieMetierArticleAssocieAValoriser(saisieMetierMvt.mvtStock.MvtStockNatureId))
                    {
                        br.Merge(ValoriserMvtSaisieMetierArticleAssocieHorsCyclage(saisieMetierMvt.mvtStock.MvtStockNatureId, saisieMetierMvt.saisieMetierMvt.Key, mvtDetail, unPMPAValoriser, mvtDetailVrac, listePMPAValoriser, chargerConditionnementParId));
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Routes a movement to its valuation by nature, ignoring case. The nature-specific methods
        /// write their results in place and return nothing, so brRes carries only the
        /// unknown-nature error.
        /// </summary>
        private BusinessResult ValoriserMvtSaisieMetierArticleAssocieHorsCyclage(string mvtStockNatureId, Guid mvtStockId, MvtStockDetail mvtPdtFabrique, PMPAHistoValorisation pmpAValoriserPdtFabrique, MvtStockDetail mvtMiseBtVracUtilise, List<PMPAHistoValorisation> listePMPAValoriser, ChargerConditionnementParIdDelegate chargerConditionnementParId)
        {
            var brRes = new BusinessResult();
            
            if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Fabrication, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageFabrication(mvtStockId, mvtPdtFabrique, listePMPAValoriser);
            }
            else if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Habillage, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageHabillage(mvtStockId, mvtPdtFabrique, listePMPAValoriser);
            }
            else if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.MiseEnBouteille, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageMiseBt(mvtStockId, mvtPdtFabrique, pmpAValoriserPdtFabrique, mvtMiseBtVracUtilise, listePMPAValoriser);
            }
            else if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Mutage, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageMutage(mvtStockId, mvtPdtFabrique, listePMPAValoriser);
            }
            else if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageDegorgement(mvtStockId, mvtPdtFabrique, listePMPAValoriser, chargerConditionnementParId);
            }
            else if (String.Equals(mvtStockNatureId, StockCst.MvtStockNatureCode.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                ValoriserMvtSaisieMetierArticleAssocieHorsCyclageFonteSucre(mvtStockId, mvtPdtFabrique, listePMPAValoriser);
            }
            else
            {
                brRes.AddError(BusinessErrorKindsGestionCom.CalculPmpa.SaisieMetierManquante, BusinessErrorResGestionCom.CalculPmpa.SaisieMetierManquante);
            }

            return brRes;
        }

        /// <summary>
        /// A line is a candidate when it is an entry line, its criterion equals the row being
        /// valued, and, for disgorging, it has a ParentMvtStockDetailId. Disgorging entry lines
        /// without a parent are therefore never priced here. An unknown product makes the result
        /// fail.
        /// </summary>
        private BusinessResult<Boolean> EstPmpCandidat(MvtStock mvtStock, MvtStockDetail mvtDetail, PMPAHistoValorisation unPMPAValoriser)
        {
            var br = new BusinessResult<Boolean>();

            var brCriteresCalculPMPA = DonnerCriterePmpDepuisMvt(mvtDetail);
            br.Merge(brCriteresCalculPMPA);

            if (!br.IsSuccess)
            {
                return br;
            }

            br.Value = String.Equals(mvtDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase)
                       && (PmpaRules.EstCritereCalculPMPAIdentique(brCriteresCalculPMPA.Value, unPMPAValoriser))
                       && (!String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Degorgement, StringComparison.OrdinalIgnoreCase) || mvtDetail.ParentMvtStockDetailId.HasValue);

            return br;
        }

        /// <summary>
        /// Only exit lines do work here. Each one gets its PrixUnitaire from the matching row's
        /// Pmpa, the day price including any inventory value. For bottling, the result is true when
        /// the line's product is the bulk product ProduitUtiliseId of the bottling entry for that
        /// movement. Otherwise Value keeps the bool default of false.
        /// </summary>
        private BusinessResult<Boolean> EstMiseBtVracUtilise(MvtStock mvtStock, MvtStockDetail mvtDetail, Guid saisieMetierMvtId, List<PMPAHistoValorisation> listePMPAValoriser)
        {
            var br = new BusinessResult<Boolean>();

            if (String.Equals(mvtDetail.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                var brCriteresCalculPMPA = DonnerCriterePmpDepuisMvt(mvtDetail);
                br.Merge(brCriteresCalculPMPA);

                if (!br.IsSuccess)
                {
                    return br;
                }

                var pmpAHisto = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(brCriteresCalculPMPA.Value, p));

                if (pmpAHisto != null)
                {
                    mvtDetail.PrixUnitaire = pmpAHisto.Pmpa;
                }

                if (String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.MiseEnBouteille, StringComparison.OrdinalIgnoreCase))
                {
                    var miseBtAcalculer = _listeMisesBt.Find(f => GuidHelper.IsEqual(f.MvtStockId, saisieMetierMvtId));

                    // Reads ProduitUtiliseId from the found entry directly, so a bottling movement
                    // needs its MisesBt registered through AjouterSaisieAVecArticleAssocie.
                    br.Value = GuidHelper.IsEqual(mvtDetail.ProduitId, miseBtAcalculer.ProduitUtiliseId);
                }
            }
            return br;
        }

        /// <summary>
        /// Computes two prices. pmpHorsInventaire comes from the configured method. pmpJour equals
        /// it unless the criterion has a valued inventory row, in which case PmpaInventaire
        /// replaces it. The associated-article valuations read PmpaHorsInvValo, so the inventory
        /// override does not spread into manufactured prices.
        /// </summary>
        private void ValoriserUnPmpHistoValorisationCalculerPmpJour(PMPAHistoValorisation pMPAHisto, CriteresCalculPMPA criteresCalculPMPA, double totalQteEntree, double totalMtEntree, out double pmpJour, out double pmpHorsInventaire)
        {
            if (ParamStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.StockPondere)
            {           
                // StockPondere passes the opening stock and price plus the entries at their
                // average price. Example: entries of 30 units for 90 are passed at 3. Zero entry
                // quantity passes a price of 0 rather than dividing.
                pmpHorsInventaire = PmpaRules.CalculerPMPAMethodeStockPondere(pMPAHisto.StockDebutQt, pMPAHisto.PmpaDebut, totalQteEntree, totalQteEntree != 0 ? (totalMtEntree / totalQteEntree) : 0);
            }
            else
            {
                PMPAHistoValorisation pmpAHistoValorisationExoPrec;
                if (!ListePmpaHistoValorisationPourExoPrecedent.TryGetValue(criteresCalculPMPA, out pmpAHistoValorisationExoPrec))
                {
                    pmpAHistoValorisationExoPrec = null;
                }

                PMPAHistoValorisation pmpAHistoValorisationCumulEntree;
                if (!ListePmpaHistoCumulEntree.TryGetValue(criteresCalculPMPA, out pmpAHistoValorisationCumulEntree))
                {
                    pmpAHistoValorisationCumulEntree = null;
                }

                // AchatExercice passes the prior-year end quantity and Pmpa, or 0 and 0 without a
                // row. The amount bought so far is the cumulative quantity plus the current
                // entries, with amount StockDebutQt times PmpaDebut plus the current amount.
                // Example: cumulative 50 at 2 is 100, and with current 30 for 90 this gives
                // quantity 80 and amount 190.
                pmpHorsInventaire = PmpaRules.CalculerPMPAMethodeAchatExercice(pmpAHistoValorisationExoPrec != null ? pmpAHistoValorisationExoPrec.StockFinQt : 0,
                    pmpAHistoValorisationExoPrec != null ? pmpAHistoValorisationExoPrec.Pmpa : 0,
                    (pmpAHistoValorisationCumulEntree != null ? pmpAHistoValorisationCumulEntree.StockDebutQt : 0) + totalQteEntree,
                    (pmpAHistoValorisationCumulEntree != null ? (pmpAHistoValorisationCumulEntree.StockDebutQt*pmpAHistoValorisationCumulEntree.PmpaDebut) : 0) + totalMtEntree);
            }

            InventaireDetail invValorise;
            if (ListePmpInventaireValorise.TryGetValue(criteresCalculPMPA, out invValorise))
            {
                pmpJour = invValorise.PmpaInventaire.Value;
            }
            else
            {
                pmpJour = pmpHorsInventaire;
            }
        }
        
        /// <summary>
        /// Values one history row from its criterion's lines. Purchases (quantity and amount) feed
        /// the price. Manufactured and inventory entries add quantity only, and exits reduce the
        /// end stock. End stock is opening plus all entries minus exits. Example: opening 100,
        /// purchases 40, manufactured 10 and exits 30 give 120. A row whose criterion has no lines
        /// still gets its price and end stock recomputed from zero totals.
        /// </summary>
        private BusinessResult ValoriserUnPmpHistoValorisation(PMPAHistoValorisation pMPAHisto,
            List<CriteresCalculPMPA> listeCritereCyclage, List<PMPAHistoValorisation> listePMPAValoriser, bool estPhaseCalculPmpHorsFab, ChargerConditionnementParIdDelegate chargerConditionnementParId)
        {
            var br = new BusinessResult();
            
            double totalQteEntreeFab = 0;
            double totalQteEntreeNonFab = 0;
            double totalMtEntree = 0;
            double totalQteSortie = 0;

            var produit = DonnerProduit(pMPAHisto.ProduitId);
            var critere = PmpaRules.DeterminerCriterePMPA(pMPAHisto.SocieteId, pMPAHisto.DepotId, pMPAHisto.ProduitId, produit.TypeProduitId, pMPAHisto.CondiProduitId, pMPAHisto.MillesimeId, pMPAHisto.CuveeId, pMPAHisto.EtatFiscalLogeId, this.ParamStock.StockPhyBtParFisca, DonnerFamArtDepuisProduitId(pMPAHisto.ProduitId), DonnerVinAlcDepuisProduitId(pMPAHisto.ProduitId));

            if (produit == null)
            {
                br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "Erreur technique - Type produit non fourni pour ProduitId " + pMPAHisto.ProduitId);
                return br;
            }

            List<MvtStockDetail> listeMvt;
            if (!ListeMvtDetail.TryGetValue(critere, out listeMvt))
            {
                listeMvt = new List<MvtStockDetail>() ;
            }

            var listeMvtDetailTraiter = new List<MvtStockDetail>();
            foreach (var mvt in listeMvt)
            {
                Guid mvtId;
                // AjouterMvt registers every line in both maps, so these lookups find the header
                // whose nature is read below.
                ListeMvtDetailParId.TryGetValue(mvt.Id, out mvtId);

                MvtStock mvtStock;
                ListeMvtParId.TryGetValue(mvtId, out mvtStock);

                if (String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                {
                    // The Count check also keeps listeCritereCyclage, which is null when no
                    // associated-article lines were filed, from being read.
                    if (DicoSaisieMetierMvt.Count > 0 && EstSaisieMetierArticleAssocieAValoriser(mvtStock.MvtStockNatureId))
                    {
                        // List.Contains uses the default equality of CriteresCalculPMPA, not this
                        // class's comparer. Cyclic entries count as quantity only, because their
                        // price comes from the cyclic handling.
                        if (listeCritereCyclage.Contains(critere))
                        {
                            totalQteEntreeFab += mvt.Quantite;
                        }
                        else
                        {
                            // In the first phase, a row with a non-cyclic manufactured entry is
                            // left untouched and success is returned; Valoriser values it in the
                            // second phase, once its inputs have prices.
                            if (estPhaseCalculPmpHorsFab)
                            {
                                return br;
                            }
                            else
                            {
                                // Deferred so that the nature-specific valuation runs once per row
                                // instead of once per line; the line's PrixUnitaire is read only
                                // after it.
                                listeMvtDetailTraiter.Add(mvt);
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // Inventory entries adjust stock quantity but not the purchase average.
                        if (!String.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                        {
                            totalQteEntreeNonFab += mvt.Quantite;
                            totalMtEntree += mvt.Quantite * mvt.PrixUnitaire;
                        }
                        else
                        {
                            totalQteEntreeFab += mvt.Quantite;
                        }
                    }
                }
                else
                {
                    totalQteSortie += mvt.Quantite;
                }
            }
            
            if (listeMvtDetailTraiter.Count > 0)
            {
                // This writes PrixUnitaire on the deferred entry lines, which are then counted as
                // purchases at that price.
                br.Merge(ValoriserMvtSaisieMetierArticleAssocieHorsCyclage(pMPAHisto, listePMPAValoriser, chargerConditionnementParId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                foreach (var mvt in listeMvtDetailTraiter)
                {
                    totalQteEntreeNonFab += mvt.Quantite;
                    totalMtEntree += mvt.Quantite * mvt.PrixUnitaire;
                }
            }
            
            double pmpa;
            double pmpaHorsInventaire;
            ValoriserUnPmpHistoValorisationCalculerPmpJour(pMPAHisto, critere, totalQteEntreeNonFab, totalMtEntree, out pmpa, out pmpaHorsInventaire);
            pMPAHisto.Pmpa = pmpa;
            pMPAHisto.PmpaHorsInvValo = pmpaHorsInventaire;
            pMPAHisto.StockFinQt = pMPAHisto.StockDebutQt + totalQteEntreeNonFab + totalQteEntreeFab - totalQteSortie;
            return br;
        }

        /// <summary>
        /// When associated-article lines exist, it regroups them by entry criterion and hands them,
        /// with the reference caches, to ValorisationPmpaArticleAssocieManager. That manager
        /// returns the manufactured criteria to value last and the cyclic criteria. Phase one
        /// values every row marked for recalculation except those manufactured criteria. Phase two
        /// values the manufactured criteria in the manager's order, so their supplies and bulk
        /// already carry phase-one prices. The first failure ends the run.
        /// </summary>
        public BusinessResult Valoriser(List<PMPAHistoValorisation> listePMPAValoriser, ChargerConditionnementParIdDelegate chargerConditionnementParId)
        {
            var br = new BusinessResult();            

            ValorisationPmpaArticleAssocieManager pmpaArticleAssocieManager = null;
            List<CriteresCalculPMPA> listeCritereCyclage = null;
            List<CriteresCalculPMPA> listeCriteresFabPourVrac = null;

            if (DicoSaisieMetierMvt.Count > 0)
            {
                var brDicoFab = TransformerDicoFab();
                br.Merge(brDicoFab); 
                if (!br.IsSuccess)
                {
                    return br;
                }

                pmpaArticleAssocieManager = new ValorisationPmpaArticleAssocieManager(brDicoFab.Value, ParamStock, _listeProduit, _listeFamArt, _listeVinAlc);

                var brCriteresCyclage = pmpaArticleAssocieManager.TaiterSaisieMetierAvecArticleAssocie();
                br.Merge(brCriteresCyclage);

                if (!br.IsSuccess)
                {
                    return br;
                }

                listeCriteresFabPourVrac = brCriteresCyclage.Value;

                listeCritereCyclage = pmpaArticleAssocieManager.DonnerListeCritereCyclage();
            }

            // Rows still in Aucun are not recomputed in phase one;
            // MarquerFabOuInvPmpaHistoValorisationManquantARecalculer can move rows out of that
            // state beforehand.
            var listeCriteresAValoriser = listePMPAValoriser.FindAll(p => p.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.Aucun);

            // 1) Traitement des pmp non fabrique
            foreach (var pmpa in listeCriteresAValoriser)
            {
                if (listeCriteresFabPourVrac == null || !listeCriteresFabPourVrac.Exists(c => PmpaRules.EstCritereCalculPMPAIdentique(c, pmpa)))
                {
                    br.Merge(ValoriserUnPmpHistoValorisation(pmpa, listeCritereCyclage, listePMPAValoriser, true, chargerConditionnementParId));

                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

            }

            // 2) Traitement des pmp du cyclage pour vrac             
            // C'est fonction du résultat des fabriqué non valorisé
            if (listeCriteresFabPourVrac != null)
            {
                foreach (var fab in listeCriteresFabPourVrac)
                {
                    // Phase two takes the matching row whatever its recalculation state, and a
                    // manufactured criterion without a row is an error.
                    var pmpAHistoValorisationFab = listePMPAValoriser.Find(p => PmpaRules.EstCritereCalculPMPAIdentique(fab, p));

                    if (pmpAHistoValorisationFab != null)
                    {
                        br.Merge(ValoriserUnPmpHistoValorisation(pmpAHistoValorisationFab, listeCritereCyclage, listePMPAValoriser, false, chargerConditionnementParId));

                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                    else
                    {
                        br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "Erreur technique - Fabrication PmpaHistoValorisation non fourni pour ProduitId " + fab.ProduitId);
                        return br;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Delegates to PmpaRules, so dictionary keys match on the same rule that the list searches
        /// in this class use.
        /// </summary>
        public bool Equals(CriteresCalculPMPA x, CriteresCalculPMPA y)
        {
            return PmpaRules.EstCritereCalculPMPAIdentique(x, y);
        }

        /// <summary>
        /// Hashes only ProduitId, so criteria of one product in different depots, packagings or
        /// vintages share a bucket and are separated by Equals. This stays consistent with Equals
        /// as long as criteria judged identical have the same ProduitId.
        /// </summary>
        public int GetHashCode(CriteresCalculPMPA obj)
        {
            return obj.ProduitId.GetHashCode();
        }
    }
}
