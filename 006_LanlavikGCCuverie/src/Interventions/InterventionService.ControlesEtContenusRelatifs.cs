using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using System.Transactions;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe contenant la définition des services de Cuverie de type InterventionXX
    /// </summary>
    public partial class InterventionService
    {
        #region Get

       
        /// <summary>
        /// Contrôle si l'intervention liée à l'intervention contient des contenus qui ont une descendance
        /// </summary>
        /// <param name="interventionId">Id de l'intervention (correspondant à l'écart)</param>
        /// <param name="br">BusinessResult dans lequel rapporter les erreurs</param>
        private void ControlerSuppressionInterventionDeTypeEcart(Guid interventionId, BusinessResult br)
        {
            //Charger les infos utiles pour les recul du volume du contenant liés à l'écart
            var brChargerIntervention = new BusinessResult();
            var intervention = Lanlavik.GC.Cuverie.Interventions.DAL.InterventionDAL.ChargerInterventionParId(interventionId, InterventionInfosAChargerEnum.Ecart, brChargerIntervention);
            br.Merge(brChargerIntervention);
            // A null intervention returns without adding any error, so deletion is not blocked in
            // that case.
            if (brChargerIntervention.IsSuccess == false || intervention == null) return;

            //Sous controle contenu non utilisé s'il y a bien un contenu a supprimer dans l'écart ('écart 2 contenus)
            if (intervention.Ecart != null)
            {
               // br is passed directly, so a failure inside the call is checked on br itself
               // rather than on a separate result.
               var resultContenuAvecDescendance =  IndiquerSiContenuEcartAUneDescendance(intervention.Ecart, br);
               if (br.IsSuccess == false) return;

                //Si le contenu lié à l'intervention est utilisé, on ne peut pas supprimer (renvoyer une erreur)
                if (resultContenuAvecDescendance == true)
                {
                    // This error is attached to the Ecart property so the caller can show it on
                    // that field.
                    br.AddError(() => intervention.Ecart, BusinessErrorKindsCuverie.MvtDetails.ContenuAUneDescendance, BusinessErrorResCuverie.Ecarts.SuppressionImpossibleContenuAUneDescendance);
                    return;
                }
            }
        }

        /// <summary>
        /// Contrôle si le mouvement lié à l'intervention contient des lots qui ont une descendance
        /// </summary>
        /// <param name="mvtId">Id du mouvement</param>
        /// <param name="listeInterventionsASupprimer">Liste des interventions ayant au moins un contenu avec une descendance</param>
        /// <param name="br">BusinessResult dans lequel rapporter les erreurs</param>
        private void ControlerSuppressionMouvement(Guid mvtId, List<Intervention> listeInterventionsASupprimer, BusinessResult br)
        {
            var traçabiliteService = new TraçabiliteService();

            #region Bornes d'entrée 

            var brChargerTraça = traçabiliteService.ChargerTraçabiliteParMouvementId(mvtId);
            br.Merge(brChargerTraça);
            if (br.IsSuccess == false) return;

            #endregion

            #region descendance par arcs

            var visiteurTraçabilite = new VisiteurTraçabiliteListeMouvements();

            // Only arcs with a positive quantity count as descendance. A zero-quantity arc does
            // not block deletion.
            var listeFilsIds = brChargerTraça.Value.Arcs
                .Where(arc => arc.Quantite > 0)
                .Select(arc => arc.FilsId)
                .Distinct();

            // listeFilsIds is a deferred query, so it is re-enumerated for every contenu tested
            // here. Only contents of type Lot are followed.
            var listeContenusLotsAvecDescendances = brChargerTraça.Value.Contenus
                .Where(contenu => listeFilsIds.Contains(contenu.Id) && contenu.TypeContenu == TypeContenuEnum.Lot);

            //Parcourir chaque contenu de type lot
            var listeContenusIds = new HashSet<Guid>();
            foreach (var contenuLot in listeContenusLotsAvecDescendances)
            {
                var brChargerContenu = traçabiliteService.ChargerDescendanceComplete(contenuLot.Id);
                br.Merge(brChargerContenu);
                if (br.IsSuccess == false) return;

                var arbre = TraçabiliteRules.ConstruireArbre(contenuLot, brChargerContenu.Value.Contenus, brChargerContenu.Value.Arcs);

                // The same visitor is reused for every lot, so ListeMouvements accumulates the
                // descendant movements of all lots together.
                TraçabiliteRules.ParcourirArbreEnLargeur(visiteurTraçabilite, arbre, sensParcours: SensParcours.Filiation);

                var contenusIds = brChargerContenu.Value.Arcs
                .Where(arc => arc.Quantite > 0)
                .Select(arc => arc.FilsId)
                .Distinct().ToList();
                // The lot itself is added so that écarts recorded directly on it are also found,
                // not only those on its descendants.
                contenusIds.Add(contenuLot.Id);
                var brC = EcartService.DonnerEcartsQuiSontInterventionsParContenusIds(contenusIds);
                br.Merge(brC);
                if (br.IsSuccess == false) return;

                // The HashSet removes ids returned for several lots, so each écart intervention is
                // loaded only once below.
                foreach (var contenuId in brC.Value)
                {
                    listeContenusIds.Add(contenuId);
                }
            }

            // The cascade is signalled when there is at least one descendant movement or at least
            // one linked écart. With neither, br keeps no violation and the list stays empty.
            if (visiteurTraçabilite.ListeMouvements.Count > 0 || listeContenusIds.Count > 0)
            {
                // The violation is added before the interventions are loaded. If a load fails
                // afterwards, br still carries it together with the load error.
                br.Violations.Add(BusinessErrorKindsCuverie.Interventions.SuppressionInterventionsEnCascade, BusinessViolationLevel.Error);

                foreach (var mvt in visiteurTraçabilite.ListeMouvements)
                {
                    var brChargerIntervention = new BusinessResult();
                    var intervention = Lanlavik.GC.Cuverie.Interventions.DAL.InterventionDAL.ChargerInterventionParMouvementId(mvt, InterventionInfosAChargerEnum.Ecart, brChargerIntervention);
                    br.Merge(brChargerIntervention);
                    // On failure the method stops right away. listeInterventionsASupprimer may
                    // then already hold the interventions loaded before the failing one.
                    if (brChargerIntervention.IsSuccess == false) return;

                    listeInterventionsASupprimer.Add(intervention);
                }

                foreach (var contenuId in listeContenusIds)
                {
                    var brChargerIntervention = new BusinessResult();
                    // The ids returned by DonnerEcartsQuiSontInterventionsParContenusIds are
                    // loaded here as intervention ids, not as contenu ids.
                    var intervention = Lanlavik.GC.Cuverie.Interventions.DAL.InterventionDAL.ChargerInterventionParId(contenuId, InterventionInfosAChargerEnum.Ecart, brChargerIntervention);
                    br.Merge(brChargerIntervention);
                    if (brChargerIntervention.IsSuccess == false) return;

                    listeInterventionsASupprimer.Add(intervention);
                }

                //Récupérer les descriptions de contenu et la date des opérations liés aux ecarts
                foreach (var intervention in listeInterventionsASupprimer)
                {
                    BusinessResult brCompleterInterventionAvecDescriptions;
                    // Each intervention gets its contenu descriptions and operation date only
                    // after both loops have finished, so the ones from movements and the ones from
                    // écarts are completed alike.
                    CompleterInterventionAvecDescriptions(intervention, out brCompleterInterventionAvecDescriptions);
                    br.Merge(brCompleterInterventionAvecDescriptions); if (brCompleterInterventionAvecDescriptions.IsSuccess == false) return;
                }
            }
            #endregion
        }
        #endregion

        #region Save

        /// <summary>
        /// Methode permettant de recuperer le numero d'apport du dernier apport saisi.
        /// </summary>
        /// <returns>Numero du dernier apport saisi.</returns>
        public BusinessResult<string> ObtenirNrDernierApportSaisi()
        {
            return DAL.InterventionDAL.ObtenirNrDernierApportSaisi();
        }

        /// <summary>
        /// Permet de supprimer les lots de vendange.
        /// </summary>
        /// <param name="intervention">Intervention.</param>
        /// <returns>BusinessResult dans lequel les erreurs/violations seront rapportées.</returns>
        private BusinessResult SupprimerLotsVendangePourIntervention(Intervention intervention)
        {
            var br = new BusinessResult();
          
            IEnumerable<Guid> lotsVendangeIds = null;
            // object.Equals accepts a null TypeMvtId without throwing. Only Remplissage and Apport
            // carry harvest lots. Any other type leaves the ids null.
            if (object.Equals(CuverieCst.TypeMvt.Remplissage, intervention.TypeMvtId)
                && intervention.Remplissage.LotsVendanges.Count > 0)
            {
                // Select is lazy, so the ids are read from LotsVendanges at the moment the
                // deletion service enumerates them.
                lotsVendangeIds = intervention.Remplissage.LotsVendanges.Select(lotVendange => lotVendange.Id);
            }
            else if (object.Equals(CuverieCst.TypeMvt.Apport, intervention.TypeMvtId) 
                && intervention.Apport.LotsVendanges.Count > 0)
            {
                lotsVendangeIds = intervention.Apport.LotsVendanges.Select(lotVendange => lotVendange.Id);
            }

            // Covers both the null case and the empty case. When there is nothing to delete, the
            // method returns a fresh BusinessResult with no error.
            if (!lotsVendangeIds.IsNullOrEmpty())
            {
                var lotVendangeService = new LotVendangeService();
                br = lotVendangeService.SupprimerLotsVendangeParIds(lotsVendangeIds);
            }
            return br;
        }

        /// <summary>
        /// Permet de savoir si la date d'intervention est comprise dans la zone de validité des opérations.
        /// </summary>
        /// <param name="intervention">Intervention.</param>
        /// <returns>Le BusinessResult dans lequel sera rapportée l'éventuelle erreur.</returns>
        private BusinessResult ControlerCoherenceDateInterventionContenusOperations(Intervention intervention)
        {
            var br = new BusinessResult();
            var contenusIds = new HashSet<Guid>();

            // Contenus de l'intervention (opérations avant et après).
            foreach (var operation in intervention.OperationsAvantMouvement.Union(intervention.OperationsApresMouvement))
            {
                foreach (var detail in operation.Details)
                {
                    // Details without a contenu are skipped, and the HashSet keeps each contenu
                    // only once even when several operations share it.
                    if (detail.ContenuId.HasValue)
                    {
                        contenusIds.Add((Guid)detail.ContenuId);
                    }
                }   
            }

            var traceService = new TraçabiliteService();

            // The validity window runs from the most recent creation date among these contents to
            // the oldest emptying date. For example, contents created on 3 and 10 March and
            // emptied on 20 and 25 March give a window of 10 to 20 March.
            var dateCreationPlusRecente =
                traceService.DonnerDateCreationPlusRecente(contenusIds.ToList());
            br.Merge(dateCreationPlusRecente);
            if (dateCreationPlusRecente.IsSuccess == false)
            {
                return br;
            }

            // If no content has been emptied, this date comes back as DateTime.MaxValue. The check
            // below then only reports the lower bound, with the single-date message.
            var dateVidageAncien =
               traceService.DonnerDateVidagePlusAncienne(contenusIds.ToList());
            br.Merge(dateVidageAncien);
            if (dateVidageAncien.IsSuccess == false)
            {
                return br;
            }

            // Controle de la date d'intervention par rapport la période du mouvement.
            // Si la date d'intervention se trouve en dehors de la zone de validité.
            if ((DateHelper.IsLessThan(intervention.Dt, dateCreationPlusRecente.Value))
                || (DateHelper.IsGreaterThan(intervention.Dt, dateVidageAncien.Value)))
            {
                // Si la date fin de la période est différente de sa valeur maximale
                if (DateHelper.IsLessThan(dateVidageAncien.Value, DateTime.MaxValue))
                {
                    //erreur bloquante - date d'intervention en dehors de la période de validité des opérations
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurDateOperation, BusinessErrorResCuverie.Interventions.ErreurDateOperationEntreDeuxDates, dateCreationPlusRecente.Value.ToShortDateString(), dateVidageAncien.Value.ToShortDateString());
                }
                else
                {
                    //erreur bloquante - date d'intervention inférieure à la date minimum de la période de validité des opérations
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurDateOperation, BusinessErrorResCuverie.Interventions.ErreurDateOperationDateMin, dateCreationPlusRecente.Value.ToShortDateString());
                }
            }

            // The result is still a success when the date falls inside the window. This includes
            // the case where no operation detail has a contenu, so both services receive an empty
            // list.
            return br;
        }

        #endregion

        #region MiseBt
        /// <summary>
        /// Permet de charger la liste des contenus associés à l'intervention spécifiée.
        /// </summary>
        /// <param name="intervention">Interventison.</param>
        /// <param name="br">BusinessResult dans lequel rapporter les erreurs</param>
        /// <returns>Liste des contenus associés à l'intervention spécifiée.</returns>
        internal List<Lanlavik.GC.Cuverie.Inventaire.ContenuListe> ChargerListeContenusRelatifsAUneIntervention(Intervention intervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<Lanlavik.GC.Cuverie.Inventaire.ContenuListe> listeContenus = new List<Inventaire.ContenuListe>();

            // Intervention d'écart 2 contenus
            if (string.IsNullOrEmpty(intervention.TypeMvtId) && intervention.Ecart != null)
            {
                listeContenus.Add(ChargerContenuRelatifAUnEcart(intervention.Ecart, out br));
            }
            else
            {
                var listeContenusMvtDetails = new List<Inventaire.ContenuListe>();
                var typeMvtId = intervention.TypeMvtId;
                if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br1;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnApport(intervention.Apport, intervention.Dt, out br1);
                    br.Merge(br1);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br2;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnAssemblage(intervention.Assemblage, intervention.Dt, out br2);
                    br.Merge(br2);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
                {
                    var brChargerContenuChaptalisation = ChargerListeContenusRelatifsAUneChaptalisation(intervention.Chaptalisation, intervention.Dt);
                    br.Merge(brChargerContenuChaptalisation);
                    // Chaptalisation and FonteSucre append their results with AddRange, while the
                    // other types replace the list. The list is empty at this point in every case.
                    if (br.IsSuccess) listeContenusMvtDetails.AddRange(brChargerContenuChaptalisation.Value);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
                {
                    var brChargerContenuDegorgement = ChargerListeContenusRelatifsAUnDegorgement(intervention.Degorgement, intervention.Dt);
                    br.Merge(brChargerContenuDegorgement);
                    // Degorgement assigns Value directly, so a null Value would be caught by the
                    // IsNullOrEmpty test below.
                    if (br.IsSuccess) listeContenusMvtDetails = brChargerContenuDegorgement.Value;
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br3;
                    listeContenusMvtDetails = ChargerContenuRelatifsAUneEntreeStock(intervention.EntreeStock, intervention.Dt, out br3);
                    br.Merge(br3);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
                {
                    var brChargerContenuFonteSucre = ChargerListeContenusRelatifsAUneFonteSucre(intervention.FonteSucre, intervention.Dt);
                    br.Merge(brChargerContenuFonteSucre);
                    if (br.IsSuccess) listeContenusMvtDetails.AddRange(brChargerContenuFonteSucre.Value);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br4;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnInventaireDepart(intervention.InventaireDepart, intervention.Dt, out br4);
                    br.Merge(br4);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br5;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUneMiseBt(intervention.MiseBt, intervention.Dt, out br5);
                    br.Merge(br5);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br6;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnePerte(intervention.Perte, intervention.Dt, out br6);
                    br.Merge(br6);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br7;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnRemplissage(intervention.Remplissage, intervention.Dt, out br7);
                    br.Merge(br7);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br8;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUneSortie(intervention.Sortie, intervention.Dt, out br8);
                    br.Merge(br8);
                }
                else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult br9;
                    listeContenusMvtDetails = ChargerListeContenusRelatifsAUnTransfert(intervention.Transfert, intervention.Dt, out br9);
                    br.Merge(br9);
                }

                // Barrel piles are looked up only when the movement produced at least one contenu.
                // An unknown type leaves the list empty and skips this step.
                if (br.IsSuccess && listeContenusMvtDetails.IsNullOrEmpty() == false)
                {
                    listeContenus.AddRange(listeContenusMvtDetails);

                    // Only containers of type Pile are kept. Each pile id is queried once even if
                    // several contents sit in it.
                    var listeIdsPilesBarriques = listeContenus
                        .Where(contenuListe => contenuListe.ContenantListe != null && contenuListe.ContenantListe.TypeContenant == TypeContenantEnum.Pile)
                        .Select(contenuListe => contenuListe.ContenantListe.Id).Distinct();

                    var inventaireSercvice = new InventaireService();
                    // The pile contents are read at the intervention date, so the pile's state on
                    // that day is what gets added.
                    var brChargerContenusPile = inventaireSercvice.ChargerListeContenuListeParPileBarriquesIds(listeIdsPilesBarriques, intervention.Dt);
                    br.Merge(brChargerContenusPile);
                    if (br.IsSuccess)
                    {
                        // Contents of the pile that are already in the list are skipped, so a
                        // barrel moved in this intervention does not appear twice.
                        var listeContenusPile = brChargerContenusPile.Value.Where(contenuPile => !listeContenus.Any(contenu => contenu.Id.IsEqual(contenuPile.Id)));
                        listeContenus.AddRange(listeContenusPile);
                    }
                }
            }

            // Contents of the operations are added only if loading the movement succeeded. After a
            // failure, the caller receives the partial list together with br.
            if (br.IsSuccess)
            {
                ChargerListeContenuOperation(intervention, listeContenus, br);
            }

            return listeContenus;
        }

        /// <summary>
        /// Permet de compléter la liste des contenus avec les contenus rattachées aux opérations de l'intervention.
        /// </summary>
        /// <param name="intervention">Interventison.</param>
        /// <param name="listeContenus">Liste de contenus de l'intervention.</param>
        /// <param name="brOperations">BusinessResult dans lequel rapporter les erreurs</param>
        private void ChargerListeContenuOperation(Intervention intervention, List<Inventaire.ContenuListe> listeContenus, BusinessResult brOperations)
        {
            // Opérations de l'intervention en exclusion des remplissages
            IEnumerable<Operation> listeOperations;
            // For Apport and Remplissage, only the operations after the movement are taken.
            // Operations before the movement are left out for these two types.
            if (string.Equals(intervention.TypeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase)
                || string.Equals(intervention.TypeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = intervention.OperationsApresMouvement;
            }
            else
            {
                // Union drops operations present in both lists, so an operation appears only once.
                listeOperations = intervention.OperationsAvantMouvement.Union(intervention.OperationsApresMouvement);
            }

            foreach (var operation in listeOperations)
            {
                BusinessResult br;
                var listeContenusOperation = ChargerListeContenusRelatifsAUneOperation(operation, intervention.Dt, out br);
                // Loading stops at the first operation that fails, and its BusinessResult is
                // merged into the result passed back to the caller.
                brOperations.Merge(br);
                if (br.IsSuccess == false)
                {
                    break;
                }
                // Operation contents are appended without checking for duplicates, so a contenu
                // already in the list can appear again.
                listeContenus.AddRange(listeContenusOperation);
            }
        }

        /// <summary>
        /// Permet de charger les contenus associés à la liste des Mise en bouteille
        /// </summary>
        /// <param name="miseBt">Mise en bouteille.</param>
        /// <param name="dtIntervention">Date d'intervention.</param>
        /// <param name="br">BusinessResult dans lequel rapporter les erreurs</param>
        /// <returns>Liste des contenus associés à la liste des mise en bouteille</returns>
        private List<Inventaire.ContenuListe> ChargerListeContenusRelatifsAUneMiseBt(MiseBt miseBt, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            var listeContenus = new List<Inventaire.ContenuListe>();

            BusinessResult br1;
            var listeContenusOrigine = ChargerListeContenusRelatifsADesMvtDetails(miseBt.Origines, dtIntervention, out br1);
            br.Merge(br1);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeContenusOrigine);
            }

            // If the origins fail, neither destinations nor liqueur outputs are loaded.
            if (br.IsSuccess == false)
            {
                return listeContenus;
            }

            BusinessResult br2;
            var listeContenusDestination = ChargerListeContenusRelatifsADesMvtDetails(miseBt.Destinations, dtIntervention, out br2);
            br.Merge(br2);

            if (br.IsSuccess)
            {
                // A destination that is also an origin is kept only once, in the position of its
                // origin.
                IEnumerable<Inventaire.ContenuListe> listeContenusDestinationUniquement =
                    listeContenusDestination.Where(
                        contenuListeDestination => !listeContenus.Exists(
                            contenuListe => contenuListe.Id.IsEqual(contenuListeDestination.Id)));

                listeContenus.AddRange(listeContenusDestinationUniquement);
            }

            // Liqueur outputs are appended without the duplicate filter used for destinations.
            BusinessResult br3;
            var listeContenusLiqueurSortie = ChargerListeContenusRelatifsADesMvtDetails(miseBt.SortiesLiqueur, dtIntervention, out br3);
            br.Merge(br3);
            // br here combines all three loads, so a failure on the destinations also prevents the
            // liqueur outputs from being added.
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeContenusLiqueurSortie);
            }
            return listeContenus;
        }
        #endregion

        #region Tools

        #region Permet de charger les contenus : (Chaque intervention sauf apport, transfert, mouvemnet bois.)

        /// <summary>
        /// Permet de charger la liste des contenus associés à l'Ecart spécifié.
        /// </summary>
        /// <param name="ecart">Ecart.</param>
        /// <param name="br">BusinessResult dans lequel les erreurs/violations seront rapportées.</param>
        /// <returns>Liste des contenus associés à l'Ecart spécifié.</returns>
        private Lanlavik.GC.Cuverie.Inventaire.ContenuListe ChargerContenuRelatifAUnEcart(Ecart ecart, out BusinessResult br)
        {
            var inventaireService = new InventaireService();
            var contenuListeInfosAChargerEnum = ContenuListeInfosAChargerEnum.Assemblages;
            var contenantListeInfosAChargerEnum = ContenantListeInfosAChargerEnum.DernierContenu;
     
            // The contenu is loaded at the écart date, not at an intervention date. Both null
            // arguments are left unset for this lookup.
            return inventaireService.ChargerContenuListe(ecart.ContenuId, null, null, ecart.Dt, contenuListeInfosAChargerEnum, contenantListeInfosAChargerEnum, out br);
        }

        /// <summary>
        /// Permet de charger la liste des contenus associés à l'assemblage spécifié.
        /// </summary>
        /// <param name="assemblage">Assemblage.</param>
        /// <param name="dtIntervention">Date d'intervention.</param>
        /// <param name="br">BusinessResult dans lequel les erreurs/violations seront rapportées.</param>
        /// <returns>Liste des contenus associés à l'assemblage spécifié.</returns>
        private List<Inventaire.ContenuListe> ChargerListeContenusRelatifsAUnAssemblage(Assemblage assemblage, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            var listeContenus = new List<Inventaire.ContenuListe>();

            BusinessResult br1;
            var listeContenusOrigine = ChargerListeContenusRelatifsADesMvtDetails(assemblage.Origines, dtIntervention, out br1);
            br.Merge(br1);
            if (br.IsSuccess)
            {
               listeContenus.AddRange(listeContenusOrigine);
            }

            // Destinations are loaded only when the origins succeeded. On failure, the list
            // returned is empty.
            if (br.IsSuccess)
            {
                BusinessResult br2;
                var listeContenusDestination = ChargerListeContenusRelatifsADesMvtDetails(assemblage.Destinations, dtIntervention, out br2);
                br.Merge(br2);

                if (br.IsSuccess)
                {
                    // On ne garde que les contenus de la destination qui n'existent pas déjà dans listeContenus.
                    IEnumerable<Inventaire.ContenuListe> listeContenusDestinationUniquement =
                        listeContenusDestination.Where(
                            contenuListeDestination => !listeContenus.Exists(
                                contenuListe => contenuListe.Id.IsEqual(contenuListeDestination.Id)));

                    listeContenus.AddRange(listeContenusDestinationUniquement);
                }
            }
            return listeContenus;
        }
       
        /// <summary>
        /// Permet de charger la liste des contenus associés à l'entrée spécifiée.
        /// </summary>
        /// <param name="entreeStock">Entrée stock.</param>
        /// <param name="dtIntervention">Date d'intervention.</param>
        /// <param name="br">BusinessResult dans lequel les erreurs/violations seront rapportées.</param>
        /// <returns>Liste des contenus associés à l'entrée spécifiée.</returns>
        private List<Inventaire.ContenuListe> ChargerContenuRelatifsAUneEntreeStock(EntreeStock entreeStock, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            var listeContenus = new List<Inventaire.ContenuListe>();

            BusinessResult br1;
            // A stock entry has no origin, so its destinations are the only contents it brings in.
            var listeContenusOrigine = ChargerListeContenusRelatifsADesMvtDetails(entreeStock.Destinations, dtIntervention, out br1);
            br.Merge(br1);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeContenusOrigine);
            }
            return listeContenus;
        }
      
        /// <summary>
        /// Permet de charger la liste des contenus associés à la perte spécifiée.
        /// </summary>
        /// <param name="perte">Liste des contenus associés à la perte.</param>
        /// <param name="dtIntervention">Date d'intervention.</param>
        /// <param name="br">BusinessResult dans lequel les erreurs/violations seront rapportées.</param>
        /// <returns>Liste des contenus associés à la perte spécifiée.</returns>
        private List<Inventaire.ContenuListe> ChargerListeContenusRelatifsAUnePerte(Perte perte, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            var listeContenus = new List<Inventaire.ContenuListe>();

            BusinessResult br1;
            // A loss only affects its origins, so no destination is loaded.
            var listeContenusOrigine = ChargerListeContenusRelatifsADesMvtDetails(perte.Origines, dtIntervention, out br1);
            br.Merge(br1);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeContenusOrigine);
            }
            return listeContenus;
        }
        #endregion

        #endregion
    }
}
