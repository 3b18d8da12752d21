/*
 * Turns cellar records (analyses, fermentations, tastings, interventions and maintenance entries)
 * into CahierCaveDetail rows for the cellar book. It also maps one CahierCaveFiltre onto the
 * lookup filter of each record kind. Each Transformer method fills the row's dates, type, source
 * id and collaborators, and resets its text fields through InitialiserLibellesDetail.
 * CreerLibelles then appends container codes, with product, cuvée, vintage, family and quantity
 * labels from the CuverieDonneesRef and GestionComDonneesRef reference data, to the origin or
 * destination strings. Contenus are resolved beforehand into per-record dictionaries keyed by
 * contenu id: AjouterContenusAuxDictionnaires gathers every dated version per id, and
 * PossedeContenuManquantDansDicoContenus picks the version in force at a given date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    /// <summary>
    /// Every member is static and works only on its arguments, so one set of reference data can
    /// serve many calls. The CahierCaveDetail objects handed to the private helpers are mutated in
    /// place, and the helpers append to strings the caller has already initialised.
    /// </summary>
    public static class CahierCaveRules
    {
        #region Remplir les filtres des entités du cahier cave

        /// <summary>
        /// Remplir le filtre pour les analyses du cahier de cave
        /// </summary>
        /// <param name="filtre">Le filtre du cahier de cave</param>
        /// <returns>un filtre d'analyse lookup rempli</returns>
        public static AnalyseLookupFilter RemplirAnalyseLookupFilter(CahierCaveFiltre filtre)
        {
            // A null cellar-book filter yields null rather than an empty lookup filter.
            // RemplirEntretienFiltre, by contrast, passes its filter through Requires.NotNull
            // instead of returning null.
            if (filtre != null)
            {
                // The cellar-book date range bounds the sampling date of the analysis. The
                // entry-date range bounds when the analysis was typed in.
                var analyseLookupFilter = new AnalyseLookupFilter
                {
                    DtEchantillonDebut = filtre.DtDebut,
                    DtEchantillonFin = filtre.DtFin,
                    DtHeureSaisieDebut = filtre.DtSaisieDebut,
                    DtHeureSaisieFin = filtre.DtSaisieFin
                };

                // The id lists are appended to collections that the new lookup filter already
                // holds. The cellar book's analysis criteria and profiles map onto the lookup's
                // measure criteria and measure profiles.
                analyseLookupFilter.Contenants.AddRange(filtre.Contenants);
                analyseLookupFilter.Prestataires.AddRange(filtre.Prestataires);
                analyseLookupFilter.Collaborateurs.AddRange(filtre.Collaborateurs);
                analyseLookupFilter.CritereMesures.AddRange(filtre.CriteresAnalyses);
                analyseLookupFilter.ProfilMesures.AddRange(filtre.ProfilsAnalyses);
                analyseLookupFilter.Produits.AddRange(filtre.Produits);
                analyseLookupFilter.Millesimes.AddRange(filtre.Millesimes);
                return analyseLookupFilter;
            }

            return null;
        }

        /// <summary>
        /// Remplir le filtre pour les fermentations du cahier de cave
        /// </summary>
        /// <param name="filtre">Le filtre du cahier de cave</param>
        /// <returns>un filtre de fermentation lookup rempli</returns>
        public static FermentationLookupFilter RemplirFementationLookupFilter(CahierCaveFiltre filtre)
        {
            if (filtre != null)
            {
                // Uses the same mapping as the analysis filter, except that the cellar-book date
                // range applies to the fermentation date itself rather than to a sampling date.
                var fermentationLookupFilter = new FermentationLookupFilter
                {
                    DtDebut = filtre.DtDebut,
                    DtFin = filtre.DtFin,
                    DtHeureSaisieDebut = filtre.DtSaisieDebut,
                    DtHeureSaisieFin = filtre.DtSaisieFin
                };

                fermentationLookupFilter.Contenants.AddRange(filtre.Contenants);
                fermentationLookupFilter.Prestataires.AddRange(filtre.Prestataires);
                fermentationLookupFilter.Collaborateurs.AddRange(filtre.Collaborateurs);
                // Fermentations are filtered on the same analysis criteria and analysis profile
                // selections as analyses; no fermentation-specific list exists in the cellar-book
                // filter for these.
                fermentationLookupFilter.CritereMesures.AddRange(filtre.CriteresAnalyses);
                fermentationLookupFilter.ProfilMesures.AddRange(filtre.ProfilsAnalyses);
                fermentationLookupFilter.Produits.AddRange(filtre.Produits);
                fermentationLookupFilter.Millesimes.AddRange(filtre.Millesimes);
                return fermentationLookupFilter;
            }

            return null;
        }

        /// <summary>
        /// Remplir le filtre pour les degustations du cahier de cave
        /// </summary>
        /// <param name="filtre">Le filtre du cahier de cave</param>
        /// <returns>un filtre de degustation lookup rempli</returns>
        public static DegustationLookupFilter RemplirDegustationLookupFilter(CahierCaveFiltre filtre)
        {
            if (filtre != null)
            {
                // Tastings receive only the cellar-book date range. The entry-date bounds used by
                // the other filters are not carried over to this lookup.
                var degustationLookupFilter = new DegustationLookupFilter
                {
                    DtDebut = filtre.DtDebut,
                    DtFin = filtre.DtFin
                };

                // Tasting profiles come from their own list, ProfilsDegustations, rather than from
                // the analysis profiles. Tasters come from Degustateurs rather than from
                // Collaborateurs.
                degustationLookupFilter.ProfilsMesures.AddRange(filtre.ProfilsDegustations);
                degustationLookupFilter.Degustateurs.AddRange(filtre.Degustateurs);
                degustationLookupFilter.Produits.AddRange(filtre.Produits);
                degustationLookupFilter.Millesimes.AddRange(filtre.Millesimes);
                degustationLookupFilter.Contenants.AddRange(filtre.Contenants);
                return degustationLookupFilter;
            }

            return null;
        }

        /// <summary>
        /// Remplir le filtre pour les interventions du cahier de cave
        /// </summary>
        /// <param name="filtre">Le filtre du cahier de cave</param>
        /// <returns>un filtre d'intervention lookup rempli</returns>
        public static InterventionLookupFilter RemplirInterventionLookupFilter(CahierCaveFiltre filtre)
        {
            if (filtre != null)
            {
                var interventionLookupFilter = new InterventionLookupFilter
                {
                    DtDebut = filtre.DtDebut,
                    DtFin = filtre.DtFin,
                    DtHeureSaisieDebut = filtre.DtSaisieDebut,
                    DtHeureSaisieFin = filtre.DtSaisieFin
                };

                // This filter takes the widest set of selections: intervention models, oenological
                // products, movement types, operation types and the materials used in operations.
                // It does not use the maintenance materials, which only feed
                // RemplirEntretienFiltre.
                interventionLookupFilter.Collaborateurs.AddRange(filtre.Collaborateurs);
                interventionLookupFilter.Contenants.AddRange(filtre.Contenants);
                interventionLookupFilter.Materiels.AddRange(filtre.MaterielsUtilisesOperations);
                interventionLookupFilter.ModelesInterventions.AddRange(filtre.ModelesInterventions);
                interventionLookupFilter.Prestataires.AddRange(filtre.Prestataires);
                interventionLookupFilter.Produits.AddRange(filtre.Produits);
                interventionLookupFilter.Millesimes.AddRange(filtre.Millesimes);
                interventionLookupFilter.ProduitsOenologiques.AddRange(filtre.ProduitsOenologiques);
                interventionLookupFilter.TypesMvts.AddRange(filtre.TypesMvts);
                interventionLookupFilter.TypesOperations.AddRange(filtre.TypesOperations);

                return interventionLookupFilter;
            }

            return null;
        }

        /// <summary>
        /// Remplir le filtre pour les entretiens du cahier de cave
        /// </summary>
        /// <param name="cahierCaveFiltre">Le filtre du cahier de cave</param>
        /// <returns>Le filtre des entretiens rempli</returns>
        public static EntretienFiltre RemplirEntretienFiltre(CahierCaveFiltre cahierCaveFiltre)
        {
            // Unlike the four lookup fillers above, a null filter is not answered with null; it
            // goes through the Requires.NotNull guard instead.
            Requires.NotNull(cahierCaveFiltre, "cahierCaveFiltre");
            var entretienFiltre = new EntretienFiltre
            {
                DateDebut = cahierCaveFiltre.DtDebut,
                DateFin = cahierCaveFiltre.DtFin,
                DateSaisieDebut = cahierCaveFiltre.DtSaisieDebut,
                DateSaisieFin = cahierCaveFiltre.DtSaisieFin
            };

            // The maintenance-specific selections fill the entry's own criteria: buildings,
            // maintained equipment, equipment used, maintenance products and maintenance types.
            // Products, vintages and containers restrict what the maintained containers held.
            entretienFiltre.BatimentsId.AddRange(cahierCaveFiltre.BatimentsEntretenus);
            entretienFiltre.CollaborateursId.AddRange(cahierCaveFiltre.Collaborateurs);
            entretienFiltre.MaterielsEntretenusId.AddRange(cahierCaveFiltre.MaterielsEntretenus);
            entretienFiltre.MaterielsUtiliseId.AddRange(cahierCaveFiltre.MaterielsUtilisesEntretien);
            entretienFiltre.ProduitsEntretienId.AddRange(cahierCaveFiltre.ProduitsEntretiens);
            entretienFiltre.TypesEntretienId.AddRange(cahierCaveFiltre.TypesEntretien);
            entretienFiltre.ProduitsContenuId.AddRange(cahierCaveFiltre.Produits);
            entretienFiltre.MillesimesContenuId.AddRange(cahierCaveFiltre.Millesimes);
            entretienFiltre.ContenantsId.AddRange(cahierCaveFiltre.Contenants);

            return entretienFiltre;
        }

        #endregion

        #region TransformerEntityEnCahierCaveDetail

        /// <summary>
        /// Transformer une analyse en cahier cave detail
        /// </summary>
        /// <param name="analyseCahierCave">L'analyse cahier cave</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="language">La culture</param>
        /// <returns>Le cahier cave detail</returns>
        public static CahierCaveDetail TransformerAnalyseEnCahierCaveDetail(AnalyseCahierCave analyseCahierCave, CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            // Only the wrapper and donneesCuverie are guarded here. donneesGestionCom is passed
            // through to CreerLibelles, which reads its cuvées, vintages and families.
            Requires.NotNull(analyseCahierCave, "analyseCahierCave");
            Requires.NotNull(donneesCuverie, "donneesCuverie");

            var analyse = analyseCahierCave.Analyse;

            // The sampling date, not the entry date, is the row's main date. TravailEnCaveId keeps
            // the analysis id so that the row can be traced back to its source record.
            var detail = new CahierCaveDetail
            {
                Dt = analyse.DtEchantillon,
                TypeCahierCave = TypeCahierCaveDetailEnum.Analyse,
                DtSaisie = analyse.DtHeureSaisie,
                TravailEnCaveId = analyse.Id
            };

            // All text fields start as empty strings, so the appends below and in CreerLibelles
            // build on an empty string. Rows with nothing to show read empty rather than null.
            detail = InitialiserLibellesDetail(detail);

            // When the analysis has no observations, the field keeps the empty string set by
            // InitialiserLibellesDetail.
            if (!StringHelper.IsNullOrEmpty(analyse.Observations))
            {
                detail.Observations = analyse.Observations;
            }

            var contenus = new List<ContenuListe>();

            // Only measure groups whose contenu id is present in the resolved Contenus dictionary
            // contribute a container. Groups without a contenu, or whose contenu was not resolved,
            // are skipped without any error.
            foreach (var groupeMesure in analyse.GroupesMesures)
            {
                if (analyseCahierCave.Contenus != null && groupeMesure.ContenuId.HasValue && analyseCahierCave.Contenus.ContainsKey(groupeMesure.ContenuId.Value))
                {
                    var contenu = analyseCahierCave.Contenus[groupeMesure.ContenuId.Value];
                    contenus.Add(contenu);
                }
            }

            if (!contenus.IsNullOrEmpty())
            {
                // Containers are ordered by code with an ordinal, case-insensitive comparison. For
                // example, 'c10' sorts before 'C2' because '1' precedes '2' when characters are
                // compared one by one.
                contenus.Sort((x, y) => string.Compare(x.ContenantListe.Code, y.ContenantListe.Code, StringComparison.OrdinalIgnoreCase));

                foreach (var contenu in contenus)
                {
                    // Analysed containers are written on the origin side (estOrigine true) with no
                    // quantity. Each therefore adds only its code and its parenthesised product,
                    // cuvée, vintage and family labels.
                    CreerLibelles(donneesCuverie, donneesGestionCom, detail, new InfosContenuPourLibelleCahierCave { Contenu = contenu }, true);
                }
            }

            // Description is assigned here, after the labels, starting from the localized resource
            // text. The profile label and the criterion codes are then appended to it.
            detail.Description = ApplicationResources.Instance.GetStringByLanguage("Cuverie.CahierCave.CahierCave.Analyse", language);

            if (analyse.ProfilMesuresId.HasValue)
            {
                // First requires the profile id to exist in ProfilsMesures, otherwise it throws
                // InvalidOperationException. The label is followed by ' - ' before the criteria,
                // so profile 'Standard' with criteria pH and AT gives the resource text, then
                // 'Standard - pH; AT'.
                detail.Description += donneesCuverie.ProfilsMesures.First(item => GuidHelper.IsEqual(item.Id, analyse.ProfilMesuresId)).Libelle + " - ";
            }

            // Collaborators are taken from the measure groups that name one. They are deduplicated
            // by Distinct, which keeps the order in which each id is first seen.
            detail.Collaborateurs.AddRange(analyse.GroupesMesures.Cast<GroupeMesures>().Where(groupe => groupe.CollaborateurId.HasValue).Select(groupe => groupe.CollaborateurId.Value).Distinct());

            detail.Description += DonnerLibelleListeGroupeMesure(analyse.GroupesMesures, donneesCuverie);

            return detail;
        }

        /// <summary>
        /// Donner le libelle des groupes de mesures
        /// </summary>
        /// <param name="listeGroupeMesures">La liste des groupes de mesures</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <returns>le libellé de la description avec les critères</returns>
        private static string DonnerLibelleListeGroupeMesure(List<GroupeMesures> listeGroupeMesures, CuverieDonneesRef donneesCuverie)
        {
            // Collects each criterion code once across all groups, in order of first appearance,
            // by tracking the criterion ids already handled in critereMesures.
            var critereMesures = new List<Guid>();
            var libelles = new List<string>();

            foreach (GroupeMesures groupeMesure in listeGroupeMesures)
            {
                foreach (Mesure mesure in groupeMesure.Mesures)
                {
                    // A linear search over the ids already seen keeps the output order stable.
                    // Groups with measures pH and AT, then pH again, give 'pH; AT'.
                    if (!critereMesures.Any(item => GuidHelper.IsEqual(item, mesure.CritereMesureId)))
                    {
                        // The criterion must exist in CriteresMesures, or First throws
                        // InvalidOperationException. The criterion Code, not a label, is what the
                        // description shows.
                        libelles.Add(donneesCuverie.CriteresMesures.First(item => GuidHelper.IsEqual(item.Id, mesure.CritereMesureId)).Code);
                        critereMesures.Add(mesure.CritereMesureId);
                    }
                }
            }

            return string.Join("; ", libelles);
        }

        /// <summary>
        /// Transformer une fermentation en cahier cave detail
        /// </summary>
        /// <param name="fermentationCahierCave">La fermentation cahier cave</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="language">La culture</param>
        /// <returns>Le cahier cave detail</returns>
        public static CahierCaveDetail TransformerFermentationEnCahierCaveDetail(FermentationCahierCave fermentationCahierCave, CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            Requires.NotNull(fermentationCahierCave, "fermentationCahierCave");
            Requires.NotNull(donneesCuverie, "donneesCuverie");

            var fermentation = fermentationCahierCave.Fermentation;

            // The fermentation row is dated by the fermentation date, with the entry time kept
            // separately in DtSaisie.
            var detail = new CahierCaveDetail
            {
                Dt = fermentation.Dt,
                TypeCahierCave = TypeCahierCaveDetailEnum.Fermentation,
                DtSaisie = fermentation.DtHeureSaisie,
                TravailEnCaveId = fermentation.Id
            };

            detail = InitialiserLibellesDetail(detail);

            if (!StringHelper.IsNullOrEmpty(fermentation.Observations))
            {
                detail.Observations = fermentation.Observations;
            }

            // Unlike analyses, every contenu in the fermentation's dictionary is labelled, whether
            // or not a measure group points at it.
            var contenus = fermentationCahierCave.Contenus.Values.ToList();

            if (!contenus.IsNullOrEmpty())
            {
                // Uses the same ordinal, case-insensitive code order as the analysis path, so both
                // record kinds list containers identically.
                contenus.Sort((x, y) => string.Compare(x.ContenantListe.Code, y.ContenantListe.Code, StringComparison.OrdinalIgnoreCase));

                foreach (var contenu in contenus)
                {
                    CreerLibelles(donneesCuverie, donneesGestionCom, detail, new InfosContenuPourLibelleCahierCave { Contenu = contenu }, true);
                }
            }

            // Description is built after the labels, as in the analysis path: the resource text,
            // then the optional profile label followed by ' - ', then the criterion codes joined
            // with '; '.
            detail.Description = ApplicationResources.Instance.GetStringByLanguage("Cuverie.CahierCave.CahierCave.Fermentation", language);

            if (fermentation.ProfilMesuresId.HasValue)
            {
                detail.Description += donneesCuverie.ProfilsMesures.First(item => GuidHelper.IsEqual(item.Id, fermentation.ProfilMesuresId)).Libelle + " - ";
            }

            detail.Collaborateurs.AddRange(fermentation.GroupesMesures.Cast<GroupeMesures>().Where(groupe => groupe.CollaborateurId.HasValue).Select(groupe => groupe.CollaborateurId.Value).Distinct());

            detail.Description += DonnerLibelleListeGroupeMesure(fermentation.GroupesMesures, donneesCuverie);

            return detail;
        }

        /// <summary>
        /// Transformer une degustation en cahier cave detail
        /// </summary>
        /// <param name="degustationCahierCave">La degustation cahier cave</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="language">La culture</param>
        /// <returns>Le cahier cave detail</returns>
        public static CahierCaveDetail TransformerDegustationEnCahierCaveDetail(DegustationCahierCave degustationCahierCave, CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            Requires.NotNull(degustationCahierCave, "degustationCahierCave");
            Requires.NotNull(donneesCuverie, "donneesCuverie");

            var degustation = degustationCahierCave.Degustation;

            var detail = new CahierCaveDetail
            {
                Dt = degustation.Dt,
                TypeCahierCave = TypeCahierCaveDetailEnum.Degustation,
                DtSaisie = degustation.DtHeureSaisie,
                TravailEnCaveId = degustation.Id
            };

            detail = InitialiserLibellesDetail(detail);

            // A tasting's global appreciation stands in for the observations column when it is
            // set.
            if (!StringHelper.IsNullOrEmpty(degustation.AppreciationGlobale))
            {
                detail.Observations = degustation.AppreciationGlobale;
            }

            // A tasting holds a single measure group, so at most one container is labelled. It is
            // labelled only if its contenu id resolves in the dictionary.
            if (degustationCahierCave.Contenus != null && degustation.GroupeMesures.ContenuId.HasValue && degustationCahierCave.Contenus.ContainsKey(degustation.GroupeMesures.ContenuId.Value))
            {
                var contenu = degustationCahierCave.Contenus[degustation.GroupeMesures.ContenuId.Value];
                CreerLibelles(donneesCuverie, donneesGestionCom, detail, new InfosContenuPourLibelleCahierCave { Contenu = contenu }, true);
            }

            detail.Description = ApplicationResources.Instance.GetStringByLanguage("Cuverie.CahierCave.CahierCave.Degustation", language);

            if (degustation.ProfilMesuresId.HasValue)
            {
                // Here the separator comes before the profile label, the reverse of the analysis
                // and fermentation form, where it follows the label.
                detail.Description += " - " + donneesCuverie.ProfilsMesures.First(item => GuidHelper.IsEqual(item.Id, degustation.ProfilMesuresId)).Libelle;
            }

            if (degustation.NoteGlobale.HasValue)
            {
                // The score is formatted with the requested culture and one decimal, on a
                // twenty-point scale. For example, 14.46 gives ' -  14.5 / 20', or ' -  14,5 / 20'
                // under a French culture.
                detail.Description += string.Format(language, " -  {0:F1} / 20", degustation.NoteGlobale.Value);
            }

            // The tasters become the row's collaborators as they are, with no deduplication step.
            detail.Collaborateurs.AddRange(degustation.DegustateursIds);

            return detail;
        }

        /// <summary>
        /// Transformer une intervention (mouvement ou opération) en cahier cave detail
        /// </summary>
        /// <param name="interventionCahierCave">L'intervention cahier cave</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="language">La culture</param>
        /// <returns>Le cahier cave detail</returns>
        public static CahierCaveDetail TransformerInterventionEnCahierCaveDetail(InterventionCahierCave interventionCahierCave, CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            Requires.NotNull(interventionCahierCave, "interventionCahierCave");
            // The row type is derived by DonnerType from the movement code or from the presence of
            // a difference. Date and entry time come straight from the intervention.
            var intervention = interventionCahierCave.Intervention;

            var detail = new CahierCaveDetail
            {
                Dt = intervention.Dt,
                DtSaisie = intervention.DtHeureSaisie,
                TypeCahierCave = DonnerType(intervention),
                TravailEnCaveId = intervention.Id
            };

            detail = InitialiserLibellesDetail(detail);

            if (!StringHelper.IsNullOrEmpty(intervention.Observations))
            {
                detail.Observations = intervention.Observations;
            }

            // Origines des mouvements
            CreerLibellesInterventions(interventionCahierCave, donneesCuverie, donneesGestionCom, detail, true);

            // Destinataires des mouvements
            CreerLibellesInterventions(interventionCahierCave, donneesCuverie, donneesGestionCom, detail, false);

            // Collaborators come straight from the intervention, after both the origin and the
            // destination label passes.
            detail.Collaborateurs.AddRange(intervention.Collaborateurs);

            // The description is written last. DonnerDescriptionIntervention overwrites
            // Description with its own result rather than appending to it.
            DonnerDescriptionIntervention(donneesCuverie, language, intervention, detail);

            return detail;
        }

        #endregion

        /// <summary>
        /// Donner la description d'une intervention
        /// </summary>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="language">La culture</param>
        /// <param name="intervention">L'intervention cahier cave</param>
        /// <param name="detail">Le cahier cave detail</param>
        private static void DonnerDescriptionIntervention(CuverieDonneesRef donneesCuverie, CultureInfo language, Intervention intervention, CahierCaveDetail detail)
        {
            // Description starts empty, so an intervention with no movement, no before-movement
            // operation and no difference keeps an empty description.
            detail.Description = string.Empty;

            // Mouvements
            if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                // With a movement, an intervention model label takes precedence over the movement
                // type label.
                if (!GuidHelper.IsNullOrEmpty(intervention.ModeleInterventionId))
                {
                    detail.Description = donneesCuverie.ModelesInterventions.Find(item => GuidHelper.IsEqual(item.Id, intervention.ModeleInterventionId)).Libelle;
                }
                else
                {
                    // List.Find returns null when no type matches, so the movement code is
                    // expected to be listed in TypesMvts before its Libelle is read.
                    detail.Description = donneesCuverie.TypesMvts.Find(item => Equals(item.Id, intervention.TypeMvtId)).Libelle;
                }

                // Operations before or after the movement only add the localized 'with operation'
                // suffix. Their own type, product or material labels are not listed.
                if (intervention.OperationsAvantMouvement.Count > 0 || intervention.OperationsApresMouvement.Count > 0)
                {
                    detail.Description += ApplicationResources.Instance.GetStringByLanguage("Cuverie.CahierCave.CahierCave.AvecOperation", language);
                }

                // Returning here means a movement that also carries a difference or operations is
                // described as a movement only.
                return;
            }

            // Opération sans mouvement
            if (intervention.OperationsAvantMouvement.Count > 0)
            {
                // Only the first before-movement operation is described, and any later ones are
                // ignored. Its type, oenological product and material are each added when set,
                // joined with ' - '. For example, a type labelled 'Sulfitage' and a product
                // labelled 'SO2' give 'Sulfitage - SO2'.
                if (!GuidHelper.IsNullOrEmpty(intervention.OperationsAvantMouvement[0].TypeOperationId))
                {
                    detail.Description = donneesCuverie.TypesOperations.Find(item => GuidHelper.IsEqual(intervention.OperationsAvantMouvement[0].TypeOperationId, item.Id)).Libelle;
                }

                if (!GuidHelper.IsNullOrEmpty(intervention.OperationsAvantMouvement[0].PdtOenoId))
                {
                    // The separator is added only when something already precedes it. A material
                    // on its own therefore reads without a leading ' - '.
                    if (!StringHelper.IsNullOrEmpty(detail.Description))
                    {
                        detail.Description += " - ";
                    }

                    detail.Description += donneesCuverie.PdtOenos.Find(item => GuidHelper.IsEqual(item.Id, intervention.OperationsAvantMouvement[0].PdtOenoId)).Libelle;
                }

                if (!GuidHelper.IsNullOrEmpty(intervention.OperationsAvantMouvement[0].MaterielId))
                {
                    if (!StringHelper.IsNullOrEmpty(detail.Description))
                    {
                        detail.Description += " - ";
                    }

                    detail.Description += donneesCuverie.Materiels.Find(item => GuidHelper.IsEqual(item.Id, intervention.OperationsAvantMouvement[0].MaterielId)).Libelle;
                }

                // Returning here means a difference on the same intervention does not change the
                // operation description.
                return;
            }

            // Ecart
            if (intervention.Ecart != null)
            {
                // A difference reads as the localized resource text. When a difference type is
                // set, ' - ' and that type's label follow.
                detail.Description = ApplicationResources.Instance.GetStringByLanguage("Cuverie.CahierCave.CahierCave.Ecart", language);

                if (intervention.Ecart.TypeEcartId.HasValue)
                {
                    detail.Description += " - " + donneesCuverie.TypesEcarts.Find(item => GuidHelper.IsEqual(item.Id, intervention.Ecart.TypeEcartId.Value)).Libelle;
                }
            }
        }

        /// <summary>
        /// Initialiser tous les libelles du detail
        /// </summary>
        /// <param name="detail">Le cahier cave détail</param>
        /// <returns>Le détail initialisé</returns>
        private static CahierCaveDetail InitialiserLibellesDetail(CahierCaveDetail detail)
        {
            // Resets all twelve text fields: the five origin and five destination strings,
            // Observations and Description. The same instance is returned so that callers can
            // reassign it inline.
            detail.DescriptionOrigines = string.Empty;
            detail.DescriptionDestinations = string.Empty;
            detail.DescriptionProduitOrigines = string.Empty;
            detail.DescriptionProduitDestinations = string.Empty;
            detail.DescriptionMillesimesOrigines = string.Empty;
            detail.DescriptionMillesimesDestinations = string.Empty;
            detail.DescriptionCuveesOrigines = string.Empty;
            detail.DescriptionCuveesDestinations = string.Empty;
            detail.DescriptionFamillesOrigines = string.Empty;
            detail.DescriptionFamillesDestinations = string.Empty;
            detail.Observations = string.Empty;
            detail.Description = string.Empty;

            return detail;
        }

        /// <summary>
        /// Créer les libelles du detail des interventions
        /// </summary>
        /// <param name="interventionCahierCave">L'intervention cahier cave</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="detail">Le cahier cave détail</param>
        /// <param name="estOrigine">true si c'est une origine, false sinon</param>
        private static void CreerLibellesInterventions(InterventionCahierCave interventionCahierCave, CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CahierCaveDetail detail, bool estOrigine)
        {
            // A wrapper without an intervention leaves the detail's side strings as initialised
            // and adds no labels.
            if (interventionCahierCave.Intervention == null)
            {
                return;
            }

            var contenus = new List<InfosContenuPourLibelleCahierCave>();

            // Contenus are gathered only for interventions that carry a movement, a difference or
            // a before-movement operation. Any other intervention leaves the list empty and adds
            // nothing.
            if (!StringHelper.IsNullOrEmpty(interventionCahierCave.Intervention.TypeMvtId) || interventionCahierCave.Intervention.Ecart != null || interventionCahierCave.Intervention.OperationsAvantMouvement.Count > 0)
            {
                if (estOrigine)
                {
                    // Origins draw on several sources, gathered by
                    // AjouterContenuOriginePourLibelleInterventions. Destinations use only the
                    // movement details in destination, each with its quantity.
                    AjouterContenuOriginePourLibelleInterventions(InterventionRules.DonnerMvtsDetailsEnOrigine(interventionCahierCave.Intervention), contenus, interventionCahierCave);
                }
                else
                {
                    var mvtDetails = InterventionRules.DonnerMvtsDetailsEnDestination(interventionCahierCave.Intervention);

                    foreach (var mvtDetail in mvtDetails)
                    {
                        // ContenuApresMvtId names the contenu state after the movement. It is
                        // looked up in the resolved dictionary, and ids missing there are skipped.
                        AjouterContenuQuantiteDansListe(contenus, interventionCahierCave.Contenus, mvtDetail.ContenuApresMvtId, mvtDetail.Quantite, null);
                    }
                }
            }

            if (!contenus.IsNullOrEmpty())
            {
                // Containers with a non-blank code come first, ordered by code with the default
                // culture-aware comparer, and blank codes go last. For example, codes 'B2', '' and
                // 'A1' end up as 'A1', 'B2', ''. Both sorts are stable, so equal codes keep their
                // collection order.
                contenus = contenus.OrderByDescending(contenu => !string.IsNullOrWhiteSpace(contenu.Contenu.ContenantListe.Code)).ThenBy(contenu => contenu.Contenu.ContenantListe.Code).ToList();

                foreach (var contenu in contenus)
                {
                    // Labels are appended in this sorted order, so the origin and destination
                    // strings list containers by code.
                    CreerLibelles(donneesCuverie, donneesGestionCom, detail, contenu, estOrigine);
                }
            }
        }

        /// <summary>
        /// Ajouter les contenus d'origines dans la liste pour créer les libelles
        /// </summary>
        /// <param name="mvtDetails">Les détails du mouvement</param>
        /// <param name="listeContenus">La liste des contenus</param>
        /// <param name="interventionCahierCave">L'intervention cahier cave</param>
        private static void AjouterContenuOriginePourLibelleInterventions(List<MvtDetail> mvtDetails, List<InfosContenuPourLibelleCahierCave> listeContenus, InterventionCahierCave interventionCahierCave)
        {
            // Origins are collected in a fixed order: movement details before the movement,
            // additional product lots, operation details, then the difference. The caller sorts
            // them afterwards, but this order still decides which entry comes first among equal
            // codes.
            foreach (var mvtDetail in mvtDetails)
            {
                AjouterContenuQuantiteDansListe(listeContenus, interventionCahierCave.Contenus, mvtDetail.ContenuAvantMvtId, mvtDetail.Quantite, null);
            }

            // Additional product lots keep their product id. That id makes CreerLibelles write
            // them in the additive format instead of the container format.
            var lotsPdtAdditionnel = InterventionRules.DonnerLotsPdtAdditionnelPourMouvementDivers(interventionCahierCave.Intervention);

            if (!lotsPdtAdditionnel.IsNullOrEmpty())
            {
                foreach (var pdtAdditionnel in lotsPdtAdditionnel)
                {
                    AjouterContenuQuantiteDansListe(listeContenus, interventionCahierCave.Contenus, pdtAdditionnel.ContenuId, pdtAdditionnel.Quantite, pdtAdditionnel.ProduitAdditionnelId);
                }
            }

            // Operation details are used only when there is no movement. They carry no quantity,
            // so they show as container codes with labels only.
            if (interventionCahierCave.Intervention.OperationsAvantMouvement.Count > 0 && StringHelper.IsNullOrEmpty(interventionCahierCave.Intervention.TypeMvtId))
            {
                foreach (var ope in interventionCahierCave.Intervention.OperationsAvantMouvement)
                {
                    foreach (var detail in ope.Details)
                    {
                        AjouterContenuQuantiteDansListe(listeContenus, interventionCahierCave.Contenus, detail.ContenuId, null, null);
                    }
                }
            }

            if (interventionCahierCave.Intervention.Ecart != null)
            {
                // The difference contributes its contenu together with its quantity, which
                // DonnerLibelleQuantite then converts and formats.
                AjouterContenuQuantiteDansListe(listeContenus, interventionCahierCave.Contenus, interventionCahierCave.Intervention.Ecart.ContenuId, interventionCahierCave.Intervention.Ecart.Quantite, null);
            }
        }

        /// <summary>
        /// Ajouter le contenu dans la liste des contenus si il est inséré dans le dictionnaire des contenus
        /// </summary>
        /// <param name="listeContenus">La liste des contenus</param>
        /// <param name="dicoContenuListe">Le dictionnaire contenant tous les contenus</param>
        /// <param name="contenuId">L'identifiant du contenu</param>
        /// <param name="quantite">La quantité du mouvement</param>
        /// <param name="pdtAdditionnelId">L'identifiant du produit additionnel</param>
        private static void AjouterContenuQuantiteDansListe(List<InfosContenuPourLibelleCahierCave> listeContenus, Dictionary<Guid, ContenuListe> dicoContenuListe, Guid? contenuId, decimal? quantite, Guid? pdtAdditionnelId)
        {
            // Skips a null id or one not present in the resolved dictionary, so an unresolved
            // contenu leaves no trace in the labels. The dictionary itself must be non-null.
            if (contenuId.HasValue && dicoContenuListe.ContainsKey(contenuId.Value))
            {
                var contenu = dicoContenuListe[contenuId.Value];
                listeContenus.Add(new InfosContenuPourLibelleCahierCave { Contenu = contenu, PdtAdditionnelId = pdtAdditionnelId, Quantite = quantite });
            }
        }

        /// <summary>
        /// Creer les libelles pour les origines ou détinations
        /// </summary>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="donneesGestionCom">Les données de la gestion com</param>
        /// <param name="detail">Le cahier cave detail</param>
        /// <param name="contenu">Les infomations du créateur de libellés</param>
        /// <param name="estOrigine">true si c'est une origine, false si c'est une destination</param>
        private static void CreerLibelles(CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, CahierCaveDetail detail, InfosContenuPourLibelleCahierCave contenu, bool estOrigine)
        {
            // Reference lookups use FirstOrDefault, so an unknown product, cuvée, vintage or
            // family yields null. The matching entry then shows only the container code, with no
            // parenthesis.
            var produit = donneesCuverie.Produits.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, contenu.Contenu.ProduitId));
            var cuvee = donneesGestionCom.Cuvees.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, contenu.Contenu.CuveeId));
            var millesime = donneesGestionCom.ComptaMatDonneesRef.Millesime.FirstOrDefault(m => GuidHelper.IsEqual(m.Id, contenu.Contenu.MillesimeId));
            var vinAlc = donneesGestionCom.ComptaMatDonneesRef.VinAlc.FirstOrDefault(va => GuidHelper.IsEqual(va.Id, contenu.Contenu.FamPdtId));

            if (estOrigine)
            {
                // An additive entry is written in its own format and never adds product, cuvée,
                // vintage or family text. If the additive is unknown or has no quantity, nothing
                // at all is written for this contenu.
                if (contenu.PdtAdditionnelId.HasValue)
                {
                    var pdtAdditionnel = donneesCuverie.PdtAdditionnels.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, contenu.PdtAdditionnelId.Value));

                    if (pdtAdditionnel != null)
                    {
                        if (contenu.Quantite.HasValue)
                        {
                            string quantite = string.Empty;
                            string uniteContenu = string.Empty;

                            // Products counted in the content unit show their raw quantity with
                            // the kilogram resource label. Others are converted through
                            // ConversionQuantiteUnite with the configured unit, format and unit
                            // label.
                            if (pdtAdditionnel.TypePdtAdditionnel == TypePdtAdditionnelEnum.ProduitUniteContenu)
                            {
                                quantite = contenu.Quantite.Value.ToString(CultureInfo.CurrentCulture);
                                uniteContenu = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuKg");
                            }
                            else
                            {
                                quantite = ConversionQuantiteUnite.ConvertirQuantite(contenu.Quantite.Value, donneesCuverie.ParamUniteContenu).ToString(donneesCuverie.ParamUniteContenu.FormatQuantiteContenu, CultureInfo.CurrentCulture);
                                uniteContenu = donneesCuverie.ParamUniteContenu.LibelleUniteContenu.ToString(CultureInfo.CurrentCulture);
                            }

                            // Each additive entry starts with '; ', whatever precedes it. For
                            // example, additive 'Sucre' with quantity 25 in the kilogram case
                            // appends '; Sucre (25 ' followed by the kilogram label and ')' to
                            // DescriptionOrigines.
                            detail.DescriptionOrigines += string.Format(CultureInfo.CurrentCulture, "; {0} ({1} {2})", pdtAdditionnel.Libelle, quantite, uniteContenu);
                        }
                    }
                }
                else
                {
                    // A regular origin updates five parallel strings. All five add an entry under
                    // the same condition (a container is present), so the n-th entries describe
                    // the same container, apart from additive entries, which go only into
                    // DescriptionOrigines.
                    detail.DescriptionOrigines = DonnerLibelleQuantite(detail.DescriptionOrigines, contenu.Contenu, donneesCuverie, contenu.Quantite);
                    detail.DescriptionProduitOrigines = DonnerLibelleProduit(detail.DescriptionProduitOrigines, contenu.Contenu, produit);
                    detail.DescriptionCuveesOrigines = DonnerLibelleCuvee(detail.DescriptionCuveesOrigines, contenu.Contenu, cuvee);
                    detail.DescriptionMillesimesOrigines = DonnerLibelleMillesime(detail.DescriptionMillesimesOrigines, contenu.Contenu, millesime);
                    detail.DescriptionFamillesOrigines = DonnerLibelleFamille(detail.DescriptionFamillesOrigines, contenu.Contenu, vinAlc);
                }
            }
            else
            {
                // Destinations always use the regular format, so an additive product id has no
                // effect on this side.
                detail.DescriptionDestinations = DonnerLibelleQuantite(detail.DescriptionDestinations, contenu.Contenu, donneesCuverie, contenu.Quantite);
                detail.DescriptionProduitDestinations = DonnerLibelleProduit(detail.DescriptionProduitDestinations, contenu.Contenu, produit);
                detail.DescriptionCuveesDestinations = DonnerLibelleCuvee(detail.DescriptionCuveesDestinations, contenu.Contenu, cuvee);
                detail.DescriptionMillesimesDestinations = DonnerLibelleMillesime(detail.DescriptionMillesimesDestinations, contenu.Contenu, millesime);
                detail.DescriptionFamillesDestinations = DonnerLibelleFamille(detail.DescriptionFamillesDestinations, contenu.Contenu, vinAlc);
            }
        }

        /// <summary>
        /// Donner le libelle de la quantité
        /// </summary>
        /// <param name="libelleDetail">Le libelle du detail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="quantite">La quantité</param>
        /// <returns>Le libelle</returns>
        private static string DonnerLibelleQuantite(string libelleDetail, ContenuListe contenu, CuverieDonneesRef donneesCuverie, decimal? quantite)
        {
            // With no quantity, the parenthesis is dropped. Otherwise the quantity is converted,
            // formatted, and the unit label is appended directly, so a formatted '12.5' with unit
            // label 'hl' gives 'C12 (12.5hl)'.
            return DonnerLibelle(libelleDetail, contenu, !quantite.HasValue ? string.Empty : ConversionQuantiteUnite.ConvertirQuantite(quantite.Value, donneesCuverie.ParamUniteContenu).ToString(donneesCuverie.ParamUniteContenu.FormatQuantiteContenu, CultureInfo.CurrentCulture) + donneesCuverie.ParamUniteContenu.LibelleUniteContenu.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Donner le libelle du produit
        /// </summary>
        /// <param name="libelleDetail">Le libelle du detail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="produit">Le produit</param>
        /// <returns>Le libelle</returns>
        private static string DonnerLibelleProduit(string libelleDetail, ContenuListe contenu, Produit produit)
        {
            // Shows the product label, or nothing when the product is unknown, in which case only
            // the container code is added.
            return DonnerLibelle(libelleDetail, contenu, produit == null ? string.Empty : produit.Libelle);
        }

        /// <summary>
        /// Donner le libelle de la cuvee
        /// </summary>
        /// <param name="libelleDetail">Le libelle du detail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="cuvee">La cuvee</param>
        /// <returns>Le libelle</returns>
        private static string DonnerLibelleCuvee(string libelleDetail, ContenuListe contenu, Cuvee cuvee)
        {
            return DonnerLibelle(libelleDetail, contenu, cuvee == null ? string.Empty : cuvee.Libelle);
        }

        /// <summary>
        /// Donner le libelle du millesime
        /// </summary>
        /// <param name="libelleDetail">Le libelle du detail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="millesime">Le millesime</param>
        /// <returns>Le libelle</returns>
        private static string DonnerLibelleMillesime(string libelleDetail, ContenuListe contenu, Millesime millesime)
        {
            // Vintages show their Code rather than a label.
            return DonnerLibelle(libelleDetail, contenu, millesime == null ? string.Empty : millesime.Code);
        }

        /// <summary>
        /// Donner le libelle de la famille
        /// </summary>
        /// <param name="libelleDetail">Le libelle du detail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="vinAlc">Le VinAlc</param>
        /// <returns>Le libelle</returns>
        private static string DonnerLibelleFamille(string libelleDetail, ContenuListe contenu, VinAlc vinAlc)
        {
            return DonnerLibelle(libelleDetail, contenu, vinAlc == null ? string.Empty : vinAlc.Libelle);
        }

        /// <summary>
        /// Donner le libelle du détail
        /// </summary>
        /// <param name="libelleDetail">Le libelle actuel du détail</param>
        /// <param name="contenu">Le contenu liste</param>
        /// <param name="libelle">Le libelle</param>
        /// <returns>Un libelle</returns>
        private static string DonnerLibelle(string libelleDetail, ContenuListe contenu, string libelle)
        {
            // Nothing is appended when the contenu or its container is missing, so the running
            // label comes back unchanged.
            if (contenu != null && contenu.ContenantListe != null)
            {
                // '; ' separates entries. For example, '' with code 'C12' and label 'Merlot' gives
                // 'C12 (Merlot)'; then code 'C3' with an empty label gives 'C12 (Merlot); C3'.
                if (!EnumerableHelper.IsEmpty(libelleDetail))
                {
                    libelleDetail += "; ";
                }

                libelleDetail += contenu.ContenantListe.Code + (EnumerableHelper.IsNullOrEmpty(libelle) ? string.Empty : " (" + libelle + ")");

                return libelleDetail;
            }

            return libelleDetail;
        }

        /// <summary>
        /// Transformer une entretien en liste cahier cave detail
        /// </summary>
        /// <param name="entretien">L'entretien</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="dictionnaireCodeContenant">Dictionnaire avec l'identifiant du ContenuId en clé et la propriété Code de ContenantListe en valeur</param>
        /// <param name="dictionnaireCodeGroupeContenant">Dictionnaire avec l'identifiant du GroupeContenantId en clé et la propriété Code de ContenantListe en valeur</param>
        /// <returns>Le cahier cave detail</returns>
        public static List<CahierCaveDetail> TransformerEntretienEnListeCahierCaveDetail(Entretien entretien, CuverieDonneesRef donneesCuverie, Dictionary<Guid, string> dictionnaireCodeContenant, Dictionary<Guid, string> dictionnaireCodeGroupeContenant)
        {
            // donneesCuverie may be null here. The two code dictionaries are read only when the
            // entry has neither buildings nor materials.
            Requires.NotNull(entretien, "entretien");

            var detailsCahierCave = new List<CahierCaveDetail>();
            CahierCaveDetail detail = null;

            // Builds one row per entry detail, all sharing the entry's date, id, type and origin
            // description. An entry with no details yields no rows.
            foreach (var entretienDetail in entretien.Detail)
            {
                detail = new CahierCaveDetail
                {
                    Dt = entretien.DateEntretien,
                    DtSaisie = entretien.DtHeureSaisie,
                    TravailEnCaveId = entretien.Id
                };

                // The row type follows a priority: containers or container groups mean Nettoyage,
                // otherwise materials mean Maintenance, otherwise the row is a general Entretien.
                if (!entretien.ContenuGroupeContenant.IsNullOrEmpty())
                {
                    detail.TypeCahierCave = TypeCahierCaveDetailEnum.Nettoyage;
                }
                else if (!entretien.Materiels.IsNullOrEmpty())
                {
                    detail.TypeCahierCave = TypeCahierCaveDetailEnum.Maintenance;
                }
                else
                {
                    detail.TypeCahierCave = TypeCahierCaveDetailEnum.Entretien;
                }

                if (!entretienDetail.CollaborateursId.IsNullOrEmpty())
                {
                    // Charger les collaborateurs du détail
                    detail.Collaborateurs.AddRange(entretienDetail.CollaborateursId);
                }
                else
                {
                    // Sinon, charger les collaborateurs parents
                    detail.Collaborateurs.AddRange(entretien.CollaborateursId);
                }

                // Without reference data, the description is left unset; the origin descriptions
                // below then name no buildings or equipment.
                if (donneesCuverie != null)
                {
                    var descriptions = new List<string>();

                    // The type, product and material labels are joined with ' - ' in that order,
                    // each only when its id is set. Each id is expected to be present in its
                    // reference list for Find to return an entry.
                    if (entretienDetail.TypeEntretienId.HasValue)
                    {
                        descriptions.Add(donneesCuverie.TypesEntretiens.Find(type => GuidHelper.IsEqual(type.Id, entretienDetail.TypeEntretienId.Value)).Libelle);
                    }

                    if (entretienDetail.ProduitEntretienId.HasValue)
                    {
                        descriptions.Add(donneesCuverie.ProduitsEntretiens.Find(produit => GuidHelper.IsEqual(produit.Id, entretienDetail.ProduitEntretienId.Value)).Libelle);
                    }

                    if (entretienDetail.MaterielId.HasValue)
                    {
                        descriptions.Add(donneesCuverie.Materiels.Find(materiel => GuidHelper.IsEqual(materiel.Id, entretienDetail.MaterielId.Value)).Libelle);
                    }

                    detail.Description = string.Join(" - ", descriptions);
                }

                // The origin text depends only on the entry, not on the detail, so every row of
                // one entry gets the same string. It is recomputed for each detail.
                detail.DescriptionOrigines = AlimenterDescriptionsOriginesCahierCaveDetailParEntretien(entretien, donneesCuverie, dictionnaireCodeContenant, dictionnaireCodeGroupeContenant);
                detailsCahierCave.Add(detail);
            }

            return detailsCahierCave;
        }

        /// <summary>
        /// Alimenter les descriptions d'origines du détail en cahier cave pour un entretien
        /// </summary>
        /// <param name="entretien">L'entretien</param>
        /// <param name="donneesCuverie">Les données de la cuverie</param>
        /// <param name="dictionnaireCodeContenant">Dictionnaire avec l'identifiant du ContenuId en clé et la propriété Code de ContenantListe en valeur</param>
        /// <param name="dictionnaireCodeGroupeContenant">Dictionnaire avec l'identifiant du GroupeContenantId en clé et la propriété Code de ContenantListe en valeur</param>
        /// <returns>La description des origines</returns>
        private static string AlimenterDescriptionsOriginesCahierCaveDetailParEntretien(Entretien entretien, CuverieDonneesRef donneesCuverie, Dictionary<Guid, string> dictionnaireCodeContenant, Dictionary<Guid, string> dictionnaireCodeGroupeContenant)
        {
            var descriptionOrigineCahierCaveDetail = string.Empty;
            var listeDescriptions = new List<string>();

            // Buildings take priority over materials, and both over containers; only the first
            // non-empty kind is described. Without reference data, a building or material entry
            // therefore yields an empty origin string.
            if (!entretien.Batiments.IsNullOrEmpty())
            {
                if (donneesCuverie != null)
                {
                    foreach (var batimentEntretien in entretien.Batiments)
                    {
                        // Buildings show their Nom. Each building id must exist in
                        // donneesCuverie.Batiments for Find to return one.
                        listeDescriptions.Add(donneesCuverie.Batiments.Find(batiment => GuidHelper.IsEqual(batiment.Id, batimentEntretien.BatimentId)).Nom);
                    }
                }
            }
            else if (!entretien.Materiels.IsNullOrEmpty())
            {
                if (donneesCuverie != null)
                {
                    foreach (var materielEntretenu in entretien.Materiels)
                    {
                        listeDescriptions.Add(donneesCuverie.Materiels.Find(materiel => GuidHelper.IsEqual(materiel.Id, materielEntretenu.MaterielId)).Libelle);
                    }
                }
            }
            else
            {
                // Tracks the group ids already written, so each container group appears once even
                // when several of its contenus are listed.
                var listeGroupeContenantId = new List<Guid>();

                foreach (var contenuGroupeContenant in entretien.ContenuGroupeContenant)
                {
                    var codeContenant = string.Empty;

                    if (contenuGroupeContenant.GroupeContenantsId.HasValue)
                    {
                        if (listeGroupeContenantId.Contains(contenuGroupeContenant.GroupeContenantsId.Value))
                        {
                            // Dans Option plein sol, s'il y a deux cuves identiques, cela va ajouter plusieurs fois le même code de groupe contenant
                            // d'où l'absolute nécessité de cette condition pour insérer le code qu'une seule fois
                            continue;
                        }

                        // TryGetValue leaves codeContenant null on a miss. The group id is
                        // recorded anyway, so later members of the same group are skipped as well.
                        dictionnaireCodeGroupeContenant.TryGetValue(contenuGroupeContenant.GroupeContenantsId.Value, out codeContenant);
                        listeGroupeContenantId.Add(contenuGroupeContenant.GroupeContenantsId.Value);
                    }
                    else if (contenuGroupeContenant.ContenuId.HasValue)
                    {
                        // A contenu outside any group is looked up by its own id in the container
                        // code dictionary, and no deduplication applies to it.
                        dictionnaireCodeContenant.TryGetValue(contenuGroupeContenant.ContenuId.Value, out codeContenant);
                    }

                    // Only codes that pass the emptiness check are listed. For example, group G
                    // with code 'GRP1' and two members, plus a lone contenu with code 'C4', give
                    // 'GRP1; C4'.
                    if (!EnumerableHelper.IsEmpty(codeContenant))
                    {
                        listeDescriptions.Add(codeContenant);
                    }
                }
            }

            descriptionOrigineCahierCaveDetail = string.Join("; ", listeDescriptions);

            return descriptionOrigineCahierCaveDetail;
        }

        /// <summary>
        /// Donner le type d'intervention
        /// </summary>
        /// <param name="intervention">L'intervention</param>
        /// <returns>Le type de l'intervention</returns>
        private static TypeCahierCaveDetailEnum DonnerType(Intervention intervention)
        {
            // Without a movement code, a difference takes precedence. Anything else is treated as
            // an operation, even when no operations are attached.
            if (StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                if (intervention.Ecart != null)
                {
                    return TypeCahierCaveDetailEnum.Ecart;
                }

                return TypeCahierCaveDetailEnum.Operation;
            }
            else
            {
                string typeMvtId = intervention.TypeMvtId;

                // Codes are matched case-insensitively against the CuverieCst.TypeMvt constants.
                // An unlisted code, such as CuverieCst.TypeMvt.RegroupementBarriques, falls
                // through to Rien.
                if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Apport;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Assemblage;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Chaptalisation;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Degorgement;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.FonteSucre;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.InventaireDepart;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.MiseBt;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Perte;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Remplissage;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Sortie;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.Transfert;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
                {
                    return TypeCahierCaveDetailEnum.EntreeStock;
                }
            }

            // Reached only with a movement code that matches none of the twelve compared
            // constants.
            return TypeCahierCaveDetailEnum.Rien;
        }

        /// <summary>
        /// Donner les identifiants des contenus d'une intervention
        /// </summary>
        /// <param name="intervention">L'intervention</param>
        /// <returns>les identifiants des contenus d'une intervention</returns>
        public static List<Guid> DonnerListeContenusIdsIntervention(Intervention intervention)
        {
            // A null intervention gives an empty list rather than null, so callers can iterate the
            // result directly.
            if (intervention != null)
            {
                // Origin and destination ids are concatenated without deduplication, so a contenu
                // on both sides of a movement appears twice.
                var contenusIds = InterventionRules.DonnerContenusOriginesAvantMvtIds(intervention).ToList();
                contenusIds.AddRange(InterventionRules.DonnerContenusDestinationApresMvtIds(intervention));

                if (intervention.Ecart != null)
                {
                    contenusIds.Add(intervention.Ecart.ContenuId);
                }

                // Operation-only contenus are added only when there is no movement. This matches
                // the labelling, which reads operation details only in that case.
                if (StringHelper.IsNullOrEmpty(intervention.TypeMvtId) && intervention.OperationsAvantMouvement.Count > 0)
                {
                    contenusIds.AddRange(InterventionRules.DonnerContenusAvantMvtOperationsSeulesIds(intervention));
                }

                return contenusIds;
            }

            return new List<Guid>();
        }

        /// <summary>
        /// Vérifier si le dictionnaires des contenants par contenuId possède bien tous les contenuIds et créer le dictionnaire des contenus
        /// </summary>
        /// <param name="dicoTousContenusParContenuId">Le dictionnaire des contenus par contenu id</param>
        /// <param name="dicoContenus">Le dictionnaire des contenus pour le cahier de cave à remplir</param>
        /// <param name="listeContenuIds">La liste des identifiants de contenus à vérifier</param>
        /// <param name="date">Date des mouvements</param>
        /// <returns>true s'il manque un contenu, false sinon</returns>
        public static bool PossedeContenuManquantDansDicoContenus(Dictionary<Guid, List<ContenuListe>> dicoTousContenusParContenuId, Dictionary<Guid, ContenuListe> dicoContenus, IEnumerable<Guid> listeContenuIds, DateTime date)
        {
            Requires.NotNull(listeContenuIds, "listeContenuIds");
            Requires.NotNull(dicoTousContenusParContenuId, "dicoTousContenusParContenuId");
            Requires.NotNull(dicoContenus, "dicoContenus");

            var contenuManquant = false;

            foreach (var contenuId in listeContenuIds)
            {
                // The loop stops at the first id absent from the version dictionary, clears
                // dicoContenus and reports true. An empty id list returns false and leaves
                // dicoContenus untouched.
                contenuManquant = !dicoTousContenusParContenuId.ContainsKey(contenuId);

                if (contenuManquant)
                {
                    dicoContenus.Clear();
                    break;
                }
                else
                {
                    // Ids already present in dicoContenus keep the version resolved first and are
                    // not re-resolved against this date.
                    if (!dicoContenus.ContainsKey(contenuId))
                    {
                        // Prendre le contenu modifié le plus récemment à la date des interventions ou avant
                        var contenu = dicoTousContenusParContenuId[contenuId].Where(c => DateTime.Compare(c.DateModification.Value, date) <= 0).OrderByDescending(c => c.DateModification).FirstOrDefault();

                        // Sinon, prendre la modification la plus récente trouvée
                        if (contenu == null)
                        {
                            // Fallback for when every version was modified after the date. With
                            // versions modified on day 1 and day 10, date day 5 picks the day 1
                            // version, while date day 0 finds none and falls back to the day 10
                            // version.
                            contenu = dicoTousContenusParContenuId[contenuId].OrderByDescending(c => c.DateModification).FirstOrDefault();
                        }

                        // The ContainsKey check above keeps Add from meeting a duplicate key,
                        // which Dictionary.Add would reject with an exception.
                        dicoContenus.Add(contenuId, contenu);
                    }
                }
            }

            return contenuManquant;
        }

        /// <summary>
        /// Ajouter tous les contenus aux dictionnaires pour la création du cahier de cave
        /// </summary>
        /// <param name="dicoContenusParContenuId">Le dictionnaire des contenus indexé au contenuId</param>
        /// <param name="dictionnaire">Le dictionnaire des contenus pour les interventions en cave</param>
        /// <param name="listeContenus">La liste où les contenus vont être ajouté</param>
        public static void AjouterContenusAuxDictionnaires(Dictionary<Guid, List<ContenuListe>> dicoContenusParContenuId, Dictionary<Guid, ContenuListe> dictionnaire, List<ContenuListe> listeContenus)
        {
            Requires.NotNull(listeContenus, "listeContenus");
            Requires.NotNull(dictionnaire, "dictionnaire");
            Requires.NotNull(dicoContenusParContenuId, "dicoContenusParContenuId");

            // For each contenu, the first occurrence of its id goes into the flat dictionary,
            // while every occurrence is appended to that id's version list.
            // PossedeContenuManquantDansDicoContenus later picks from that list by date.
            foreach (var contenu in listeContenus)
            {
                if (!dictionnaire.ContainsKey(contenu.Id))
                {
                    dictionnaire.Add(contenu.Id, contenu);
                }

                if (!dicoContenusParContenuId.ContainsKey(contenu.Id))
                {
                    dicoContenusParContenuId[contenu.Id] = new List<ContenuListe>();
                }

                dicoContenusParContenuId[contenu.Id].Add(contenu);
            }
        }

        /// <summary>
        /// Donne la liste des types mouvements à ignorer
        /// </summary>
        /// <param name="possedeModuleEffervescentsActif">true pour dire que le module effervescents est actif, false sinon</param>
        /// <param name="possedeModuleApporteursActifs">true pour dire que le module apporteur est actif, false sinon</param>
        /// <returns>Une liste de type de mouvement</returns>
        public static List<string> DonnerTypesMouvementsAIgnorer(bool possedeModuleEffervescentsActif, bool possedeModuleApporteursActifs)
        {
            // RegroupementBarriques movements are always ignored, and exactly one of Remplissage
            // or Apport is ignored, depending on the contributor module. For example,
            // effervescents off and contributors on give RegroupementBarriques, Remplissage,
            // Degorgement, FonteSucre.
            var listeMouvementAIgnorer = new List<string> { CuverieCst.TypeMvt.RegroupementBarriques };

            if (possedeModuleApporteursActifs)
            {
                listeMouvementAIgnorer.Add(CuverieCst.TypeMvt.Remplissage);
            }
            else
            {
                listeMouvementAIgnorer.Add(CuverieCst.TypeMvt.Apport);
            }

            // Degorgement and FonteSucre movements are ignored unless the effervescent module is
            // active.
            if (!possedeModuleEffervescentsActif)
            {
                listeMouvementAIgnorer.Add(CuverieCst.TypeMvt.Degorgement);
                listeMouvementAIgnorer.Add(CuverieCst.TypeMvt.FonteSucre);
            }

            return listeMouvementAIgnorer;
        }

        #region Fonctions TransformerXEnY
        /// <summary>
        /// A null or empty entry list yields an empty result. Each entry may contribute several
        /// rows, one per detail.
        /// </summary>
        public static List<CahierCaveDetail> TransformerListeEntretiensEnListeCahierCave(List<Entretien> listeEntretiens, CuverieDonneesRef donneesCuverie, Dictionary<Guid, string> dictionnaireCodeContenant, Dictionary<Guid, string> dictionnaireCodeGroupeContenant)
        {
            var listeCahierCaveDetails = new List<CahierCaveDetail>();

            if (EnumerableHelper.IsNotNullOrEmpty(listeEntretiens))
            {
                foreach (var entretien in listeEntretiens)
                {
                    listeCahierCaveDetails.AddRange(CahierCaveRules.TransformerEntretienEnListeCahierCaveDetail(entretien, donneesCuverie, dictionnaireCodeContenant, dictionnaireCodeGroupeContenant));
                }
            }

            return listeCahierCaveDetails;
        }

        /// <summary>
        /// Wraps the single-analysis transform. Null or empty input gives an empty list, and the
        /// rows keep the input order.
        /// </summary>
        public static List<CahierCaveDetail> TransformerListeAnalysesEnListeCahierCave(CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, List<AnalyseCahierCave> analyses, CultureInfo language)
        {
            var listeAnalysesCahierCaves = new List<CahierCaveDetail>();

            if (EnumerableHelper.IsNotNullOrEmpty(analyses))
            {
                foreach (var analyse in analyses)
                {
                    var analyseTransforméeEnCahierCave = TransformerAnalyseEnCahierCaveDetail(analyse, donneesCuverie, donneesGestionCom, language);
                    listeAnalysesCahierCaves.Add(analyseTransforméeEnCahierCave);
                }
            }

            return listeAnalysesCahierCaves;
        }

        /// <summary>
        /// Wraps the single-fermentation transform in the same way, returning an empty list for
        /// null or empty input.
        /// </summary>
        public static List<CahierCaveDetail> TransformerListeFermentationsEnListeCahierCaves(CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, List<FermentationCahierCave> fermentations, CultureInfo language)
        {
            var listeCahierCaveDetails = new List<CahierCaveDetail>();

            if (EnumerableHelper.IsNotNullOrEmpty(fermentations))
            {
                foreach (var fermentation in fermentations)
                {
                    var fermentationTransforméeEnCahierCave = TransformerFermentationEnCahierCaveDetail(fermentation, donneesCuverie, donneesGestionCom, language);
                    listeCahierCaveDetails.Add(fermentationTransforméeEnCahierCave);
                }
            }

            return listeCahierCaveDetails;
        }

        /// <summary>
        /// Wraps the single-tasting transform in the same way; tastings are not filtered here
        /// beyond the input list itself.
        /// </summary>
        public static List<CahierCaveDetail> TransformerListeDegustationsEnListeCahierCaves(CuverieDonneesRef donneesCuverie, GestionComDonneesRef donneesGestionCom, List<DegustationCahierCave> degustations, CultureInfo language)
        {
            var listeDegustationCahierCaveDetails = new List<CahierCaveDetail>();

            if (EnumerableHelper.IsNotNullOrEmpty(degustations))
            {
                foreach (var degustation in degustations)
                {
                    var degustationTransforméeEnCahierCave = TransformerDegustationEnCahierCaveDetail(degustation, donneesCuverie, donneesGestionCom, language);
                    listeDegustationCahierCaveDetails.Add(degustationTransforméeEnCahierCave);
                }
            }

            return listeDegustationCahierCaveDetails;
        }

        /// <summary>
        /// Each intervention adds at most one row, because each branch ends with continue or is the
        /// last one. The load flags of the filter decide which branch, if any, takes it.
        /// </summary>
        public static List<CahierCaveDetail> TransformerListeInterventionsEnListeCahierCave(CahierCaveFiltre cahierCavefiltre, CuverieDonneesRef donneesCuverie, IList<InterventionCahierCave> listeInterventions, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            Requires.NotNull(cahierCavefiltre, "cahierCavefiltre");
            Requires.NotNull(listeInterventions, "listeInterventions");

            var listeCahierCaveDetails = new List<CahierCaveDetail>();

            foreach (var interventionCahierCave in listeInterventions)
            {
                var intervention = interventionCahierCave.Intervention;

                // Mouvements
                if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId) && cahierCavefiltre.ChargerMouvements)
                {
                    // When movements are loaded, any intervention with a movement is taken here,
                    // whatever operations or difference it also carries.
                    RenseignerCaveDetailIntervention(listeCahierCaveDetails, donneesCuverie, interventionCahierCave, donneesGestionCom, language);
                    continue;
                }

                // Opérations
                if (intervention.OperationsAvantMouvement.Count > 0
                    && cahierCavefiltre.ChargerOperations
                    && ((!cahierCavefiltre.ChargerMouvements && StringHelper.IsNullOrEmpty(intervention.TypeMvtId)) || cahierCavefiltre.ChargerMouvements))
                {
                    // This branch only ever adds interventions without a movement: with movements
                    // loaded, those with a movement were handled above; without, the condition
                    // requires an empty movement code. A movement with operations is therefore not
                    // listed when only operations are loaded.
                    RenseignerCaveDetailIntervention(listeCahierCaveDetails, donneesCuverie, interventionCahierCave, donneesGestionCom, language);
                    continue;
                }

                // Ecart
                if (intervention.Ecart != null && cahierCavefiltre.ChargerEcarts)
                {
                    // A difference is listed only when differences are loaded and no earlier
                    // branch took the intervention.
                    RenseignerCaveDetailIntervention(listeCahierCaveDetails, donneesCuverie, interventionCahierCave, donneesGestionCom, language);
                }
            }

            return listeCahierCaveDetails;
        }

        private static void RenseignerCaveDetailIntervention(List<CahierCaveDetail> listeDetails, CuverieDonneesRef donneesCuverie, InterventionCahierCave interventionCahierCave, GestionComDonneesRef donneesGestionCom, CultureInfo language)
        {
            // Appends the transformed row at the end, so the output order follows the order of the
            // input interventions.
            CahierCaveDetail detail = TransformerInterventionEnCahierCaveDetail(interventionCahierCave, donneesCuverie, donneesGestionCom, language);
            listeDetails.Add(detail);
        }
        #endregion

        /// <summary>
        /// Pairs a resolved contenu with the optional quantity and additive product id that
        /// CreerLibelles needs. A set PdtAdditionnelId switches origin labelling to the additive
        /// format.
        /// </summary>
        private class InfosContenuPourLibelleCahierCave
        {
            public ContenuListe Contenu { get; set; }

            /// <summary>
            /// Null for analyses, fermentations, tastings and operation details, which then show no
            /// quantity in their labels.
            /// </summary>
            public decimal? Quantite { get; set; }

            public Guid? PdtAdditionnelId { get; set; }
        }
    }
}
