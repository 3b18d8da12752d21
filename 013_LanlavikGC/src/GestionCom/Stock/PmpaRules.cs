using System;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Linq;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using LanlavikGC.GestionCom.Note.Traitements;
using Lanlavik.GC.GestionCom.General;
using Lanlavik.GC.GestionCom.Achat;
using Lanlavik.GC.GestionCom.Activite;
using Lanlavik.GC.GestionCom.Petrole;
using Lanlavik.GC.GestionCom.Vente;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Te;
using Lanlavik.GC.GestionCom.Cour;
using Lanlavik.GC.GestionCom.Phyto;
using Lanlavik.GC.GestionCom.Transport;
using Lanlavik.GC.ComptaMat.Mouvement;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.DepStock;
using Lanlavik.GC.GestionCom.Activite.Parametre;
using Lanlavik.GC.GestionCom.Tiers.BRGFDR;
using Lanlavik.GC.GestionCom.Vali;
using Lanlavik.GC.GestionCom.Transport.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Contractualisation;
using Lanlavik.GC.GestionCom.Stock.CR;
using Lanlavik.Gescom.DataBase.Oracle;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Reprise;
using Lanlavik.GC.Common.Http;
using CO.ExternalEntities;
using Lanlavik.GC.Common.Clavis;
using Lanlavik.GC.ComptaMat.ClotureExercice.Parametre;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.GestionCom.ST;
using Lanlavik.GC.GestionCom.CI;
using Lanlavik.GC.GestionCom.Geo;
using Lanlavik.GC.GestionCom.Note;
using Lanlavik.GC.GestionCom.Parametre;
using IP.Data;
using Lanlavik.GC.GestionCom.Charge;
using Lanlavik.GC.GestionCom.Composant;
using Lanlavik.GC.GestionCom.Dematerialisation;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Pairs a manufactured product's valuation criteria with the entry move that produced it;
    /// equality of PMPFab keys is given by the manager below and uses the criteria only.
    /// </summary>
    public class PMPFab
    {
        public CriteresCalculPMPA Produit
        {
            get; set;
        }

        public MvtStockDetail MvtFabrication
        {
            get; set;
        }
    }
	/// <summary>
	/// Gestion du cyclage des fabrications ayant des composants saisis en tant qu'article associé
	/// </summary>
    public class ValorisationPmpaArticleAssocieManager : System.Collections.Generic.IEqualityComparer<PMPFab>
    {
        /// <summary>
        /// Keyed with this class as comparer, so two PMPFab with identical criteria share one entry
        /// whatever their moves.
        /// </summary>
        private Dictionary<PMPFab, List<CriteresCalculPMPA>> _dicoPFComposant;

        private Dictionary<Guid, Produit> ListeProduit
        {
            get;
            set;
        }

        private Dictionary<Guid, FamArt> ListeFamArt
        {
            get;
            set;
        }

        private Dictionary<Guid, VinAlc> ListeVinAlc
        {
            get;
            set;
        }

        private Dictionary<CriteresCalculPMPA, List<MvtStockDetail>> ListeFabrications
        {
            get;
            set;
        }

        private ParamStock _paramStock;

        private ParamStock ParamStock
        {
            get
            {
                return _paramStock;
            }
        }

        public ValorisationPmpaArticleAssocieManager(Dictionary<CriteresCalculPMPA, List<MvtStockDetail>> listeFabrications, ParamStock paramStock, Dictionary<Guid, Produit> listeProduit, Dictionary<Guid, FamArt> listeFamArt, Dictionary<Guid, VinAlc> listeVinAlc)
        {
            ListeFabrications = listeFabrications;
            _paramStock = paramStock;
            // Passing this makes the dictionary use Equals/GetHashCode below instead of reference
            // equality.
            _dicoPFComposant = new Dictionary<PMPFab, List<CriteresCalculPMPA>>(this);
            // Missing lookup tables are replaced by empty ones so later TryGetValue calls never
            // meet null.
            if (listeProduit != null)
            {
                ListeProduit = listeProduit;
            }
            else
            {
                ListeProduit = new Dictionary<Guid, Produit>();
            }
            if (listeFamArt != null)
            {
                ListeFamArt = listeFamArt;
            }
            else
            {
                ListeFamArt = new Dictionary<Guid, FamArt>();
            }
            if (listeVinAlc != null)
            {
                ListeVinAlc = listeVinAlc;
            }
            else
            {
                ListeVinAlc = new Dictionary<Guid, VinAlc>();
            }
        }

        /// <summary>
        /// Renvoi les critères de PMPA depuis un mouvement de stock
        /// </summary>
        private BusinessResult<CriteresCalculPMPA> DonnerCriterePmpDepuisMvt(MvtStockDetail mvtStockDetail, FamArt famArt, VinAlc vinAlc)
        {
            BusinessResult<CriteresCalculPMPA> resultat = new BusinessResult<CriteresCalculPMPA>();
            // The product must be in ListeProduit; otherwise an error is returned rather than a
            // criteria value.
            Produit produitMvt = DonnerProduitParId(mvtStockDetail.ProduitId);
            if (produitMvt != null)
            {
                resultat.Value = PmpaRules.DeterminerCriterePMPA(mvtStockDetail.SocieteId, mvtStockDetail.DepotId, mvtStockDetail.ProduitId, produitMvt.TypeProduitId, mvtStockDetail.CondiId, mvtStockDetail.MillesimeId, mvtStockDetail.CuveeId, mvtStockDetail.EtatFiscalLogeId, ParamStock.StockPhyBtParFisca, famArt, vinAlc);
            }
            else
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "Erreur technique - Type produit non fourni pour ProduitId " + mvtStockDetail.ProduitId.ToString());
            }
            return resultat;
        }

        private Produit DonnerProduitParId(Guid produitId)
        {
            Produit produit;
            if (ListeProduit.TryGetValue(produitId, out produit))
            {
                return produit;
            }
            return null;
        }

        private FamArt DonnerFamArtDepuisProduitId(Guid produitId)
        {
            Produit produit = DonnerProduitParId(produitId);
            if (produit != null)
            {
                FamArt famArt;
                // A product with no family has no FamArt.
                if (produit.FamPdtId.HasValue && ListeFamArt.TryGetValue(produit.FamPdtId.Value, out famArt) == true)
                {
                    return famArt;
                }
            }
            return null;
        }

        private VinAlc DonnerVinAlcDepuisProduitId(Guid produitId)
        {
            FamArt famArt = DonnerFamArtDepuisProduitId(produitId);
            VinAlc vinAlc;
            if (famArt != null && GuidHelper.IsNullOrEmpty(famArt.VinAlcId) == false && ListeVinAlc.TryGetValue(famArt.VinAlcId, out vinAlc) == true)
            {
                return vinAlc;
            }
            return null;
        }

        /// <summary>
        /// Construit un dictionnaire des couples Critère du composé => Liste de critères des composants
        /// </summary>
        private BusinessResult ConstruireDicoPFComposant()
        {
            BusinessResult resultat = new BusinessResult();
            BusinessResult<CriteresCalculPMPA> resultPmp;
            List<CriteresCalculPMPA> _lComposant;
            PMPFab fabEnCours = null;
            // Builds, for each manufacturing, the link between the product it makes and the
            // criteria of the components it consumes.
            foreach (KeyValuePair<CriteresCalculPMPA, List<MvtStockDetail>> fab in ListeFabrications)
            {
                //On cherche l'entrée de fabrication
                foreach (MvtStockDetail composant in fab.Value)
                {
                    //Mouvement d'entrée de fabrication seule. En l'absence de mvt racine on prend le premier mvt d'entrée cencontré
                    if (composant.MvtStockSensId == StockCst.MvtStockSensCode.Entree)
                    {
                        //Recherche des critères PMPA à partir du mvt et création du PMPFab
                        resultPmp = DonnerCriterePmpDepuisMvt(composant, DonnerFamArtDepuisProduitId(composant.ProduitId), DonnerVinAlcDepuisProduitId(composant.ProduitId));
                        resultat.Merge(resultPmp);
                        if (!resultat.IsSuccess)
                        {
                            return resultat;
                        }
                        fabEnCours = new PMPFab();
                        fabEnCours.Produit = resultPmp.Value;
                        fabEnCours.MvtFabrication = composant;
                        //Ajout de la fabrication au dictionnaire (si non présente) 
                        if (_dicoPFComposant.TryGetValue(fabEnCours, out _lComposant) == false)
                        {
                            _dicoPFComposant.Add(fabEnCours, new List<CriteresCalculPMPA>());
                            break;
                        }
                    }
                }
                //Puis on ajoute les mvts de composant dont la fabrication que l'on traite est parent
                foreach (MvtStockDetail composant in fab.Value)
                {
                    if (composant.MvtStockSensId == StockCst.MvtStockSensCode.Sortie)
                    {
                        resultPmp = DonnerCriterePmpDepuisMvt(composant, DonnerFamArtDepuisProduitId(composant.ProduitId), DonnerVinAlcDepuisProduitId(composant.ProduitId));
                        resultat.Merge(resultPmp);
                        if (!resultat.IsSuccess)
                        {
                            return resultat;
                        }
                        // If no entry move was found, fabEnCours is null or belongs to the
                        // previous manufacturing, and components are attached there or the lookup
                        // throws.
                        if (_dicoPFComposant.TryGetValue(fabEnCours, out _lComposant) == true)
                        {
                            _lComposant.Add(resultPmp.Value);
                        }
                    }
                }
            }
            return resultat;
        }
        /// <summary>
        /// Effectue l'analyse du dictionnaire des fabrications pour savoir lesquelles sont a analyser
        /// </summary>
        /// <param name="fabAIgnorer">Fabrications dont les évaluations ont déjà été faites ou repoussé</param>
        /// <returns>Cyclage sous forme de dictionnaire Produit_Evaluable => liste des Fournitures_Utilisées</returns>
        private BusinessResult<Dictionary<PMPFab, List<PMPFab>>> DonnerFabricationAAnalyser(List<CriteresCalculPMPA> fabAIgnorer)
        {
            BusinessResult<Dictionary<PMPFab, List<PMPFab>>> resultat = new BusinessResult<Dictionary<PMPFab, List<PMPFab>>>();
            resultat.Value = new Dictionary<PMPFab, List<PMPFab>>(this);
            BusinessResult<CriteresCalculPMPA> resultPmp;
            bool fabEnCoursAIgnorer;
            PMPFab fabEnCours, fourniture;
            List<PMPFab> lFournitures;
            List<MvtStockDetail> lFournituresALier;
            foreach (KeyValuePair<CriteresCalculPMPA, List<MvtStockDetail>> fab in ListeFabrications)
            {
                // Despite its name, true means the manufacturing is analysed; it turns false when
                // one of its products is already in the list to ignore.
                fabEnCoursAIgnorer = true;
                List<MvtStockDetail> lComposantsParent;
                Dictionary<Guid, List<MvtStockDetail>> lFournisseurParMvtParent = new Dictionary<Guid, List<MvtStockDetail>>();
                Dictionary<Guid, MvtStockDetail> dicoMvtEntree = new Dictionary<Guid, MvtStockDetail>();
                //On regroupe les composants par Guid de parent ((mvtParent, List<composant>))
                foreach (MvtStockDetail mvtStockDetail in fab.Value)
                {
                    //on prépare un dico contenant les mvt dont doit partir la recherche
                    if (mvtStockDetail.MvtStockSensId.Equals(StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                    {
                        dicoMvtEntree.Add(mvtStockDetail.Id, mvtStockDetail);
                        resultPmp = DonnerCriterePmpDepuisMvt(mvtStockDetail, DonnerFamArtDepuisProduitId(mvtStockDetail.ProduitId), DonnerVinAlcDepuisProduitId(mvtStockDetail.ProduitId));
                        resultat.Merge(resultPmp);
                        if (!resultPmp.IsSuccess)
                        {
                            return resultat;
                        }
                        if (fabAIgnorer.Contains(resultPmp.Value))
                        {
                            fabEnCoursAIgnorer = false;
                            break;
                        }
                    }
                    else
                    {
                        // Outgoing moves are grouped by parent move; a missing parent goes under
                        // the empty Guid.
                        if (!lFournisseurParMvtParent.TryGetValue(mvtStockDetail.ParentMvtStockDetailId.GetValueOrDefault(), out lComposantsParent))
                        {
                            lComposantsParent = new List<MvtStockDetail>();
                            lFournisseurParMvtParent.Add(mvtStockDetail.ParentMvtStockDetailId.GetValueOrDefault(), lComposantsParent);
                        }
                        lComposantsParent.Add(mvtStockDetail);
                    }
                }
                //Si on est pas sur un cyclage a ignorer
                if (fabEnCoursAIgnorer)
                {
                    //On recherche le produit evaluable dont les fournitures sont a analyser
                    foreach (MvtStockDetail mvtStockDetail in dicoMvtEntree.Values)
                    {
                        resultPmp = DonnerCriterePmpDepuisMvt(mvtStockDetail, DonnerFamArtDepuisProduitId(mvtStockDetail.ProduitId), DonnerVinAlcDepuisProduitId(mvtStockDetail.ProduitId));
                        resultat.Merge(resultPmp);
                        if (!resultPmp.IsSuccess)
                        {
                            return resultat;
                        }
                        fabEnCours = new PMPFab();
                        fabEnCours.Produit = resultPmp.Value;
                        fabEnCours.MvtFabrication = mvtStockDetail;
                        if (!resultat.Value.TryGetValue(fabEnCours, out lFournitures))
                        {
                            //On à pas encore fais le cyclage du produit evaluable
                            lFournitures = new List<PMPFab>();
                            resultat.Value.Add(fabEnCours, lFournitures);
                        }
                        // With a single parent group, every component belongs to the only
                        // product made, so all are linked whatever the parent id.
                        if (lFournisseurParMvtParent.Count == 1)
                        {
                            lFournituresALier = new List<MvtStockDetail>();
                            foreach (List<MvtStockDetail> mvtStockDetaisl in lFournisseurParMvtParent.Values)
                            {
                                lFournituresALier.AddRange(mvtStockDetaisl);
                            }
                        }
                        else
                        {
                            // With several products made, each entry only takes the components
                            // whose parent is that entry move.
                            if (!lFournisseurParMvtParent.TryGetValue(mvtStockDetail.Id, out lFournituresALier))
                            {
                                lFournituresALier = new List<MvtStockDetail>();
                            }
                        }
                        foreach (MvtStockDetail mvtfourn in lFournituresALier)
                        {
                            resultPmp = DonnerCriterePmpDepuisMvt(mvtfourn, DonnerFamArtDepuisProduitId(mvtfourn.ProduitId), DonnerVinAlcDepuisProduitId(mvtfourn.ProduitId));
                            resultat.Merge(resultPmp);
                            if (!resultat.IsSuccess)
                            {
                                return resultat;
                            }
                            fourniture = new PMPFab();
                            fourniture.Produit = resultPmp.Value;
                            lFournitures.Add(fourniture);
                        }
                    }
                }
            }
            return resultat;
        }
        /// <summary>
        /// Appelle la procedure de repartition des fabrications à chercher sur la liste des critères à ignorer
        /// tant que nécessaire
        /// </summary>    
        private BusinessResult DeterminerCyclage()
        {
            BusinessResult resultat = new BusinessResult();
            int cptReliquat = 0;
            List<CyclageFab> lProduitsDejaTraites = new List<CyclageFab>();
            BusinessResult<Dictionary<PMPFab, List<PMPFab>>> cyclage;
            bool fini = false;
            // Each pass adds at most one criteria to ignore and restarts; the cap of 20 passes
            // stops the loop even if cycles remain.
            while (!fini && cptReliquat < 20)
            {
                fini = true;
                cptReliquat++;
                cyclage = DonnerFabricationAAnalyser(_fabAIgnorer);
                resultat.Merge(cyclage);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                //S'il reste des reliquat a analyser
                if (cyclage.Value.Count > 0)
                {
                    //Cherche un moins profond
                    bool fait = false;
                    CriteresCalculPMPA eval;
                    foreach (KeyValuePair<PMPFab, List<PMPFab>> cycl in cyclage.Value)
                    {
                        foreach (PMPFab fourn in cycl.Value)
                        {
                            // The path is reset for each supplied component, so depth is measured
                            // from the current composed product only.
                            lProduitsDejaTraites.Clear();
                            //On marque le produit composé comme déjà traité
                            lProduitsDejaTraites.Add(new CyclageFab() { Produit = cycl.Key.Produit, Profondeur = 1 });
                            //Ajoute les composants et renvoie null si on y arrive pas sinon renvoi le composant non traité

                            eval = AjouterComposant(lProduitsDejaTraites, fourn.Produit, fourn, 1, cyclage.Value);

                            if (eval != null)
                            {
                                fait = true;

                                //dans les autres cas il va falloir traiter encore les reliquats
                                _fabAIgnorer.Add(eval);
                                //On a déjà cherché la profondeur dans le produit
                                break;
                            }
                        }
                        //On essaye de nouveau de cycler sur critère a ignorer mis a jour
                        if (fait)
                        {
                            fini = false;
                            break;
                        }
                    }
                }
            }
            return resultat;
        }
        /// <summary>
        /// Procedure qui cycle les fournitures jusqu'a ce qu'il y ai solution
        /// </summary>
        private CriteresCalculPMPA AjouterComposant(List<CyclageFab> cyclageFab, CriteresCalculPMPA composant, PMPFab fabParent, int profondeur, Dictionary<PMPFab, List<PMPFab>> fabrications)
        {
            // A component already seen higher on the path closes a circle; it is found by criteria
            // and by a smaller depth.
            CyclageFab existant = cyclageFab.Find(x => PmpaRules.EstCritereCalculPMPAIdentique(x.Produit, composant) && x.Profondeur < profondeur);
            List<PMPFab> fournitures;
            if (existant != null)
            {
                PMPFab fournisseur = new PMPFab();
                fournisseur.Produit = existant.Produit;
                if (fabrications.ContainsKey(fournisseur))
                {
                    foreach (PMPFab fab in fabrications.Keys)
                    {
                        if (PmpaRules.EstCritereCalculPMPAIdentique(fab.Produit, fournisseur.Produit))
                        {
                            //On ne peut pas calculer de la circularité
                            if (fabParent.MvtFabrication.Quantite <= fab.MvtFabrication.Quantite)
                            {
                                //si la fab parent n'a pas plus de volume que le fournisseur on renvoi le critère parent
                                return fabParent.Produit;
                            }
                            else
                            {
                                //sinon on renvoi le fournisseur
                                return fournisseur.Produit;
                            }
                        }
                    }
                }
                //On indique que le fournisseur est déjà présent dans un produit parent (on ignore le fournisseur on arrive sur la dernière fabrication aucun moyen d'evaluer le fournisseur)
                return composant;
            }
            PMPFab compo = new PMPFab();
            compo.Produit = composant;
            // Only components that are themselves manufactured are followed; others end the branch
            // with null.
            if (fabrications.TryGetValue(compo, out fournitures))
            {
                foreach (PMPFab fab in fabrications.Keys)
                {
                    //On evite de stocker plusieurs fois la même fabrication, on utilise l'instance déjà connue
                    if (PmpaRules.EstCritereCalculPMPAIdentique(fab.Produit, compo.Produit))
                    {
                        compo = fab;
                        break;
                    }
                }
                profondeur += 1;
                cyclageFab.Add(new CyclageFab() { Produit = composant, Profondeur = profondeur });
                CriteresCalculPMPA test;
                foreach (PMPFab fourniture in fournitures)
                {
                    test = AjouterComposant(cyclageFab, fourniture.Produit, compo, profondeur, fabrications);
                    if (test != null)
                    {
                        return test;
                    }
                }
            }
            // Null means no circle was reached from this component.
            return null;
        }

        private class CyclageFab
        {
            public int Profondeur
            {
                get; set;
            }
            public CriteresCalculPMPA Produit
            {
                get; set;
            }
        }

        /// <summary>
        /// Returns the manufactured criteria in an order where each one comes after the
        /// manufactured components it uses; the criteria excluded by cycling are read through
        /// DonnerListeCritereCyclage.
        /// </summary>
        public BusinessResult<List<CriteresCalculPMPA>> TaiterSaisieMetierAvecArticleAssocie()
        {
            BusinessResult<List<CriteresCalculPMPA>> resultat = new BusinessResult<List<CriteresCalculPMPA>>();
            resultat.Value = new List<CriteresCalculPMPA>();
            resultat.Merge(ConstruireDicoPFComposant());
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            resultat.Merge(DeterminerCyclage());
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            BusinessResult<Dictionary<PMPFab, List<PMPFab>>> fini = DonnerFabricationAAnalyser(_fabAIgnorer);
            resultat.Merge(fini);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            bool fin;
            int compteurFails = 0;
            //Tant qu'il reste des fabrications a analyser et que ca se passe pas trop mal
            while (fini.Value.Count > 0 && resultat.IsSuccess)
            {
                foreach (KeyValuePair<PMPFab, List<PMPFab>> fab in fini.Value)
                {
                    fin = true;

                    // A manufacturing whose criteria is excluded is never added; if only such ones
                    // remain, the loop ends with the error below.
                    if (!_fabAIgnorer.Exists(f => PmpaRules.EstCritereCalculPMPAIdentique(fab.Key.Produit, f)))
                    {
                        foreach (PMPFab composant in fab.Value)
                        {
                            // ContainsKey uses the criteria comparer, so a component counts as
                            // pending only while its own manufacturing is still in the list.
                            if (fini.Value.ContainsKey(composant))
                            {
                                if (!_fabAIgnorer.Exists(f => PmpaRules.EstCritereCalculPMPAIdentique(composant.Produit, f)))
                                {
                                    if (!resultat.Value.Exists(f => PmpaRules.EstCritereCalculPMPAIdentique(composant.Produit, f)))
                                    {
                                        fin = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (fin)
                        {
                            //On prend la premiere évaluation dont on peut calculer
                            resultat.Value.Add(fab.Key.Produit);
                            fini.Value.Remove(fab.Key);
                            compteurFails = 0;
                            // The dictionary is changed, so the enumeration must stop; the next
                            // pass starts again from the first entry.
                            break;
                        }
                    }
                }
                compteurFails++;
                //Juste au cas ou il y ai encore un reliquat
                if (compteurFails > 10)
                {
                    resultat.AddError(BusinessErrorKindsGestionCom.ErreursMvtDiversAncetreDetail.SauvergardeMVtDiversAncetreDetailEchec, "GestionCom.Stock.Erreur.CalculPmpa.MsgCyclageValorisationPmp");
                    break;
                }
            }
            return resultat;
        }

        public List<CriteresCalculPMPA> DonnerListeCritereCyclage()
        {
            return _fabAIgnorer;
        }

        /// <summary>
        /// Filled by DeterminerCyclage and read by the ordering; the same instance is returned to
        /// callers, so their changes are seen here.
        /// </summary>
        private List<CriteresCalculPMPA> _fabAIgnorer = new List<CriteresCalculPMPA>();

        #region Implémentation Iequality
        public bool Equals(PMPFab x, PMPFab y)
        {
            return PmpaRules.EstCritereCalculPMPAIdentique(x.Produit, y.Produit);
        }

        public int GetHashCode(PMPFab obj)
        {
            // Hash on the product only, coarser than Equals; criteria differing by depot or
            // vintage land in the same bucket but remain distinct keys.
            return obj.Produit.ProduitId.GetHashCode();
        }
        #endregion
    }
    /// <summary>
    /// Pure static formulas and comparisons used by the weighted average purchase price (PMPA)
    /// valuation; no state is kept between calls.
    /// </summary>
    public static class PmpaRules
    {
        /// <summary>
        /// Calcule le montant du PMPA pour la méthode de valorisation 'Standard Pondéré'
        /// (le set de formule (qt_entrée * pu_entrée + qt_stock * pmpa_stock) / (qt_entrée + qt_stock) s'applique).
        /// Si le PMPA est négatif, on le considère hors de contexte, et le PMPA du stock est conservé inchangé, vu
        /// que le calcul attendu ne peut aboutir à un PMPA correct. Ce cas particulier ne peut être envisagé que
        /// suite à une précision des utilisateurs (fin 2017, attente d'une proc stockée transversale des calculs PMPA).
        /// </summary>
        public static double CalculerPMPAMethodeStockPondere(double qtStock, double pmpaStock, double qtEntree, double puEntree)
        {
            double pmpa = 0;
            // With no stock left (or negative stock) and a positive total after the entry, the
            // entry price replaces the stock average. Example: qtStock -5, qtEntree 10, puEntree 3
            // gives 3, so the negative stock never weighs on the result.
            if (qtStock <= 0 && qtStock + qtEntree > 0)
            {
                pmpa = puEntree;
            }
            else
            {
                if ((qtStock + qtEntree) > 0)
                {
                    // Example: 100 in stock at 2.00 plus an entry of 50 at 2.60 gives (200 + 130)
                    // / 150 = 2.20.
                    pmpa = (qtStock * pmpaStock + qtEntree * puEntree) / (qtStock + qtEntree);
                }
                else
                {
                    // When the total quantity stays at or below zero, the previous average is kept
                    // if positive, otherwise the result stays 0 whatever the entry price.
                    if (pmpaStock > 0)
                    {
                        pmpa = pmpaStock;
                    }
                    else
                    {
                        if (puEntree > 0)
                        {
                            pmpa = 0;
                        }
                    }
                }
            }
            // A negative result can only come from negative prices here; the stock average is then
            // returned unchanged, as the summary explains.
            if (pmpa < 0)
            {
                pmpa = pmpaStock;
            }
            // NaN is never equal to itself, so Equals is used rather than ==; a NaN from undefined
            // arithmetic becomes 0.
            if (pmpa.Equals(double.NaN))
            {
                pmpa = 0;
            }
            return pmpa;
        }

        /// <summary>
        /// Calcule le montant du PMPA pour la méthode de valorisation 'Achat Exercice'
        /// Si le PMPA est négatif, on le considère hors de contexte, et le PMPA du stock est conservé inchangé, vu
        /// que le calcul attendu ne peut aboutir à un PMPA correct. Ce cas particulier ne peut être envisagé que
        /// suite à une précision des utilisateurs (fin 2017, attente d'une proc stockée transversale des calculs PMPA).
        /// </summary>
        public static double CalculerPMPAMethodeAchatExercice(double qtStockDebExo, double pmpaStockDebExo, double sommeQtEntreeSurExercice, double sommeQtEntreeXPuEntreeSurExercice)
        {
            double pmpa = 0;
            if (qtStockDebExo <= 0 && (qtStockDebExo + sommeQtEntreeSurExercice) > 0)
            {
                // With no opening stock the average is that of the year's entries alone. Example:
                // entries of 40 costing 120 in total give 3.00.
                pmpa = sommeQtEntreeXPuEntreeSurExercice / sommeQtEntreeSurExercice;
            }
            else
            {
                if ((qtStockDebExo + sommeQtEntreeSurExercice) > 0)
                {
                    // Example: opening stock 60 at 2.50 plus entries of 40 costing 120 gives (150
                    // + 120) / 100 = 2.70.
                    pmpa = ((qtStockDebExo * pmpaStockDebExo) + sommeQtEntreeXPuEntreeSurExercice) / (qtStockDebExo + sommeQtEntreeSurExercice);
                }
                else
                {
                    if (pmpaStockDebExo > 0)
                    {
                        pmpa = pmpaStockDebExo;
                    }
                    else
                    {
                        // This test divides by the summed entry quantity, which may be 0; the
                        // result only decides between 0 and 0, so pmpa is 0 in this branch either
                        // way.
                        if (sommeQtEntreeXPuEntreeSurExercice / sommeQtEntreeSurExercice > 0)
                        {
                            pmpa = 0;
                        }
                    }
                }
            }
            if (pmpa < 0)
            {
                pmpa = pmpaStockDebExo;
            }
            if (pmpa.Equals(double.NaN))
            {
                pmpa = 0;
            }
            return pmpa;
        }

        /// <summary>
        /// Builds the key that separates PMPA valuations; criteria that do not apply to the product
        /// type are set to null so that equal keys compare equal.
        /// </summary>
        public static CriteresCalculPMPA DeterminerCriterePMPA(Guid societeId, Guid depotId, Guid produitId, string typeProduitId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, bool paramStockPhyBtParFisca, FamArt famArt, VinAlc vinAlc)
        {
            CriteresCalculPMPA criteres = new CriteresCalculPMPA
            {
                SocieteId = societeId,
                DepotId = depotId,
                ProduitId = produitId,
                TypeProduitId = typeProduitId,
                CondiProduitId = condiProduitId,
                MillesimeId = millesimeId,
                CuveeId = cuveeId,
                EtatFiscalLogeId = etatFiscalLogeId
            };

            // Only bulk wine and spirits products keep packaging, vintage and cuvée; every other
            // type is valued by company, depot and product alone.
            if (typeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
            {
                criteres.CondiProduitId = null;
                criteres.MillesimeId = null;
                criteres.CuveeId = null;
            }
            else
            {
                // For bulk products vinAlc and famArt must not be null here, otherwise this
                // throws; the vintage is kept only when the wine/alcohol setting tracks it.
                if (!vinAlc.Millesime)
                {
                    criteres.MillesimeId = null;
                }
                if (!famArt.StockDetailCuvee)
                {
                    criteres.CuveeId = null;
                }
            }
            // The fiscal state is kept only when the stock parameter splits stock by tax status
            // and a state is given; otherwise every move falls under the same "none" state.
            if (!(paramStockPhyBtParFisca && !string.IsNullOrEmpty(etatFiscalLogeId)))
            {
                criteres.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            }
            return criteres;
        }

        /// <summary>
        /// Détermine si deux instances de CriteresCalculPMPA sont strictement identiques au niveau des membres qualifiés ProduitId, DepotId, SocieteId, CondiProduitId, CuveeId, MillesimeId, TypeProduitId, EtatFiscalLogeId
        /// </summary>
        public static bool EstCritereCalculPMPAIdentique(CriteresCalculPMPA x, CriteresCalculPMPA y)
        {
            if (GuidHelper.IsEqual(x.ProduitId, y.ProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.DepotId, y.DepotId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.SocieteId, y.SocieteId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CondiProduitId, y.CondiProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CuveeId, y.CuveeId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.MillesimeId, y.MillesimeId) == false)
            {
                return false;
            }
            if (string.Equals(x.TypeProduitId, y.TypeProduitId) == false)
            {
                return false;
            }
            if (string.Equals(x.EtatFiscalLogeId, y.EtatFiscalLogeId) == false)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Détermine si une instance de CriteresCalculPMPA est identique à une instance de PMPAHistoValorisation
        /// au niveau des membres qualifiés ProduitId, DepotId, SocieteId, CondiProduitId, CuveeId, MillesimeId, EtatFiscalLogeId
        /// </summary>
        public static bool EstCritereCalculPMPAIdentique(CriteresCalculPMPA x, PMPAHistoValorisation y)
        {
            if (GuidHelper.IsEqual(x.ProduitId, y.ProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.DepotId, y.DepotId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.SocieteId, y.SocieteId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CondiProduitId, y.CondiProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CuveeId, y.CuveeId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.MillesimeId, y.MillesimeId) == false)
            {
                return false;
            }
            if (string.Equals(x.EtatFiscalLogeId, y.EtatFiscalLogeId) == false)
            {
                return false;
            }
            return true;
        }

        public static bool EstCritereCalculPMPAIdentique(PMPAHistoValorisation x, PMPAHistoValorisation y)
        {
            if (GuidHelper.IsEqual(x.ProduitId, y.ProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.DepotId, y.DepotId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.SocieteId, y.SocieteId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CondiProduitId, y.CondiProduitId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.CuveeId, y.CuveeId) == false)
            {
                return false;
            }
            if (GuidHelper.IsEqual(x.MillesimeId, y.MillesimeId) == false)
            {
                return false;
            }
            if (string.Equals(x.EtatFiscalLogeId, y.EtatFiscalLogeId) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calcule le prix unitaire de fabrication à partir des modalités des mouvements de fabrication 
        /// - la somme des prix des composants utilisés pour la fabrication (sommePrixFournitures) 
        /// - Quantité fabriquée (quantiteFabriquee)
        /// </summary>
        /// <param name="sommePrixFournitures">Somme des prix des fournitures nécessaires à la fabrication du produit composé</param>
        /// <param name="quantiteFabriquee">Quantité du produit fabriqué</param>
        /// <returns>Prix unitaire de fabrication</returns>
        public static double CalculerPrixUnitaireFabrication(double sommePrixFournitures, double quantiteFabriquee)
        {
            // No guard on quantiteFabriquee: 0 yields infinity or NaN to the caller. Example:
            // components costing 250 for 100 units give 2.50.
            return (sommePrixFournitures / quantiteFabriquee);
        }

        /// <summary>
        /// Calcule le prix unitaire de mise en Bt (détail)
        /// - du produit utilisé (puProdUtilise) 
        /// - le volume mis en bouteille (volumemisEnBt), 
        /// - la somme des prix des composants utilisés pour la mise en bt détaillée (sommePrixFournitures) 
        /// - la quantité mise en Bt (quantiteMiseEnBt)
        /// - Si le produit est commercialisable, le pmpa est calculé au volume, via le calcul de conversion du stock dans l’unité volume (calcul identique dans Stock_ABTBouteille_ZC).
        /// </summary>
        public static double CalculerPrixUnitaireMiseBtDetail(double puProdUtilise, decimal volumeMisEnBt, double sommePrixFournitures, double quantiteMiseEnBt, Produit prodUtilise, Conditionnement condiProdUtilise, Emballage embalProdUtilise
)
        {
            // A saleable product has its price per stock unit turned into a price per volume unit,
            // so that it can be multiplied by the bottled volume below.
            if (prodUtilise != null && prodUtilise.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COMMERCIALISABLE)
            {
                BusinessResult resultat;
                decimal convQtStockVolume = StockRules.ConvQtStockVersVolume(1, prodUtilise.UniteStockId,
                  condiProdUtilise != null ? condiProdUtilise.Volume : 0,
                  condiProdUtilise != null ? condiProdUtilise.Code : "",
                  embalProdUtilise != null ? embalProdUtilise.QtColis : 0,
                  embalProdUtilise != null ? embalProdUtilise.Code : "",
                  out resultat);
                // A zero conversion factor (unknown unit or packaging) leaves the price as it is
                // instead of dividing by zero; the conversion's error result is not examined.
                if (convQtStockVolume != 0)
                {
                    puProdUtilise /= Convert.ToDouble(convQtStockVolume);
                }
            }
            // Example: 0.5 per litre times 750 litres, plus 300 of supplies, over 1000 bottles
            // gives (375 + 300) / 1000 = 0.675.
            return ((puProdUtilise * Convert.ToDouble(volumeMisEnBt)) + sommePrixFournitures) / quantiteMiseEnBt;
        }


        /// <summary>
        /// Calcule le prix unitaire de l’habillage (détail) 
        /// - du produit composé (pmpaProdUtilise) 
        /// - la somme des prix des composants utilisés pour l’habillage (sommePrixFournitures) 
        /// - la quantité du produit utilisé (quantiteProdUtilise) 
        /// - et la quantité du produit habillé (quantiteProdHabille)
        /// </summary>
        public static double CalculerPrixUnitaireHabillageDetail(double pmpaProdUtilise, double sommePrixFournitures, double quantiteProdUtilise, double quantiteProdHabille)
        {
            // Example: 1.20 times 600 used, plus 90 of dressing supplies, over 600 dressed gives
            // (720 + 90) / 600 = 1.35.
            return ((pmpaProdUtilise * quantiteProdUtilise) + sommePrixFournitures) / quantiteProdHabille;
        }
    }
}
