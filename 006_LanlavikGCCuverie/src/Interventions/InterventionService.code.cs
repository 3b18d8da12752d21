/*
 * Keeps the data derived from cellar interventions up to date and checks intervention dates when
 * an intervention is modified. A destination content's time-in-container entries are rebuilt
 * either from the entered values or from its state before the movement. Each origin content is
 * then merged in, with a running moved quantity carried from one origin to the next, and the
 * content is saved. Saved contents can then have every intervention in their indirect descendancy
 * recomputed in date order. Other helpers align generated contents' creation date and time with
 * the intervention and build stage entries. The date checks add errors to a caller-supplied
 * BusinessResult instead of throwing.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.General.Entities;
    using Lanlavik.GC.Cuverie;
    using Lanlavik.GC.Cuverie.Analyses;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Regles;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using Lanlavik.GC.Cuverie.Step;
    using Lanlavik.GC.Cuverie.Interventions.DAL;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Contracts;
    using Lanlavik.ServiceModel;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Classe permétant de consulter et de traiter les interventions.
    /// </summary>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        /// <summary>
        /// Méthode qui met à jour les temps de passage du contenu associé au mvtDetail en destination.
        /// </summary>
        /// <param name="intervention">L'intervention dont on met à jour les temps de passage.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Les informations d'interventions.</param>
        /// <param name="contenuAssocieAuMvtDetailDestination">Le contenu assoicé au mvtDetail.</param>
        /// <param name="contenuAssocieAuMvtDetailDestinationAvantMvt">Le contenu associé au mvtDetail avant l'intervention.</param>
        /// <param name="mvtDetailDestination">Le mvtDetail de l'intervention.</param>
        /// <param name="listeMvtDetailsOrigine">La liste des mvtDetails en origine de l'intervention.</param>
        /// <param name="inventaireService">Le service inventaire.</param>
        /// <param name="listeContenuEnregitres">La liste des contenus enregistrés en bouclage.</param>
        /// <returns>Le business résult.</returns>
        private BusinessResult MettreAJourTempsPassagePourContenuAssocieAuMvtDetail(
            Intervention intervention,
            ContenuListe contenuAssocieAuMvtDetailDestination,
            ContenuListe contenuAssocieAuMvtDetailDestinationAvantMvt,
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            MvtDetail mvtDetailDestination,
            IEnumerable<MvtDetail> listeMvtDetailsOrigine,
            InventaireService inventaireService,
            List<Contenu> listeContenuEnregitres)
        {
            // contenuService is only used at the end to save the destination content. br gathers
            // the load results and is what the method returns.
            ContenuService contenuService = new ContenuService();
            BusinessResult br = new BusinessResult();

            // For a starting inventory there is nothing to merge, so the entries typed for this
            // destination detail replace the existing ones. The dictionary must hold
            // mvtDetailDestination.Id, or the indexer throws KeyNotFoundException.
            if (String.Equals(intervention.TypeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                contenuAssocieAuMvtDetailDestination.TempsPassages.Clear();
                contenuAssocieAuMvtDetailDestination.TempsPassages.AddRange(dictionnaireInfosMvtDetailParMvtDetailId[mvtDetailDestination.Id].TempsPassagesSaisis);
            }
            else
            {
                // This is the running total of quantity already folded in from earlier origins. It
                // is passed to CalculerTempsPassage and replaced by its return, so each origin is
                // weighted against what came before. Example: origins of 100 and 50 give 0 on the
                // first call, 100 on the second, and 150 at the end.
                decimal quantiteAjouteeParMvtDetailOrigine = 0;
                // The merge starts from the destination's entries as they stood before the
                // movement, not from its current ones. Without this reset, rerunning the update
                // would stack origins onto an already merged state.
                contenuAssocieAuMvtDetailDestination.TempsPassages.Clear();
                contenuAssocieAuMvtDetailDestination.TempsPassages.AddRange(contenuAssocieAuMvtDetailDestinationAvantMvt.TempsPassages);

                // An empty destination gets one zero-day entry for its container type, so the
                // merge has a base to weight incoming quantities against.
                if (contenuAssocieAuMvtDetailDestination.TempsPassages.Count == 0)
                {
                    contenuAssocieAuMvtDetailDestination.TempsPassages.Add(new TempsPassage() { NbreJours = 0, TypeContenant = contenuAssocieAuMvtDetailDestination.ContenantListe.TypeContenant });
                }

                // Apport, InventaireDeDepart and Remplissage have no origin branch in
                // DonnerListeMvtDetailEnOrigine and yield null there. In that case the
                // pre-movement entries are kept as they are.
                if (listeMvtDetailsOrigine != null)
                {
                    foreach (MvtDetail mvtDetailOrigine in listeMvtDetailsOrigine)
                    {
                        decimal quantiteMouvementee;

                        // An origin that is a group of containers is handled content by content.
                        // The moved quantity of each content is derived from its container's
                        // initial quantity after the movement compared with before it.
                        if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                        {
                            // The after-movement contents of the whole group are loaded once, at
                            // the intervention date. They are matched below by ContenantId against
                            // each before-movement content.
                            BusinessResult<List<ContenuListe>> brChargementListeContenuListe = inventaireService.ChargerListeContenuListeParContenuIds(
                                mvtDetailOrigine.ContenusDuGroupeApresMvt,
                                intervention.Dt);

                            br.Merge(brChargementListeContenuListe);
                            // The first load failure ends the method before anything is saved.
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            // Each content the group held before the movement is loaded with its
                            // container's time entries only, then merged separately.
                            foreach (Guid contenuId in mvtDetailOrigine.ContenusDuGroupeAvantMvt)
                            {
                                //On Charge le contenu lié à l'origine
                                ContenuListe contenuAssocieAuMvtDetailOrigine = inventaireService.ChargerContenuListe(
                                    contenuId: contenuId,
                                    groupeContenantsId: null,
                                    contenusDuGroupe: null,
                                    dt: intervention.Dt,
                                    contenuListeInfosACharger: ContenuListeInfosAChargerEnum.Aucune,
                                    contenantListeInfosACharger: Lanlavik.GC.Cuverie.Inventaire.ContenantListeInfosAChargerEnum.TempsPassages,
                                    br: out br);
                                if (!br.IsSuccess)
                                {
                                    return br;
                                }

                                // The quantity is the after-movement initial quantity minus the
                                // before-movement initial quantity for the same container. For
                                // example, 800 after and 500 before gives 300.
                                quantiteMouvementee = brChargementListeContenuListe.Value.FirstOrDefault(
                                    c => GuidHelper.IsEqual(c.ContenantId, contenuAssocieAuMvtDetailOrigine.ContenantId)).QuantiteInitiale - contenuAssocieAuMvtDetailOrigine.QuantiteInitiale;

                                // The running total is carried both across contents of one group
                                // and across origin details.
                                quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassage(contenuAssocieAuMvtDetailDestination, mvtDetailDestination, quantiteAjouteeParMvtDetailOrigine, quantiteMouvementee, contenuAssocieAuMvtDetailOrigine);
                            }
                        }
                        else
                        {
                            //On Charge le contenu lié à l'origine
                            ContenuListe contenuAssocieAuMvtDetailOrigine = inventaireService.ChargerContenuListe(
                                contenuId: mvtDetailOrigine.ContenuAvantMvtId.Value,
                                groupeContenantsId: null,
                                contenusDuGroupe: null,
                                dt: intervention.Dt,
                                contenuListeInfosACharger: ContenuListeInfosAChargerEnum.Aucune,
                                contenantListeInfosACharger: Lanlavik.GC.Cuverie.Inventaire.ContenantListeInfosAChargerEnum.TempsPassages,
                                br: out br);

                            // This single-content origin was loaded from ContenuAvantMvtId, whose
                            // Value is read, so that id must be set for any origin outside a
                            // group.
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            // Outside a group, the moved quantity is simply the origin detail's
                            // own Quantite.
                            quantiteAjouteeParMvtDetailOrigine = CalculerTempsPassage(contenuAssocieAuMvtDetailDestination, mvtDetailDestination, quantiteAjouteeParMvtDetailOrigine, mvtDetailOrigine.Quantite, contenuAssocieAuMvtDetailOrigine);
                        }
                    }
                }
            }

            // Once the entries are merged, the list form of the destination is converted to a
            // Contenu dated at the intervention and saved.
            Contenu contenu = ContenuRules.TransformerContenuListeEnContenu(contenuAssocieAuMvtDetailDestination, intervention.Dt);

            // The save's result replaces br, so the returned result is that of ModifierContenu.
            contenuService.ModifierContenu(contenu, true, out br);
            // The saved content is appended to the caller's list, which collects every content
            // written during the closing of the movement.
            listeContenuEnregitres.Add(contenu);

            return br;
        }

        /// <summary>
        /// Méthode qui calcul le temps de passage.
        /// </summary>
        /// <param name="contenuAssocieAuMvtDetailDestination">Contenu associé au Mvtdetail en destination.</param>
        /// <param name="mvtDetailDestination">MvtDetailDestination.</param>
        /// <param name="quantiteAjouteeParMvtDetailOrigine">Qtite ajoutée par le mvtdetail en origine.</param>
        /// <param name="quantiteMouvementee">Qtite mouvementée.</param>
        /// <param name="contenuAssocieAuMvtDetailOrigine">Contenu associé auu mvtdetail en origine.</param>
        /// <returns>Quantité.</returns>
        private static decimal CalculerTempsPassage(
            ContenuListe contenuAssocieAuMvtDetailDestination,
            MvtDetail mvtDetailDestination,
            decimal quantiteAjouteeParMvtDetailOrigine,
            decimal quantiteMouvementee,
            ContenuListe contenuAssocieAuMvtDetailOrigine)
        {
            // When origin and destination product types differ (null-aware comparison), the
            // origin's day counts are reset to zero before merging. This way the destination gains
            // no ageing from another product. The origin's entries are changed in place.
            if (StringHelperGc.CompareNullable(contenuAssocieAuMvtDetailDestination.TypeProduitId, contenuAssocieAuMvtDetailOrigine.TypeProduitId) != 0)
            {
                foreach (TempsPassage temps in contenuAssocieAuMvtDetailOrigine.TempsPassages)
                {
                    temps.NbreJours = 0;
                }
            }

            // The origin's entries are merged into the destination. The merge uses the moved
            // quantity, the destination detail's total quantity and the quantity already added by
            // earlier origins.
            IContenuRules.CalculerTempsPassageResultants(contenuAssocieAuMvtDetailOrigine.TempsPassages, contenuAssocieAuMvtDetailDestination, quantiteMouvementee, mvtDetailDestination.Quantite, quantiteAjouteeParMvtDetailOrigine);
            // Example: with 100 already added and 40 moved now, 140 is returned for the next
            // origin.
            quantiteAjouteeParMvtDetailOrigine += quantiteMouvementee;

            return quantiteAjouteeParMvtDetailOrigine;
        }

        /// <summary>
        /// Permet de mettre à jour les contenus issus de la traçDescendante.
        /// </summary>
        /// <param name="listeContenus">La liste des contenus.</param>
        /// <returns>Le BusinessResult associé.</returns>
        private BusinessResult MettreAJourContenusIssusTraçaDescendante(List<Contenu> listeContenus)
        {
            // Results for every content are merged into this one br. A failed descendancy load
            // stops the loop, while results from the time-entry rules are merged and the loop goes
            // on.
            BusinessResult br = new BusinessResult();

            TraçabiliteService traçabiliteService = new TraçabiliteService();

            foreach (Contenu contenu in listeContenus)
            {
                // The list and the visitor are created for each content, so the interventions
                // of earlier contents are not recalculated again.
                List<Intervention> listeInterventions = new List<Intervention>();
                VisiteurTraçabiliteListeMouvements visiteur = new VisiteurTraçabiliteListeMouvements();

                // Loads the whole descendancy of the content as contents and arcs, which are then
                // assembled into a tree rooted at that content.
                BusinessResult<Traça> brTraça = traçabiliteService.ChargerDescendanceComplete(contenu.Id);
                br.Merge(brTraça);
                if (!br.IsSuccess)
                {
                    return br;
                }

                Arbre arbre = TraçabiliteRules.ConstruireArbre(contenu, brTraça.Value.Contenus, brTraça.Value.Arcs);
                // The depth-first walk over indirect descendancy lets the visitor collect the id
                // of each movement it meets.
                TraçabiliteRules.ParcourirArbreEnProfondeur(visiteur, arbre, SensParcours.DescendanceIndirecte);

                foreach (Guid mouvementId in visiteur.ListeMouvements)
                {
                    // One intervention is loaded per collected movement id.
                    listeInterventions.Add(InterventionDAL.ChargerInterventionParMouvementId(mouvementId, InterventionInfosAChargerEnum.Inconnue, br));
                }

                List<Intervention> listeInterventionsOrdonnees = new List<Intervention>();
                // Interventions are sorted by date, ascending, so time entries are recomputed
                // chronologically and each builds on the ones before it. OrderBy is stable, so
                // interventions sharing a date keep the visitor's order.
                listeInterventionsOrdonnees.AddRange(listeInterventions.OrderBy(intervention => intervention.Dt));

                // The service passes itself as the data provider, which it can do because it
                // implements ITempsPassageRulesDataProvider.
                br.Merge(TempsPassageRules.MettreAjourTempsPassageParIntervention(listeInterventionsOrdonnees, this));
            }

            return br;
        }

        /// <summary>
        /// Permet de mettre la date à jour.
        /// </summary>
        /// <param name="intervention">L'intervention.</param>
        /// <param name="listeContenusAModifier">La liste de contenus à modifier.</param>
        /// <param name="listeContenusGeneres">La liste des contenus générés.</param>
        /// <param name="dateInintialeDuContenuGenere">La date Initiale du contenu généré.</param>
        /// <param name="doitRecalculerTempsPassage">Booléen indiquant s'il faut recalculer le temps de passage.</param>
        /// <returns>La date initiale du contenu généré.</returns>
        private static DateTime? MettreLaDateAJour(
            Intervention intervention,
            HashSet<Contenu> listeContenusAModifier,
            IEnumerable<Contenu> listeContenusGeneres,
            DateTime? dateInintialeDuContenuGenere,
            out bool doitRecalculerTempsPassage)
        {
            // The out flag starts false and is only set at the end, from whether an initial date
            // is known.
            doitRecalculerTempsPassage = false;
            bool contenuAEteModifie = false;

            foreach (Contenu contenuGenere in listeContenusGeneres)
            {
                // Reset for each content, so only contents whose own date or time moved are
                // queued.
                contenuAEteModifie = false;

                // A creation date that differs from the intervention date is saved as the value to
                // return, and the content is moved to the intervention date. With several
                // generated contents, the last one that differed supplies the returned date.
                if (DateTime.Compare(contenuGenere.DtCreation, intervention.Dt) != 0)
                {
                    dateInintialeDuContenuGenere = contenuGenere.DtCreation;
                    contenuGenere.DtCreation = intervention.Dt;
                    contenuGenere.DateModification = intervention.Dt;
                    contenuAEteModifie = true;
                }

                // Time of day is compared on its own, so a content already on the right date can
                // still be queued for a different hour.
                if (!DateHelper.IsEqualTo(contenuGenere.HeureCreation, intervention.Heure, DateComparisonType.TimeOnly))
                {
                    contenuGenere.HeureCreation = intervention.Heure;
                    contenuAEteModifie = true;
                }

                if (contenuAEteModifie)
                {
                    // The HashSet ignores a content already present in the set.
                    listeContenusAModifier.Add(contenuGenere);
                }
            }

            // With no differing date and no date passed in, the intervention date is returned and
            // nothing needs recalculating. Any known initial date, passed in or found above, sets
            // the recalculation flag, even if no content changed in this call.
            if (dateInintialeDuContenuGenere == null)
            {
                dateInintialeDuContenuGenere = intervention.Dt;
            }
            else
            {
                doitRecalculerTempsPassage = true;
            }

            return dateInintialeDuContenuGenere;
        }

        /// <summary>
        /// Méthode qui crée l'entité stade du contenu de l'intervention.
        /// </summary>
        /// <param name="intervention">L'intervention à partir de laquelle on veut trouver le stade du contenu.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Les informations d'interventions.</param>
        /// <param name="listeStadesContenus">La liste à laquelle on ajoute le stade du contenu s'il existe.</param>
        /// <param name="dateInintialeDuContenuGenere">La date à laquelle est calculé le stade du contenu.</param>
        /// <param name="mvtDetail">Le détail du mouvement.</param>
        /// <param name="stadeContenuService">Le service des stades de contenus.</param>
        /// <param name="contenu">Le contenu créé au bouclage du mouvement.</param>
        /// <param name="brStadeContenuMvt">Le business result contenant le stade du contenu.</param>
        private static void CreerStadeContenu(
            Intervention intervention,
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            List<StadeContenu> listeStadesContenus,
            DateTime? dateInintialeDuContenuGenere,
            MvtDetail mvtDetail,
            StadeContenuService stadeContenuService,
            Contenu contenu,
            BusinessResult<StadeContenuMvt> brStadeContenuMvt)
        {
            // A stage movement was found for the content.
            if (brStadeContenuMvt.Value != null)
            {
                // For an entry-type stage movement, a stage-less entry is first written at the old
                // initial date when it differs from the intervention date. The entered stage is
                // then written at the intervention date.
                if (String.Equals(brStadeContenuMvt.Value.TypeMvtESId, CuverieCst.TypeMouvementES.ENTREE, StringComparison.OrdinalIgnoreCase))
                {
                    if (!DateHelper.IsEqualTo(dateInintialeDuContenuGenere, intervention.Dt, DateComparisonType.None))
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, dateInintialeDuContenuGenere.Value, null));
                    }

                    listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, intervention.Dt, dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].StadeId));
                }
                else
                {
                    // Otherwise the stage in force before the old initial date is loaded, so it
                    // can be restated at that date. A stage-less entry is then written at the
                    // intervention date. dateInintialeDuContenuGenere must have a value here,
                    // since Value is read.
                    brStadeContenuMvt = stadeContenuService.ChargerStadeContenuMvtAnterieurADateParContenuId(dateInintialeDuContenuGenere.Value, contenu.Id);
                    if (!DateHelper.IsEqualTo(dateInintialeDuContenuGenere, intervention.Dt, DateComparisonType.None))
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, dateInintialeDuContenuGenere.Value, brStadeContenuMvt.Value.StadeId));
                    }

                    listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, intervention.Dt, null));
                }
            }
            else
            {
                // With no stage movement, a stage is written only for a content other than the one
                // before the movement. It is written at the content's creation date, and only when
                // a stage was entered.
                if (!GuidHelper.IsEqual(contenu.Id, mvtDetail.ContenuAvantMvtId))
                {
                    if (dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].StadeId != null)
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, contenu.DtCreation, dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].StadeId));
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui extrait la liste des contenus générés par un mouvement.
        /// </summary>
        /// <param name="listeContenusDuMouvement">La liste des contenus du mouvement.</param>
        /// <param name="listeArcsDuMouvement">La liste des arcs du mouvement.</param>
        /// <returns>Une liste d'entités contenu.</returns>
        private IEnumerable<Contenu> ExtraireContenusGeneresParUnMouvement(
            List<Contenu> listeContenusDuMouvement,
            List<Arc> listeArcsDuMouvement)
        {
            // The child ends of the movement's arcs are the contents it produced. Distinct drops
            // repeats.
            IEnumerable<Guid> listeContenusFilsIds = listeArcsDuMouvement.Select(arc => arc.FilsId).Distinct();

            // Contents of bulk, bottle or packaging type are kept whatever the arcs say. Both
            // queries are deferred, so each enumeration re-reads the lists as they are at that
            // moment.
            return listeContenusDuMouvement.Where(contenu => listeContenusFilsIds.Contains(contenu.Id)
                || contenu.TypeContenu == TypeContenuEnum.Vrac
                || contenu.TypeContenu == TypeContenuEnum.Bouteille
                || contenu.TypeContenu == TypeContenuEnum.Conditionnement);
        }

        /// <summary>
        /// Méthode qui donne la liste des mvtDetails en destination d'une intervention.
        /// </summary>
        /// <param name="intervention">L'intervention à tester.</param>
        /// <returns>La liste des mvtDetails en destination de cette intervention.</returns>
        private IEnumerable<MvtDetail> DonnerListeMvtDetailEnDestination(Intervention intervention)
        {
            // Null is returned for unlisted types such as Perte and Sortie, and when the type's
            // sub-object is null. Callers must allow for null.
            IEnumerable<MvtDetail> listeMvtDetails = null;
            string typeMvtId = intervention.TypeMvtId;

            if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Apport != null)
                {
                    listeMvtDetails = intervention.Apport.Destinations;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Assemblage != null)
                {
                    listeMvtDetails = intervention.Assemblage.Destinations;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                // Chaptalisation has a single destination, the wine obtained.
                listeMvtDetails = new List<MvtDetail>() { intervention.Chaptalisation.VinObtenu };
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                List<MvtDetail> listeMvtDetailDeDegorgement = new List<MvtDetail>();
                // The lot obtained is always included.
                listeMvtDetailDeDegorgement.Add(intervention.Degorgement.LotObtenu);

                // BVD and RetourDoseuse count as destinations only when their before-movement
                // content id is set.
                if (!GuidHelper.IsNullOrEmpty(intervention.Degorgement.BVD.ContenuAvantMvtId))
                {
                    listeMvtDetailDeDegorgement.Add(intervention.Degorgement.BVD);
                }

                if (!GuidHelper.IsNullOrEmpty(intervention.Degorgement.RetourDoseuse.ContenuAvantMvtId))
                {
                    listeMvtDetailDeDegorgement.Add(intervention.Degorgement.RetourDoseuse);
                }

                listeMvtDetails = listeMvtDetailDeDegorgement;
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                // Sugar melting has one destination, the liqueur.
                listeMvtDetails = new List<MvtDetail>() { intervention.FonteSucre.Liqueur };
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.InventaireDepart != null)
                {
                    listeMvtDetails = intervention.InventaireDepart.Destinations;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Remplissage != null)
                {
                    listeMvtDetails = intervention.Remplissage.Destinations;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Transfert != null)
                {
                    listeMvtDetails = intervention.Transfert.Destinations;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.MiseBt != null)
                {
                    listeMvtDetails = intervention.MiseBt.Destinations;
                }
            }

            return listeMvtDetails;
        }

        /// <summary>
        /// Méthode qui donne la liste des mvtDetails en origine d'une intervention.
        /// </summary>
        /// <param name="intervention">L'intervention à tester.</param>
        /// <returns>La liste des mvtDetails en origine de cette intervention.</returns>
        private IEnumerable<MvtDetail> DonnerListeMvtDetailEnOrigine(Intervention intervention)
        {
            // Null is returned for unlisted types such as Apport, InventaireDeDepart and
            // Remplissage, and when the type's sub-object is null.
            IEnumerable<MvtDetail> listeMvtDetails = null;
            string typeMvtId = intervention.TypeMvtId;

            if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Assemblage != null)
                {
                    listeMvtDetails = intervention.Assemblage.Origines;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                List<MvtDetail> listeMvtDetailDeChaptalisation = new List<MvtDetail>();
                // The base wine is always an origin; the liqueur only when its content id is set.
                listeMvtDetailDeChaptalisation.Add(intervention.Chaptalisation.VinBase);

                if (!GuidHelper.IsNullOrEmpty(intervention.Chaptalisation.Liqueur.ContenuAvantMvtId))
                {
                    listeMvtDetailDeChaptalisation.Add(intervention.Chaptalisation.Liqueur);
                }

                listeMvtDetails = listeMvtDetailDeChaptalisation;
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                List<MvtDetail> listeMvtDetailDeDegorgement = new List<MvtDetail>();
                // The original lot is always an origin; the liqueur only when its content id is
                // set.
                listeMvtDetailDeDegorgement.Add(intervention.Degorgement.LotOrigine);

                if (!GuidHelper.IsNullOrEmpty(intervention.Degorgement.Liqueur.ContenuAvantMvtId))
                {
                    listeMvtDetailDeDegorgement.Add(intervention.Degorgement.Liqueur);
                }

                listeMvtDetails = listeMvtDetailDeDegorgement;
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                // Sugar melting has one origin, the base wine.
                listeMvtDetails = new List<MvtDetail>() { intervention.FonteSucre.VinBase };
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Perte != null)
                {
                    listeMvtDetails = intervention.Perte.Origines;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Sortie != null)
                {
                    listeMvtDetails = intervention.Sortie.Origines;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.Transfert != null)
                {
                    listeMvtDetails = intervention.Transfert.Origines;
                }
            }
            else if (String.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                if (intervention.MiseBt != null)
                {
                    listeMvtDetails = intervention.MiseBt.Origines;
                }
            }

            return listeMvtDetails;
        }

        /// <summary>
        /// Méthode qui alimente la liste des stades des contenus d'après les opérations effectués avant le bouclage du mouvement.
        /// </summary>
        /// <param name="intervention">L'intervention à laquelle sont liées les opérations.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Le dictionnaire des informations du mvtdetail.</param>
        /// <param name="listeStadesContenus">La liste des stade des contenus à alimenter.</param>
        private void AlimenterListeStadesContenusParOperationsAvantMvt(
            Intervention intervention,
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId,
            List<StadeContenu> listeStadesContenus)
        {
            // Every pre-movement operation detail that names a content and has an entry in the
            // dictionary gives stage entries dated at the intervention. Here the dictionary is
            // looked up by the operation detail's Id.
            foreach (Operation operation in intervention.OperationsAvantMouvement)
            {
                foreach (OpeDetail operationDetail in operation.Details)
                {
                    if (operationDetail.ContenuId != null && dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(operationDetail.Id))
                    {
                        // A detail without a group gives one entry. A group detail gives one entry
                        // per content of the group, all with the same stage.
                        if (operationDetail.GroupeContenantsId == null)
                        {
                            listeStadesContenus.Add(new StadeContenu { ContenuId = operationDetail.ContenuId.Value, Dt = intervention.Dt, StadeId = dictionnaireInfosMvtDetailParMvtDetailId[operationDetail.Id].StadeId });
                        }
                        else
                        {
                            foreach (Guid contenuId in operationDetail.ContenusDuGroupe)
                            {
                                listeStadesContenus.Add(new StadeContenu { ContenuId = contenuId, Dt = intervention.Dt, StadeId = dictionnaireInfosMvtDetailParMvtDetailId[operationDetail.Id].StadeId });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de vérifier si la date de l'écart est comprise entre sa date de création et de vidage.
        /// </summary>
        /// <param name="intervention">L'intervention du type écart à vérifier.</param>
        /// <param name="br">Le BusinessResult contenant les retours de messages.</param>
        private void ControlerDateEcartPourUneInterventionDeTypeEcartEnModification(Intervention intervention, BusinessResult br)
        {
            TraçabiliteService traçabiliteService = new TraçabiliteService();
            ContenuService contenuService = new ContenuService();

            BusinessResult brDateCreationContenu;
            // The content's creation date is the lower bound.
            DateTime dateCreationContenu = contenuService.ChargerDateCreationContenu(intervention.Ecart.ContenuId, out brDateCreationContenu);
            br.Merge(brDateCreationContenu);
            if (!br.IsSuccess)
            {
                return;
            }

            BusinessResult brDateVidageContenu;
            // A null emptying date means the content is still in use. The upper bound then becomes
            // DateTime.MaxValue, leaving it open.
            DateTime? dateVidageContenu = traçabiliteService.DonnerDateVidageContenu(intervention.Ecart.ContenuId, out brDateVidageContenu);
            br.Merge(brDateVidageContenu);
            if (!br.IsSuccess)
            {
                return;
            }

            DateTime dateFinValiditeContenu = dateVidageContenu != null ? dateVidageContenu.Value : DateTime.MaxValue;

            // An error is raised when the gap date is before creation or after emptying. The
            // comparisons are strict, so a date equal to either bound passes.
            if (DateHelper.IsGreaterThan(dateCreationContenu, intervention.Dt, DateComparisonType.None)
                || DateHelper.IsGreaterThan(intervention.Dt, dateFinValiditeContenu, DateComparisonType.None))
            {
                // The message depends on which bounds are real. Both bounds are given when both
                // exist; otherwise only the lower or only the upper. Example: created on day 1,
                // emptied on day 10, gap on day 15 gives the message with both dates.
                if (DateHelper.IsGreaterThan(dateCreationContenu, DateTime.MinValue, DateComparisonType.None)
                    && DateHelper.IsLessThan(dateFinValiditeContenu, DateTime.MaxValue, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBornes, dateCreationContenu.ToShortDateString(), dateFinValiditeContenu.ToShortDateString());
                }
                else if (DateHelper.IsGreaterThan(dateCreationContenu, DateTime.MinValue, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBorneInf, dateCreationContenu.ToShortDateString());
                }
                else if (DateHelper.IsLessThan(dateFinValiditeContenu, DateTime.MaxValue, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBorneSup, dateFinValiditeContenu.ToShortDateString());
                }
            }
        }

        /// <summary>
        /// Teste si la date de mouvement est comprise entre la date de création du contenu le plus jeune et de vidage du contenu le moins ancien (génàre des erreurs si cela n'est pas le cas).
        /// </summary>
        /// <param name="intervention">L'intervention à évaluer.</param>
        /// <param name="br">Le BusinessResult à remplir.</param>
        private void ControlerDateMouvementEnModification(Intervention intervention, BusinessResult br)
        {
            TraçabiliteService traçabiliteService = new TraçabiliteService();

            // The latest creation date among contents before the movement is the lower bound,
            // since the movement cannot predate any of them.
            List<Guid> listeContenuIdsAvantMvt = InterventionRules.DonnerContenusAvantMvtIds(intervention).ToList();
            BusinessResult<DateTime> brResuMaxDateCreationContenuIds = traçabiliteService.DonnerDateCreationPlusRecente(listeContenuIdsAvantMvt);
            br.Merge(brResuMaxDateCreationContenuIds);
            if (!br.IsSuccess)
            {
                return;
            }

            List<Guid> listeContenuIdsApresMvt = InterventionRules.DonnerContenusApresMvtIds(intervention).ToList();
            // The earliest emptying date among contents after the movement is the upper bound.
            BusinessResult<DateTime> brResuMaxDateVidageContenuIds = traçabiliteService.DonnerDateVidagePlusAncienne(listeContenuIdsApresMvt);
            br.Merge(brResuMaxDateVidageContenuIds);
            if (!br.IsSuccess)
            {
                return;
            }

            // A movement date before the lower bound or after the upper bound is an error. A date
            // equal to a bound passes.
            if (DateHelper.IsLessThan(intervention.Dt, brResuMaxDateCreationContenuIds.Value, DateComparisonType.None)
                || DateHelper.IsGreaterThan(intervention.Dt, brResuMaxDateVidageContenuIds.Value, DateComparisonType.None))
            {
                // The message names both bounds when both are real. The next branch names only the
                // lower bound. The last branch, reached only when the lower bound is
                // DateTime.MinValue, names the upper bound when the date is past it.
                if (DateHelper.IsGreaterThan(brResuMaxDateCreationContenuIds.Value, DateTime.MinValue, DateComparisonType.None)
                    && DateHelper.IsLessThan(brResuMaxDateVidageContenuIds.Value, DateTime.MaxValue, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBornes, brResuMaxDateCreationContenuIds.Value.ToShortDateString(), brResuMaxDateVidageContenuIds.Value.ToShortDateString());
                }
                else if (DateHelper.IsGreaterThan(brResuMaxDateCreationContenuIds.Value, DateTime.MinValue, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBorneInf, brResuMaxDateCreationContenuIds.Value.ToShortDateString());
                }
                else if (DateHelper.IsGreaterThan(intervention.Dt, brResuMaxDateVidageContenuIds.Value, DateComparisonType.None))
                {
                    br.AddError(() => intervention.Dt, BusinessErrorKindsCuverie.Interventions.ErreurModificationDate, BusinessErrorResCuverie.Interventions.ErreurModificationDateAvecBorneSup, brResuMaxDateVidageContenuIds.Value.ToShortDateString());
                }
            }
        }
    }
}
