/*
 * Builds the data behind an itinerary printout (ImpressionItineraireTechnique) as DataTables and
 * filter objects. Most public methods hand their arguments straight to
 * ImpressionItineraireTechniqueDAL. ChargerDonneesAnalyseFermentation does the most work: it picks
 * a measure profile, orders its criteria with the degree criterion first, loads measure groupings
 * from AnalyseService, then fills a DAL-provided table row by row. It caches contents, tiers,
 * products and vintages in instance dictionaries, and the row fillers read those caches later in
 * the same call. ChargerDonneesSortie, RecupererListeMvtId, ChargerDonneesChampsUnique and
 * ChargerDonneesDetailEntretien combine several services, and every method reports errors by
 * merging BusinessResult objects.
 */
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Tiers;
using Tiers = Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Traçabilite.Impression;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Traçabilite.Impression
{
    /// <summary>
    /// Lookup dictionaries are instance fields, so their contents stay on the instance after a call
    /// to ChargerDonneesAnalyseFermentation and are replaced only when a later load succeeds.
    /// </summary>
    public class ImpressionItineraireTechniqueService : ServiceBase, IImpressionItineraireTechniqueService
    {
        /// <summary>
        /// Passes the movement ids and the analytic profile id to the DAL unchanged; an empty list
        /// is not checked here.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesVendange(List<Guid> listeMvtId, Guid profilAnalytiqueId)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesVendange(listeMvtId, profilAnalytiqueId);
        }

        /// <summary>
        /// Passes the lot and the maturity profile id to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesMaturite(Guid lotId, Guid profilMaturiteId)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesMaturite(lotId, profilMaturiteId);
        }

        /// <summary>
        /// Passes the content ids to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesRecapOeno(List<Guid> listeContenuId)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesRecapOeno(listeContenuId);
        }

        /// <summary>
        /// Steps, in order: pick a profile, build an ordered criterion list with the degree
        /// criterion at key 0, build a measure filter, load groupings for the edition type, load
        /// lookups, get a header table sized by the grouping count, then fill its rows by position.
        /// Value is created up front, so when the profile is missing or the degree criterion id is
        /// empty, the caller gets a container with no DataTableRegroupementMesures. Only the three
        /// itinerary edition types fill anything.
        /// </summary>
        public BusinessResult<DataTableListeRegroupementMesures> ChargerDonneesAnalyseFermentation(List<Guid> listecontenuId, Guid profilAnalytiqueId, DateTime dateItk, decimal? pourcentageSignificatif, TypeEditionEnum typeEdition)
        {
            // Each service call below writes brFinal as an out parameter, so its status has to be
            // merged into brDatatable before the next call replaces it.
            BusinessResult brFinal;
            var brDatatable = new BusinessResult<DataTableListeRegroupementMesures>();
            brDatatable.Value = new DataTableListeRegroupementMesures();
            // Used only as scratch space that FusionnerListeRegroupementMesure fills with the two
            // lists it merges.
            List<List<RegroupementMesureHistoriques>> listeListeRegroupementMesureHisto = new List<List<RegroupementMesureHistoriques>>();
            List<RegroupementMesureHistoriques> listeRegroupementMesureHisto = new List<RegroupementMesureHistoriques>();
            // HashSets drop repeated ids, so each content and each collaborator is loaded once,
            // however many groupings point at it.
            HashSet<Guid> listeContenuIdAChargerPourAttributsComplementaires = new HashSet<Guid>();
            HashSet<Guid> ListeCollaborateurId = new HashSet<Guid>();
            ProfilMesuresService profilMesuresService = new ProfilMesuresService();
            ProfilMesures profilMesures;
            // For the fermentation edition, profilAnalytiqueId is ignored and the first profile of
            // type SuiviMaturite is used. FirstOrDefault yields null when there is none, and the
            // check below then skips all further work.
            if (typeEdition == TypeEditionEnum.EditionItineraireFermentation)
            {
                ProfilMesuresLookupFilter filterProfilMesures = new ProfilMesuresLookupFilter { TypeProfilMesures = TypeProfilMesuresEnum.SuiviMaturite };
                profilMesures = profilMesuresService.ChargerProfilsMesuresAvecFiltre(filterProfilMesures, out brFinal).FirstOrDefault();
            }
            else
            {
                // Every other edition loads the profile whose id was passed in.
                profilMesures = profilMesuresService.ChargerProfilMesuresParId(profilAnalytiqueId, out brFinal);
            }
            // Keys are display positions, and SortedList enumerates Values in key order. Example:
            // profile criteria [A, D, B], with D the degree criterion, give {0:D, 1:A, 2:B}, so
            // the filter and the columns both see D, A, B.
            SortedList<int, Guid> listeCriteresMesures = new SortedList<int, Guid>();
            brDatatable.Merge(brFinal);

            // When the profile is null, the method returns with only the profile-load status
            // merged and no table.
            if (brDatatable.IsSuccess && profilMesures != null)
            {
                int ordre = 0;
                // The degree criterion id comes from the DAL rather than from the profile, so it
                // leads the list even when the profile does not contain it.
                BusinessResult<Guid> brCriteredegreOeno = ImpressionItineraireTechniqueDAL.ChargerCritereIdDegre();
                brDatatable.Merge(brCriteredegreOeno);
                if (brDatatable.IsSuccess && !GuidHelper.IsNullOrEmpty(brCriteredegreOeno.Value))
                {
                    // Position 0 is reserved for the degree criterion; the row fillers write
                    // measure 0 into the ValeurCritereDegre column.
                    listeCriteresMesures.Add(ordre, brCriteredegreOeno.Value);
                    foreach (Guid critereMesureId in profilMesures.CriteresMesuresId)
                    {
                        // The degree criterion is skipped here so it appears only once, at key 0.
                        // The other criteria take keys 1, 2, … in profile order.
                        if (!GuidHelper.IsEqual(brCriteredegreOeno.Value, critereMesureId))
                        {
                            ordre++;
                            listeCriteresMesures.Add(ordre, critereMesureId);
                        }
                    }



                    RegroupementMesureHistoriquesLookupFilter filtreAAppliquer = new RegroupementMesureHistoriquesLookupFilter();
                    filtreAAppliquer.CritereMesureIds.AddRange(listeCriteresMesures.Values);
                    // AppliquerFiltre sets only the analysis and fermentation flags. The tasting,
                    // maturity and delta flags are set on the next lines, so this call's order
                    // against them does not matter.
                    AppliquerFiltre(typeEdition, filtreAAppliquer);
                    filtreAAppliquer.MesuresDegustion = false;
                    filtreAAppliquer.MesuresSuiviMaturite = false;
                    filtreAAppliquer.CalculerDeltaDepasse = false;
                    // Measures are limited to those up to dateItk, the same date used for the
                    // content lookups.
                    filtreAAppliquer.DtFin = dateItk;
                    // When no percentage is given, the filter keeps its own default for
                    // PourcentageSignificatif.
                    if (pourcentageSignificatif.HasValue)
                    {
                        filtreAAppliquer.PourcentageSignificatif = pourcentageSignificatif.Value;
                    }
                    var AnalyseService = new AnalyseService();

                    if (typeEdition == TypeEditionEnum.EditionItineraireRecapitulatif)
                    {
                        // The recap combines the last measured values with calculated values. Both
                        // calls write brFinal, so the status of the first call is merged before the
                        // second call replaces it.
                        var listeRegroupementMesure = AnalyseService.DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(listecontenuId, filtreAAppliquer, true, out brFinal);
                        brDatatable.Merge(brFinal);

                        var listeRegroupementMesureCalcule = AnalyseService.DonnerRegroupementsMesureHistoriquesMesuresCalculeesParContenuIds(listecontenuId, dateItk, Convert.ToDouble(pourcentageSignificatif), filtreAAppliquer.CritereMesureIds, filtreAAppliquer.MesuresAnalyse, filtreAAppliquer.MesuresDegustion, filtreAAppliquer.MesuresFermentation, out brFinal);
                        // The lists are merged only when the second call succeeded and at least
                        // one list has items. Otherwise listeRegroupementMesureHisto stays the
                        // empty list, and the header table gets a count of 0.
                        if (brFinal.IsSuccess && !(listeRegroupementMesure.IsNullOrEmpty() && listeRegroupementMesureCalcule.IsNullOrEmpty()))
                        {
                            // The recap path neither fills ListeRegroupementMesures nor loads the
                            // content and tiers lookups; RemplirDataTableRecap does not read them.
                            listeRegroupementMesureHisto = FusionnerListeRegroupementMesure(listeRegroupementMesure, listeRegroupementMesureCalcule, listeListeRegroupementMesureHisto, listeRegroupementMesureHisto);
                        }
                    }
                    else if (typeEdition == TypeEditionEnum.EditionItinerairePrealable || typeEdition == TypeEditionEnum.EditionItineraireFermentation)
                    {
                        // A single call loads the full history under the filter; the false flag
                        // differs from the true flag passed in the recap branch.
                        listeRegroupementMesureHisto = AnalyseService.DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(listecontenuId, filtreAAppliquer, false, out brFinal);
                        // The loaded groupings are exposed to the caller through
                        // ListeRegroupementMesures as well as being used to fill the table.
                        brDatatable.Value.ListeRegroupementMesures.AddRange(listeRegroupementMesureHisto);
                        // Collects the distinct non-empty content and collaborator ids, so the
                        // lookups below load only what the groupings reference.
                        foreach (RegroupementMesureHistoriques regroupementMesureHisto in listeRegroupementMesureHisto)
                        {
                            if (!GuidHelper.IsNullOrEmpty(regroupementMesureHisto.ContenuId))
                            {
                                listeContenuIdAChargerPourAttributsComplementaires.Add(regroupementMesureHisto.ContenuId.Value);
                            }
                            if (!GuidHelper.IsNullOrEmpty(regroupementMesureHisto.CollaborateurId))
                            {
                                ListeCollaborateurId.Add(regroupementMesureHisto.CollaborateurId.Value);
                            }
                        }
                        // Contents are loaded as of dateItk. On failure the error is merged and
                        // the field keeps whatever it held before.
                        BusinessResult<Dictionary<Guid, ContenuListe>> brListeContenus = RecupererListeContenus(listeContenuIdAChargerPourAttributsComplementaires, dateItk);
                        if (!brListeContenus.IsSuccess)
                        {
                            brDatatable.Merge(brListeContenus);
                        }
                        else
                        {
                            _contenuListeParContenuId = brListeContenus.Value;
                        }

                        // Same handling for the collaborators: a failure is merged and the
                        // previous tiers dictionary is kept.
                        BusinessResult<Dictionary<Guid, Tiers.Tiers>> brListeTiers = RecupererListeTiers(ListeCollaborateurId);
                        if (!brListeTiers.IsSuccess)
                        {
                            brDatatable.Merge(brListeTiers);
                        }
                        else
                        {
                            _tiersParTiersId = brListeTiers.Value;
                        }
                        if (typeEdition == TypeEditionEnum.EditionItineraireFermentation)
                        {
                            // Only the fermentation edition needs product and vintage codes, so
                            // only it loads those full lists.
                            MettreAJourDictionnaireFermentation(brDatatable);

                            // FirstOrDefault gives Guid.Empty when listecontenuId is empty. Every
                            // grouping in ListeRegroupementMesures is then tagged with the first
                            // requested content, after the lookups above were built from the
                            // groupings' own content ids.
                            Guid contenuId = listecontenuId.FirstOrDefault();
                            foreach (RegroupementMesureHistoriques regroupementMesureHisto in brDatatable.Value.ListeRegroupementMesures)
                            {
                                regroupementMesureHisto.ContenuId = contenuId;
                            }
                        }
                    }
                    // This merges the status of the last service call made in whichever branch
                    // ran. For an edition type outside the three branches, brFinal still holds the
                    // profile-load status.
                    brDatatable.Merge(brFinal);
                    if (brFinal.IsSuccess)
                    {
                        // The DAL builds the header table from the grouping count.
                        // RemplirDataTable then pairs row i with grouping i purely by position.
                        BusinessResult<DataTable> brCritereEntete = ImpressionItineraireTechniqueDAL.ChargerDonneesAnalyseFermentation(listeRegroupementMesureHisto.Count);
                        if (!brCritereEntete.IsSuccess)
                        {
                            brDatatable.Merge(brCritereEntete);
                        }
                        else if (brCritereEntete != null)
                        {
                            brDatatable.Value.DataTableRegroupementMesures = brCritereEntete.Value;
                        }
                        // The row fillers read MesureHistoriques by position: j = 0 fills the
                        // degree column and j = k fills criterion k, matching the keys of
                        // listeCriteresMesures passed here.
                        List<RegroupementMesureHistoriques> listeAAfficher = RegroupementMesureHistoriquesRules.DonnerListeRegroupementsMesureHistoriquesAvecMesuresFactices(listeRegroupementMesureHisto, listeCriteresMesures).ToList();
                        // Rows are filled even when a lookup load failed above; the affected
                        // columns are then left unset.
                        RemplirDataTable(typeEdition, brDatatable, listeAAfficher);
                    }
                }
            }

            return brDatatable;
        }

        /// <summary>
        /// The fermentation edition reads fermentation measures only, and every other edition reads
        /// analysis measures only. The two flags are always set opposite to each other.
        /// </summary>
        private static void AppliquerFiltre(TypeEditionEnum typeEdition, RegroupementMesureHistoriquesLookupFilter filtreAAppliquer)
        {
            if (typeEdition != TypeEditionEnum.EditionItineraireFermentation)
            {
                filtreAAppliquer.MesuresAnalyse = true;
                filtreAAppliquer.MesuresFermentation = false;
            }
            else
            {
                filtreAAppliquer.MesuresAnalyse = false;
                filtreAAppliquer.MesuresFermentation = true;
            }
        }

        /// <summary>
        /// Returns the list the caller should use. With both inputs non-empty, they are wrapped
        /// (measured first, calculated second) and merged by content id through
        /// RegroupementMesureHistoriquesRules. With one empty, the other is appended to
        /// listeRegroupementHisto. With both empty, listeRegroupementHisto comes back unchanged.
        /// </summary>
        private static List<RegroupementMesureHistoriques> FusionnerListeRegroupementMesure(List<RegroupementMesureHistoriques> listeRegroupementHistoMesures, List<RegroupementMesureHistoriques> listeRegroupementHistoCalcules, List<List<RegroupementMesureHistoriques>> listeRegroupementHistoCalculesMesures, List<RegroupementMesureHistoriques> listeRegroupementHisto)
        {
            if (!listeRegroupementHistoMesures.IsNullOrEmpty() && !listeRegroupementHistoCalcules.IsNullOrEmpty())
            {
                //Fusionner les 2 listes
                listeRegroupementHistoCalculesMesures.Add(listeRegroupementHistoMesures);
                listeRegroupementHistoCalculesMesures.Add(listeRegroupementHistoCalcules);
                // Reassigning the parameter only changes the local reference; the caller sees the
                // merged list through the return value.
                listeRegroupementHisto = RegroupementMesureHistoriquesRules.FusionnerListesRegroupementMesureHistoriquesParContenuId(listeRegroupementHistoCalculesMesures);
            }
            else if (!listeRegroupementHistoCalcules.IsNullOrEmpty() && listeRegroupementHistoMesures.IsNullOrEmpty())
            {
                listeRegroupementHisto.AddRange(listeRegroupementHistoCalcules);
            }
            else if (listeRegroupementHistoCalcules.IsNullOrEmpty() && !listeRegroupementHistoMesures.IsNullOrEmpty())
            {
                listeRegroupementHisto.AddRange(listeRegroupementHistoMesures);
            }

            // In the append cases this is the same list object the caller passed in.
            return listeRegroupementHisto;
        }

        /// <summary>
        /// Walks the header rows in order. index advances only when a branch fills a row, so row n
        /// takes grouping n. When the grouping list is empty, rows stay as the DAL returned them.
        /// </summary>
        private void RemplirDataTable(TypeEditionEnum typeEdition, BusinessResult<DataTableListeRegroupementMesures> brDataTable, List<RegroupementMesureHistoriques> listeRegroupementDataTable)
        {

            int index = 0;
            // Exactly one branch can match per edition type, because each checks a different enum
            // value.
            foreach (DataRow ligneDataTable in brDataTable.Value.DataTableRegroupementMesures.Rows)
            {
                if (typeEdition == TypeEditionEnum.EditionItineraireRecapitulatif && listeRegroupementDataTable.Count > 0)
                {
                    RemplirDataTableRecap(ligneDataTable, listeRegroupementDataTable, index);
                    index++;
                }
                if (typeEdition == TypeEditionEnum.EditionItinerairePrealable && listeRegroupementDataTable.Count > 0)
                {
                    RemplirDataTableDetailAnalyse(ligneDataTable, listeRegroupementDataTable, index);
                    index++;
                }
                if (typeEdition == TypeEditionEnum.EditionItineraireFermentation && listeRegroupementDataTable.Count > 0)
                {
                    RemplirDataTableFermentation(ligneDataTable, listeRegroupementDataTable, index);
                    index++;
                }
            }
        }

        /// <summary>
        /// Lookup caches written by ChargerDonneesAnalyseFermentation and read by
        /// RecupererInfosContenu and RecupererInfosContenuFermentation. They start empty, so a
        /// missing key leaves the matching column unset instead of failing.
        /// </summary>
        private Dictionary<Guid, ContenuListe> _contenuListeParContenuId = new Dictionary<Guid, ContenuListe>();
        private Dictionary<Guid, Tiers.Tiers> _tiersParTiersId = new Dictionary<Guid, Tiers.Tiers>();
        /// <summary>
        /// Products and vintages are loaded only by MettreAJourDictionnaireFermentation, so outside
        /// the fermentation edition these stay empty or hold an earlier call's data.
        /// </summary>
        private Dictionary<Guid, Produit> _produitParProduitId = new Dictionary<Guid, Produit>();
        private Dictionary<Guid, Millesime> _millesimeParMillesimeId = new Dictionary<Guid, Millesime>();

        /// <summary>
        /// Loads the full vintage and product lists with no filter. Each failure is merged into the
        /// result, and the matching dictionary keeps its previous contents.
        /// </summary>
        private void MettreAJourDictionnaireFermentation(BusinessResult<DataTableListeRegroupementMesures> brDataTable)
        {
            BusinessResult<Dictionary<Guid, Millesime>> brListeMillesime = RecupererListeMillesime();
            if (!brListeMillesime.IsSuccess)
            {
                brDataTable.Merge(brListeMillesime);
            }
            else
            {
                _millesimeParMillesimeId = brListeMillesime.Value;
            }

            BusinessResult<Dictionary<Guid, Produit>> brListeProduit = RecupererListeProduits();
            if (!brListeProduit.IsSuccess)
            {
                brDataTable.Merge(brListeProduit);
            }
            else
            {
                _produitParProduitId = brListeProduit.Value;
            }
        }

        /// <summary>
        /// Calls InventaireService once per content id, as of dateItk, asking for product and
        /// vintage data on the content and the shipped flag and code on the container. Successful
        /// loads go into the dictionary, and each failure is merged.
        /// </summary>
        private BusinessResult<Dictionary<Guid, ContenuListe>> RecupererListeContenus(HashSet<Guid> listeContenuId, DateTime dateItk)
        {
            BusinessResult<Dictionary<Guid, ContenuListe>> brListeContenu = new BusinessResult<Dictionary<Guid, ContenuListe>>();
            Dictionary<Guid, ContenuListe> listeContenu = new Dictionary<Guid, ContenuListe>();
            BusinessResult brLocal = new BusinessResult();
            InventaireService inventaireService = new InventaireService();
            // The ids come from a HashSet, so Dictionary.Add below cannot meet a duplicate key.
            foreach (Guid item in listeContenuId)
            {
                ContenuListe contenuListe = inventaireService.ChargerContenuListe(item, null, null, dateItk, ContenuListeInfosAChargerEnum.Produit | ContenuListeInfosAChargerEnum.Millesime, ContenantListeInfosAChargerEnum.EstExpedie | ContenantListeInfosAChargerEnum.Code, out brLocal);

                if (brLocal.IsSuccess)
                {
                    listeContenu.Add(item, contenuListe);
                }
                else
                {
                    brListeContenu.Merge(brLocal);
                }
            }
            // brLocal holds the status of the last loop call, or the fresh instance when the set
            // is empty. Value is set only when that status is a success.
            if (brLocal.IsSuccess)
            {
                brListeContenu.Value = listeContenu;
            }
            return brListeContenu;
        }

        /// <summary>
        /// Builds an id-keyed dictionary of every vintage from the shared IMillesimeService.
        /// </summary>
        private BusinessResult<Dictionary<Guid, Millesime>> RecupererListeMillesime()
        {
            BusinessResult<Dictionary<Guid, Millesime>> brListeMillesime = new BusinessResult<Dictionary<Guid, Millesime>>();
            var listeMillesime = new Dictionary<Guid, Millesime>();
            BusinessResult brLocal;
            var liste = SharedServiceProviderHelper<IMillesimeService>.Instance.ChargerMillesime(out brLocal);
            // A null list with a success status is treated like a failure: brLocal is merged and
            // Value stays unset.
            if (brLocal.IsSuccess && liste != null)
            {
                foreach (Millesime millesime in liste)
                {
                    // Dictionary.Add throws on a repeated Id, so each vintage Id in the list is
                    // expected once.
                    listeMillesime.Add(millesime.Id, millesime);
                }
                brListeMillesime.Value = listeMillesime;
            }
            else
            {
                brListeMillesime.Merge(brLocal);
            }
            return brListeMillesime;
        }

        /// <summary>
        /// Builds an id-keyed dictionary of every product from ProduitService, with the same null
        /// and failure handling as the vintage loader.
        /// </summary>
        private BusinessResult<Dictionary<Guid, Produit>> RecupererListeProduits()
        {
            var produitService = new ProduitService();
            BusinessResult<Dictionary<Guid, Produit>> brListeProduit = new BusinessResult<Dictionary<Guid, Produit>>();
            Dictionary<Guid, Produit> listeProduit = new Dictionary<Guid, Produit>();
            BusinessResult brLocal;
            var liste = produitService.ChargerProduits(out brLocal);
            if (brLocal.IsSuccess && liste != null)
            {
                foreach (Produit produit in liste)
                {
                    listeProduit.Add(produit.Id, produit);
                }
                brListeProduit.Value = listeProduit;
            }
            else
            {
                brListeProduit.Merge(brLocal);
            }
            return brListeProduit;
        }

        /// <summary>
        /// Loads the collaborators as tiers by id and keys them by tiers Id.
        /// </summary>
        private BusinessResult<Dictionary<Guid, Tiers.Tiers>> RecupererListeTiers(HashSet<Guid> listeTiersId)
        {
            BusinessResult<Dictionary<Guid, Tiers.Tiers>> brFinal = new BusinessResult<Dictionary<Guid, Tiers.Tiers>>();
            Dictionary<Guid, Tiers.Tiers> listeTiers = new Dictionary<Guid, Tiers.Tiers>();
            BusinessResult brLocal = new BusinessResult();
            List<Tiers.Tiers> liste = new List<Tiers.Tiers>();
            // With no ids, the service is not called. brLocal stays a fresh result and liste the
            // empty list, which yields an empty dictionary.
            if (listeTiersId.Any())
            {
                liste = SharedServiceProviderHelper<ITiersService>.Instance.ChargerListeTiersParId(listeTiersId.ToList(), out brLocal);
            }
            // The load status is merged before the null check, so a failure already reaches
            // brFinal here.
            brFinal.Merge(brLocal);
            if (brLocal.IsSuccess && liste != null)
            {
                foreach (Tiers.Tiers tiers in liste)
                {
                    listeTiers.Add(tiers.Id, tiers);
                }
                brFinal.Value = listeTiers;
            }
            else
            {
                brFinal.Merge(brFinal);
            }
            return brFinal;
        }

        /// <summary>
        /// Fills one fermentation row: the content columns first, then the measure values by
        /// position. BeginEdit and EndEdit bracket all the writes to the row.
        /// </summary>
        private void RemplirDataTableFermentation(DataRow ligneDataTable, List<RegroupementMesureHistoriques> listeRegroupementDataTable, int i)
        {
            ligneDataTable.BeginEdit();
            RecupererInfosContenuFermentation(ligneDataTable, listeRegroupementDataTable[i]);

            // The switch covers positions 0 to 15 only and has no default. Example: a grouping
            // with 18 measures writes 16 columns and drops positions 16 and 17.
            for (int j = 0; j < listeRegroupementDataTable[i].MesureHistoriques.Count; j++)
            {
                // A null value becomes DBNull through RemplirDatatTableDegre, so the column reads
                // as empty.
                double? valeur = listeRegroupementDataTable[i].MesureHistoriques[j].ValeurNumerique;

                switch (j)
                {
                    case 0:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritereDegre] = RemplirDatatTableDegre(valeur);
                        break;
                    case 1:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere1] = RemplirDatatTableDegre(valeur);
                        break;
                    case 2:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere2] = RemplirDatatTableDegre(valeur);
                        break;
                    case 3:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere3] = RemplirDatatTableDegre(valeur);
                        break;
                    case 4:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere4] = RemplirDatatTableDegre(valeur);
                        break;
                    case 5:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere5] = RemplirDatatTableDegre(valeur);
                        break;
                    case 6:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere6] = RemplirDatatTableDegre(valeur);
                        break;
                    case 7:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere7] = RemplirDatatTableDegre(valeur);
                        break;
                    case 8:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere8] = RemplirDatatTableDegre(valeur);
                        break;
                    case 9:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere9] = RemplirDatatTableDegre(valeur);
                        break;
                    case 10:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere10] = RemplirDatatTableDegre(valeur);
                        break;
                    case 11:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere11] = RemplirDatatTableDegre(valeur);
                        break;
                    case 12:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere12] = RemplirDatatTableDegre(valeur);
                        break;
                    case 13:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere13] = RemplirDatatTableDegre(valeur);
                        break;
                    case 14:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere14] = RemplirDatatTableDegre(valeur);
                        break;
                    case 15:
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.ValeurCritere15] = RemplirDatatTableDegre(valeur);
                        break;
                }
            }
            ligneDataTable.EndEdit();
        }

        /// <summary>
        /// Container, product, vintage and collaborator codes are written only when the content
        /// lookup finds an entry with a container. Date, time and observation are always written.
        /// </summary>
        private void RecupererInfosContenuFermentation(DataRow ligneDataTable, RegroupementMesureHistoriques regroupementMesureHistoriques)
        {
            ContenuListe contenuListe = new ContenuListe();
            // On a miss, TryGetValue sets the out variable to null, so the null check below covers
            // unknown content ids.
            _contenuListeParContenuId.TryGetValue(regroupementMesureHistoriques.ContenuId.Value, out contenuListe);
            if (contenuListe != null && contenuListe.ContenantListe != null)
            {
                ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.CodeContenant] = contenuListe.ContenantListe.Code;

                // The product is looked up only when the content carries a non-empty product id;
                // an unknown id leaves both product columns unset.
                if (!GuidHelper.IsNullOrEmpty(contenuListe.ProduitId))
                {
                    Produit produit = new Produit();
                    _produitParProduitId.TryGetValue(contenuListe.ProduitId.Value, out produit);
                    if (produit != null)
                    {
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.CodeProduit] = produit.Code;
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.LibelleProduit] = produit.Libelle;
                    }
                }
                if (!GuidHelper.IsNullOrEmpty(contenuListe.MillesimeId))
                {
                    Millesime millesime;
                    _millesimeParMillesimeId.TryGetValue(contenuListe.MillesimeId.Value, out millesime);
                    if (millesime != null)
                    {
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.MillesimeProduit] = millesime.Code;
                    }
                }
                // Here the collaborator code sits inside the content check, unlike
                // RecupererInfosContenu where it is filled independently.
                if (!GuidHelper.IsNullOrEmpty(regroupementMesureHistoriques.CollaborateurId))
                {
                    Tiers.Tiers tiers;
                    _tiersParTiersId.TryGetValue(regroupementMesureHistoriques.CollaborateurId.Value, out tiers);
                    if (tiers != null)
                    {
                        ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.CodeCollaborateurs] = tiers.Code;
                    }
                }
            }
            ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.Dt] = regroupementMesureHistoriques.DtFermentation;
            // The time goes through the DBNull conversion, while DtFermentation is assigned as it
            // is.
            ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.Heure] = RemplirDatatTableDateTime(regroupementMesureHistoriques.Heure);
            ligneDataTable[ImpressionITKLibelleColonne.FermentationColonne.Observation] = regroupementMesureHistoriques.Observations;
        }

        /// <summary>
        /// Fills one analysis-detail row, with the same positional layout as the fermentation row
        /// but using the AnalyseColonne names and RecupererInfosContenu for the header fields.
        /// </summary>
        private void RemplirDataTableDetailAnalyse(DataRow ligneDataTable, List<RegroupementMesureHistoriques> listeRegroupementDataTable, int i)
        {
            ligneDataTable.BeginEdit();

            RecupererInfosContenu(ligneDataTable, listeRegroupementDataTable[i]);

            // As in the fermentation filler, measure positions above 15 have no column and are
            // ignored.
            for (int j = 0; j < listeRegroupementDataTable[i].MesureHistoriques.Count; j++)
            {
                double? valeur = listeRegroupementDataTable[i].MesureHistoriques[j].ValeurNumerique;

                switch (j)
                {
                    case 0:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritereDegre] = RemplirDatatTableDegre(valeur);
                        break;
                    case 1:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere1] = RemplirDatatTableDegre(valeur);
                        break;
                    case 2:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere2] = RemplirDatatTableDegre(valeur);
                        break;
                    case 3:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere3] = RemplirDatatTableDegre(valeur);
                        break;
                    case 4:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere4] = RemplirDatatTableDegre(valeur);
                        break;
                    case 5:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere5] = RemplirDatatTableDegre(valeur);
                        break;
                    case 6:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere6] = RemplirDatatTableDegre(valeur);
                        break;
                    case 7:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere7] = RemplirDatatTableDegre(valeur);
                        break;
                    case 8:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere8] = RemplirDatatTableDegre(valeur);
                        break;
                    case 9:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere9] = RemplirDatatTableDegre(valeur);
                        break;
                    case 10:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere10] = RemplirDatatTableDegre(valeur);
                        break;
                    case 11:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere11] = RemplirDatatTableDegre(valeur);
                        break;
                    case 12:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere12] = RemplirDatatTableDegre(valeur);
                        break;
                    case 13:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere13] = RemplirDatatTableDegre(valeur);
                        break;
                    case 14:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere14] = RemplirDatatTableDegre(valeur);
                        break;
                    case 15:
                        ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ValeurCritere15] = RemplirDatatTableDegre(valeur);
                        break;
                }
            }
            ligneDataTable.EndEdit();
        }

        /// <summary>
        /// Only the container code depends on the content lookup. Content id, sample and result
        /// dates, observation and collaborator code are written whether or not the content was
        /// found.
        /// </summary>
        private void RecupererInfosContenu(DataRow ligneDataTable, RegroupementMesureHistoriques regroupementMesureHistoriques)
        {
            ContenuListe contenuListe;
            _contenuListeParContenuId.TryGetValue(regroupementMesureHistoriques.ContenuId.Value, out contenuListe);
            if (contenuListe != null && contenuListe.ContenantListe != null)
                ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.CodeContenant] = contenuListe.ContenantListe.Code;

            // ContenuId.Value is read directly, so each grouping reaching this point carries a
            // content id.
            ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.ContenuId] = regroupementMesureHistoriques.ContenuId.Value;
            ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.DtEchantillon] = regroupementMesureHistoriques.DtEchantillonAnalyse;
            ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.Observation] = regroupementMesureHistoriques.Observations;
            ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.DtResultat] = regroupementMesureHistoriques.DtResultatAnalyse;
            // The collaborator code is set only for a non-empty id that the tiers dictionary
            // knows.
            if (!GuidHelper.IsNullOrEmpty(regroupementMesureHistoriques.CollaborateurId))
            {
                Tiers.Tiers tiers;
                _tiersParTiersId.TryGetValue(regroupementMesureHistoriques.CollaborateurId.Value, out tiers);
                if (tiers != null)
                {
                    ligneDataTable[ImpressionITKLibelleColonne.AnalyseColonne.CodeCollaborateurs] = tiers.Code;
                }
            }
        }

        /// <summary>
        /// Fills one recap row. It has no content columns, and each measure writes both its value
        /// and a flag telling whether that measure was calculated.
        /// </summary>
        private void RemplirDataTableRecap(DataRow ligneDataTable, List<RegroupementMesureHistoriques> listeRegroupementDataTable, int i)
        {
            ligneDataTable.BeginEdit();
            for (int j = 0; j < listeRegroupementDataTable[i].MesureHistoriques.Count; j++)
            {
                double? valeur = listeRegroupementDataTable[i].MesureHistoriques[j].ValeurNumerique;
                bool estCalcule = false;
                // Only TypeMesureHistoriqueEnum.Calculee sets the flag. Every other measure type
                // counts as not calculated.
                if (listeRegroupementDataTable[i].MesureHistoriques[j].TypeMesureHistorique == TypeMesureHistoriqueEnum.Calculee)
                    estCalcule = true;

                // Positions map as in the other fillers: 0 is the degree pair and k is criterion
                // k, up to 15.
                switch (j)
                {
                    case 0:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritereDegre] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritereDegre] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 1:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere1] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere1] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 2:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere2] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere2] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 3:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere3] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere3] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 4:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere4] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere4] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 5:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere5] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere5] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 6:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere6] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere6] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 7:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere7] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere7] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 8:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere8] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere8] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 9:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere9] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere9] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 10:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere10] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere10] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 11:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere11] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere11] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 12:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere12] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere12] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 13:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere13] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere13] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 14:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere14] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere14] = OouNSuivantBoolen(estCalcule);
                        break;
                    case 15:
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.ValeurCritere15] = RemplirDatatTableDegre(valeur);
                        ligneDataTable[ImpressionITKLibelleColonne.RecapAnalyseColonne.EstCalculeeCritere15] = OouNSuivantBoolen(estCalcule);
                        break;
                }
            }
            ligneDataTable.EndEdit();
        }

        /// <summary>
        /// Maps true to CommonCst.CODE_OUI and false to CommonCst.CODE_NON for the recap flag
        /// columns.
        /// </summary>
        private static string OouNSuivantBoolen(bool estCalcule)
        {
            if (!estCalcule)
            {
                return CommonCst.CODE_NON;
            }
            return CommonCst.CODE_OUI;
        }

        /// <summary>
        /// DBNull.Value is the DataTable marker for a missing value. A present value is returned
        /// boxed as a plain double.
        /// </summary>
        private object RemplirDatatTableDegre(double? valeur)
        {
            if (!valeur.HasValue)
            {
                return DBNull.Value;
            }

            return valeur;
        }

        /// <summary>
        /// Same conversion as RemplirDatatTableDegre, for nullable dates.
        /// </summary>
        private object RemplirDatatTableDateTime(DateTime? valeur)
        {
            if (!valeur.HasValue)
            {
                return DBNull.Value;
            }

            return valeur;
        }

        /// <summary>
        /// Passes the content ids to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesIntervention(List<Guid> listeContenuId)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesIntervention(listeContenuId);
        }

        /// <summary>
        /// Combines two sources. The DAL output table for the given contents comes first, then GC
        /// stock movements for each content with a date range. GC rows are appended only when
        /// flagged SortieGC = CODE_OUI and their Id is not already present.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesSortie(List<Guid> listeContenuId, Dictionary<Guid, ContenantDateDebutDateFin> contenantDateDebutDateFinParContenuId)
        {
            BusinessResult<DataTable> brFinal = new BusinessResult<DataTable>();

            // With no content ids, brFinal keeps a null Value, so the GC table can become the
            // whole result.
            if (listeContenuId.Count > 0)
            {
                brFinal = ImpressionItineraireTechniqueDAL.ChargerDonneesSortie(listeContenuId);
            }

            if (contenantDateDebutDateFinParContenuId.Count > 0)
            {
                List<Guid> listeMvtStockDetailIdExpedition = new List<Guid>();
                foreach (KeyValuePair<Guid, ContenantDateDebutDateFin> contenuIdEtDates in contenantDateDebutDateFinParContenuId)
                {
                    // Movements run from the content's DateDebut up to DateTime.Today, not up to
                    // its DateFin. The date range dictionary itself goes to ChargerSortieGC.
                    var contenuIdMvtStockDetailId = MvtStockGCDAL.ChargerMvtsStocksGCParContenuId(contenuIdEtDates.Key, contenuIdEtDates.Value.DateDebut, DateTime.Today);

                    brFinal.Merge(contenuIdMvtStockDetailId);
                    // Movement ids are collected only while brFinal reports success after this
                    // merge.
                    if (brFinal.IsSuccess && contenuIdMvtStockDetailId != null)
                    {
                        foreach (MvtStockGC mvtStockGc in contenuIdMvtStockDetailId.Value)
                        {
                            if (!GuidHelper.IsNullOrEmpty(mvtStockGc.MvtStockDetailId))
                            {
                                // List.Contains keeps each MvtStockDetailId once. For example, ids
                                // [a, b, a] across two contents give [a, b].
                                if (!listeMvtStockDetailIdExpedition.Contains(mvtStockGc.MvtStockDetailId.Value))
                                {
                                    listeMvtStockDetailIdExpedition.Add(mvtStockGc.MvtStockDetailId.Value);
                                }
                            }
                        }
                    }
                }
                // ChargerSortieGC is called only when at least one movement detail id was found.
                if (listeMvtStockDetailIdExpedition.Any())
                {
                    BusinessResult<DataTable> brSortieGC = ImpressionItineraireTechniqueDAL.ChargerSortieGC(listeMvtStockDetailIdExpedition, contenantDateDebutDateFinParContenuId);
                    if (brSortieGC.IsSuccess)
                    {
                        // When the DAL output load was skipped or set no value, the GC table is
                        // taken as it is, with no SortieGC filter.
                        if (brFinal.Value == null)
                        {
                            brFinal.Value = brSortieGC.Value;
                        }
                        else
                        {
                            foreach (DataRow ligneDataTable in brSortieGC.Value.Rows)
                            {
                                // DataRowCollection.Contains searches the table's primary key, so
                                // this duplicate check relies on the DAL table having one on Id.
                                if (string.Equals((string)ligneDataTable[ImpressionITKLibelleColonne.SortieColonne.SortieGC], CommonCst.CODE_OUI) && !brFinal.Value.Rows.Contains((Guid)ligneDataTable[ImpressionITKLibelleColonne.NomColonneCommun.Id]))
                                {
                                    // ImportRow copies the row's values into brFinal.Value under
                                    // that table's schema.
                                    brFinal.Value.ImportRow(ligneDataTable);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A GC load failure is merged, and the DAL output table, if any, is still
                        // returned.
                        brFinal.Merge(brSortieGC);
                    }

                }
            }
            return brFinal;
        }

        /// <summary>
        /// Loads the ascendance of the content and sends each ancestor's id to both the analysis
        /// and maintenance lists. It then walks descendant trees per ancestor and the ascendant
        /// tree with two visitors, and copies their collected ids, volumes and date ranges into a
        /// new FiltreItineraireTechnique.
        /// </summary>
        public BusinessResult<FiltreItineraireTechnique> RecupererListeMvtId(Guid contenuId)
        {
            VisiteurImpressionItk visiteurImpressionItk = new VisiteurImpressionItk();
            VisiteurRepartitionQuantiteContenuRacine visiteurRepartitionQuantiteContenuFinal = new VisiteurRepartitionQuantiteContenuRacine();
            TraçabiliteService traçabiliteService = new TraçabiliteService();
            BusinessResult<FiltreItineraireTechnique> brFinale = new BusinessResult<FiltreItineraireTechnique>();
            FiltreItineraireTechnique filtreItineraireTechnique = new FiltreItineraireTechnique();
            BusinessResult<Traça> brTraça = new BusinessResult<Traça>();
            // The ascendance contains the requested content itself; the tree root is found in it
            // below by id.
            brTraça = TraçabiliteDAL.ChargerAscendance(contenuId, null, true);
            Dictionary<Guid, Traça> descendanceParContenuId = new Dictionary<Guid, Traça>();

            if (brTraça.IsSuccess)
            {
                foreach (Contenu contenu in brTraça.Value.Contenus)
                {
                    filtreItineraireTechnique.ListeAnalysesContenusId.Add(contenu.Id);
                    filtreItineraireTechnique.ListeEntretienContenusId.Add(contenu.Id);
                    // For each ancestor, a partial descendance is loaded. Failed or empty loads
                    // are skipped without merging their errors.
                    var brDescendance = traçabiliteService.ChargerDescendancePartielle(contenu.Id, 1);
                    if (brDescendance.IsSuccess && brDescendance.Value != null)
                    {
                        descendanceParContenuId.Add(contenu.Id, brDescendance.Value);
                    }
                }
                // The ascendant tree is rooted at the requested content and built from the whole
                // ascendance with its arcs.
                Arbre arbre = TraçabiliteRules.ConstruireArbre(brTraça.Value.Contenus.Find(contenu => GuidHelper.IsEqual(contenu.Id, contenuId)), brTraça.Value.Contenus, brTraça.Value.Arcs);
                foreach (KeyValuePair<Guid, Traça> dico in descendanceParContenuId)
                {
                    Arbre arbre2 = TraçabiliteRules.ConstruireArbre(brTraça.Value.Contenus.Find(contenu => GuidHelper.IsEqual(contenu.Id, dico.Key)), dico.Value.Contenus, dico.Value.Arcs);
                    // Descendant walks run before the ascendant walk on the same visitor, so its
                    // lists gather results from both directions.
                    TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurImpressionItk, arbre2, SensParcours.Decendant);
                }
                TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurImpressionItk, arbre, SensParcours.Ascendant);
                // The second visitor walks only the ascendant tree and yields the quantities each
                // parent content contributes to the root.
                TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurRepartitionQuantiteContenuFinal, arbre, SensParcours.Ascendant);

                filtreItineraireTechnique.ListeVendangesMvtId.AddRange(visiteurImpressionItk.ListeMvtIdVendange);
                filtreItineraireTechnique.ListeOperationContenuId.AddRange(visiteurImpressionItk.ListeOperationsContenuId);
                filtreItineraireTechnique.ListeSortiesMvtId.AddRange(visiteurImpressionItk.ListeMvtIdSorties);
                // One VolumeRemplissageITK per parent content: the visitor's Quantite and
                // Pourcentage, plus that content's QuantiteInitiale from the ascendance.
                foreach (var ligneDico in visiteurRepartitionQuantiteContenuFinal.QuantitesIssuesDesContenusParentsDansLeContenuRacine)
                {
                    VolumeRemplissageITK volRemp = new VolumeRemplissageITK();
                    volRemp.VolumeLigneDestination = ligneDico.Value.Quantite;
                    // FirstOrDefault yields the default quantity when the key is not among the
                    // ascendance contents.
                    volRemp.VolumeTotalRemplissage = brTraça.Value.Contenus.Where(contenu => contenu.Id == ligneDico.Key).Select(contenu => contenu.QuantiteInitiale).FirstOrDefault();
                    volRemp.QuantiteTotalRemplissage = ligneDico.Value.Pourcentage;
                    filtreItineraireTechnique.RepartitionQuantiteConcerneParContenuId.Add(ligneDico.Key, volRemp);
                }

                filtreItineraireTechnique.ContenantDateDebutDateFinParContenuId.Clear();
                foreach (KeyValuePair<Guid, ContenantDateDebutDateFin> ligneDico in visiteurImpressionItk.ContenantDateDebutDateFinParContenuId)
                {
                    filtreItineraireTechnique.ContenantDateDebutDateFinParContenuId.Add(ligneDico.Key, ligneDico.Value);
                }

                // Each filling content id found by the visitor adds its preceding content, from
                // the DAL, to the maintenance list.
                foreach (Guid contenuIdRemplissage in visiteurImpressionItk.ListeContenuIdRemplissage)
                {
                    BusinessResult<Guid> contenuIdAvantRemplissageBR = ImpressionItineraireTechniqueDAL.RecupererContenuIdAvantRemplissage(contenuIdRemplissage);
                    brFinale.Merge(contenuIdAvantRemplissageBR);
                    // brFinale.IsSuccess is checked after the merge, so once one lookup fails,
                    // later preceding contents are not added.
                    if (brFinale.IsSuccess && !GuidHelper.IsNullOrEmpty(contenuIdAvantRemplissageBR.Value))
                    {
                        filtreItineraireTechnique.ListeEntretienContenusId.Add(contenuIdAvantRemplissageBR.Value);
                    }
                }


                // Value is set even when a preceding-content lookup failed, so callers also need
                // to check IsSuccess.
                brFinale.Value = filtreItineraireTechnique;
            }
            else
            {
                // When the ascendance fails to load, only its error is returned and Value stays
                // unset.
                brFinale.Merge(brTraça);
            }

            return brFinale;
        }

        /// <summary>
        /// Loads the single content's list entry and passes it to the DAL with both profiles and
        /// the date. When the content is not found, no error is added and Value stays unset.
        /// </summary>
        public BusinessResult<ImpressionITKChampsUnique> ChargerDonneesChampsUnique(Guid contenuId, Guid profilAnalytique, Guid profilMaturite, DateTime dt)
        {
            BusinessResult<ImpressionITKChampsUnique> brLocal = new BusinessResult<ImpressionITKChampsUnique>();
            List<Guid> lstContenuId = new List<Guid>(1);
            lstContenuId.Add(contenuId);
            var serviceInventoire = new InventaireService();
            // DateTime.MaxValue is passed as the date, so the lookup is not bounded by any real
            // date.
            BusinessResult<List<ContenuListe>> contenuListe = serviceInventoire.ChargerListeContenuListeParContenuIds(lstContenuId, DateTime.MaxValue);
            brLocal.Merge(contenuListe);
            if (brLocal.IsSuccess && !EnumerableHelper.IsNullOrEmpty(contenuListe.Value))
            {
                // The DAL status and value are both taken, so a DAL failure leaves its Value in
                // brLocal as well.
                BusinessResult<ImpressionITKChampsUnique> brImpressionITKChampsUnique = ImpressionItineraireTechniqueDAL.ChargerDonneesChampsUnique(contenuListe.Value.FirstOrDefault(), profilAnalytique, profilMaturite, dt);
                brLocal.Merge(brImpressionITKChampsUnique);
                brLocal.Value = brImpressionITKChampsUnique.Value;
            }

            return brLocal;
        }

        /// <summary>
        /// Passes the movement id to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesLotVendanges(Guid mvtId)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesLotVendanges(mvtId);
        }

        /// <summary>
        /// Passes the row count to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesBilanCepageParcelle(int nombreDeLigne)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesBilanCepageParcelle(nombreDeLigne);
        }

        /// <summary>
        /// Passes the content ids to the DAL unchanged.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesRecapEntretien(List<Guid> contenuIds)
        {
            return ImpressionItineraireTechniqueDAL.ChargerDonneesRecapEntretien(contenuIds);
        }

        /// <summary>
        /// Loads the maintenance detail rows, then calls ImpressionEntretienService once per row
        /// for the collaborators of that detail. Only non-empty collaborator lists are recorded in
        /// the out dictionary.
        /// </summary>
        public BusinessResult<DataTable> ChargerDonneesDetailEntretien(List<Guid> contenuIds, out Dictionary<Guid, List<Guid>> dicoListeCollaborateurIdParEntretienDetailId)
        {
            BusinessResult<DataTable> detailEntretiensBR = ImpressionItineraireTechniqueDAL.ChargerDonneesDetailEntretien(contenuIds);
            // The out dictionary is created before any check, so callers get an empty dictionary,
            // never null, even when the load fails.
            dicoListeCollaborateurIdParEntretienDetailId = new Dictionary<Guid, List<Guid>>();
            if (detailEntretiensBR.IsSuccess && detailEntretiensBR.Value != null)
            {
                foreach (DataRow ligneDatatable in detailEntretiensBR.Value.Rows)
                {
                    // detailEntretiensBR collects each collaborator result, so after the first
                    // failure the remaining rows are passed over without calls.
                    if (detailEntretiensBR.IsSuccess)
                    {
                        // The EntretienDetailId column is cast straight to Guid, so the DAL table
                        // has to hold a Guid there on every row.
                        Guid entretienDetailId = (Guid)ligneDatatable[ImpressionITKLibelleColonne.DetailEntretienColonne.EntretienDetailId];
                        ImpressionEntretienService serviceImpressionEntretien = new ImpressionEntretienService();
                        BusinessResult<List<Guid>> listeCollaborateurOperationEntretienBR = serviceImpressionEntretien.ChargerListeCollaborateurOperationEntretien(entretienDetailId);
                        detailEntretiensBR.Merge(listeCollaborateurOperationEntretienBR);
                        // A null or empty collaborator list adds no entry, so callers should treat
                        // a missing key as no collaborators.
                        if (detailEntretiensBR.IsSuccess && listeCollaborateurOperationEntretienBR.Value != null && !EnumerableHelper.IsNullOrEmpty(listeCollaborateurOperationEntretienBR.Value))
                        {
                            dicoListeCollaborateurIdParEntretienDetailId.Add(entretienDetailId, listeCollaborateurOperationEntretienBR.Value);
                        }
                    }
                }
            }
            return detailEntretiensBR;
        }

        /// <summary>
        /// Loads the saved edition preferences from the DAL unchanged.
        /// </summary>
        public BusinessResult<FiltreItineraireTechnique> ChargerParamsEditionITK()
        {
            return ImpressionItineraireTechniqueDAL.ChargerParamsEditionITK();
        }

        /// <summary>
        /// Saves the edition preferences through the DAL unchanged.
        /// </summary>
        public BusinessResult EnregistrerParamsEditionITK(FiltreItineraireTechnique preferencesEditionITK)
        {
            return ImpressionItineraireTechniqueDAL.EnregistrerParamsEditionITK(preferencesEditionITK);
        }
    }
}
