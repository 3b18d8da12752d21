/*
 * Records material-accounting movements (MvtComptaMat) for cellar interventions, builds the label
 * for miscellaneous movements, and turns an ERP blend into a saved assemblage intervention.
 * Accounting writes happen only when at least one fiscal warehouse has a postal address in Spain;
 * PossedeEntrFiscEspagne is checked first by EnregistrerComptaMatIntervention and by both
 * degree-update methods. To record a movement, RenseignerFournisseurDonnees and
 * AjoutIdPourOperationOeno collect the content, lot and oenological product ids.
 * InterventionTransformation then builds the movement, which is stored and linked to the
 * intervention before the previous movement is deleted. Each step merges its BusinessResult into
 * the caller's result, and most steps stop or skip further work once a failure has been merged.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    #region Using...
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.Common.Constantes;
    using Lanlavik.GC.Common.Verifications;
    using Lanlavik.GC.Common.Verifications.Erreurs;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Analyses;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Declarations.DAL;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Analyses;
    using Lanlavik.GC.Cuverie.Contrats;
    using Lanlavik.GC.Cuverie.CuverieCst;
    using TypeMvt = Lanlavik.GC.Cuverie.TypeMvt;
    using Lanlavik.GC.Cuverie.Interventions.DAL;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Inventaire.DAL;
    using Lanlavik.GC.Cuverie.Metiers;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.SynchronisationERP;
    using Lanlavik.GC.Cuverie.SynchroERP;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using Lanlavik.ServiceModel;
    using StringHelper = Lanlavik.StringHelper;
    #endregion

    /// <summary>
    /// Service pour les saisies de type intervention
    /// </summary>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        #region TraitementSortieCuverie

        /// <summary>
        /// Puts the label of the operation's type into commentaireDetail and returns the lookup
        /// result. The ref value is left unchanged when the lookup fails or finds nothing.
        /// operation.TypeOperationId must have a value, because .Value is read without a check.
        /// </summary>
        private static BusinessResult RecupererTypeOperationPourCommentaire(
            Operation operation,
            ref string commentaireDetail)
        {
            BusinessResult businessResult;
            TypeOperationService serviceOp = new TypeOperationService();
            TypeOperation typeOp = serviceOp.ChargerCodeLibelleParId(operation.TypeOperationId.Value, out businessResult);
            if (businessResult.IsSuccess && typeOp != null)
            {
                commentaireDetail = typeOp.Libelle;
            }

            return businessResult;
        }

        /// <summary>
        /// Générer le commentaire de construction des lignes comptable 
        /// quand le mouvement est un mouvement divers
        /// pour les interventions
        /// </summary>
        /// <param name="intervention">Intervention</param>
        /// <returns>Commentaire à utiliser</returns>
        private string GenererCommentaireMvtDivers(Intervention intervention)
        {
            // Starts empty, so an empty string is returned whenever every lookup below fails. A
            // typed movement uses the intervention model's label, or the movement type's label
            // when there is no model. An untyped movement uses the label of its first operation's
            // type.
            string commentaireDetail = "";
            BusinessResult businessResult;
            if (!StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                if (intervention.ModeleInterventionId.HasValue)
                {
                    ModeleInterventionService modeleService = new ModeleInterventionService();
                    ModeleIntervention modele = modeleService.ChargerModeleInterventionParId(
                        intervention.ModeleInterventionId.Value,
                        out businessResult);

                    if (businessResult.IsSuccess && modele != null)
                    {
                        commentaireDetail = modele.Libelle;
                    }
                }
                else
                {
                    TypeMvtService typeMvtService = new TypeMvtService();
                    // Loads every movement type and matches on Id in memory. The match is ordinal
                    // and case-sensitive, so "ABC" and "abc" are different ids here.
                    List<TypeMvt> listeTypeMvt = typeMvtService.ChargerCodesResources(out businessResult);
                    if (businessResult.IsSuccess && listeTypeMvt.Count > 0)
                    {
                        TypeMvt typeMvt = listeTypeMvt.FirstOrDefault(
                          x => string.Equals(x.Id, intervention.TypeMvtId, StringComparison.Ordinal));
                        if (typeMvt != null)
                        {
                            commentaireDetail = typeMvt.Libelle;
                        }
                    }
                }
            }
            else
            {
                // The variable starts holding Guid.Empty, so HasValue is already true. The
                // resource fallback below is reached only when the chosen operation's
                // TypeOperationId is null.
                Guid? typeOperationId = new Guid?(Guid.Empty);
                // on considere la operation avant mouvement en priorite, sinon la operation apres mouvement
                if (intervention.OperationsAvantMouvement.Count > 0)
                {
                    typeOperationId = intervention.OperationsAvantMouvement[0].TypeOperationId;
                }
                else if (intervention.OperationsApresMouvement.Count > 0)
                {
                    typeOperationId = intervention.OperationsApresMouvement[0].TypeOperationId;
                }

                // recuperer l'operation associé pour recuperer son code + libelle
                if (typeOperationId.HasValue)
                {
                    TypeOperationService typeOperationService = new TypeOperationService();
                    TypeOperation typeOperation = typeOperationService.ChargerCodeLibelleParId(
                        typeOperationId.Value,
                        out businessResult);

                    if (businessResult.IsSuccess && typeOperation != null)
                    {
                        commentaireDetail = typeOperation.Libelle;
                    }
                }
                else
                {
                    // Generic label from the application resources, used when the selected
                    // operation carries no type.
                    commentaireDetail = ApplicationResources.Instance.GetString(
                        "Cuverie.Divers.Operation");
                }
            }

            return commentaireDetail;
        }

        /// <summary>
        /// Modifier Contenu
        /// </summary>
        /// <param name="contenuAEnregistrer">Contenu à enregistrer</param>
        /// <returns>vrai si mis à jour</returns>
        public BusinessResult ModifierContenu(Contenu contenuAEnregistrer)
        {
            BusinessResult businessResult;

            // Delegates to ContenuService with the flag set to true. The only output is the
            // BusinessResult filled by the out parameter; the stored content is not returned.
            ContenuService contenuService = new ContenuService();

            // Mettre à jour le bordereau
            contenuService.ModifierContenu(contenuAEnregistrer, true, out businessResult);
            return businessResult;
        }

        /// <summary>
        /// Donner contenu liste
        /// </summary>
        /// <param name="contenuId">Id du contenu</param>
        /// <param name="dt">date à laquelle il faut rechercher le contenu</param>
        /// <returns>contenu liste</returns>
        public BusinessResult<ContenuListe> DonnerContenuListe(Guid contenuId, DateTime dt)
        {
            BusinessResult businessResult;
            // Wraps the overload that takes a nullable id and an out result. Value is set even
            // when that load fails, so callers must check IsSuccess before using it.
            BusinessResult<ContenuListe> wsResult = new BusinessResult<ContenuListe>()
                                                {
                                                    Value = DonnerContenuListe(new Guid?(contenuId), dt, out businessResult)
                                                };
            // Merging copies the inner success state and messages onto the wrapper returned to the
            // caller.
            wsResult.Merge(businessResult);
            return wsResult;
        }

        /// <summary>
        /// Charger une liste de contenuListe trié par codecontenant
        /// </summary>
        /// <param name="contenuIds">liste des ids des contenus</param>
        /// <param name="dt">date de validité des contenus (sert à "calculer" le parcours ids renseigné sur le contenu)</param>
        /// <returns>liste de contenuListe</returns>
        public BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt)
        {
            // Rejects a null list before the loop. An empty list gives a successful result holding
            // an empty list.
            Requires.NotNull(contenuIds, "contenuIds");

            BusinessResult<List<ContenuListe>> businessResult = new BusinessResult<List<ContenuListe>>()
            {
                Value = new List<ContenuListe>()
            };

            // Entries are added in the order of contenuIds, with no sorting and no removal of
            // duplicates. An id given twice is loaded twice and appears twice.
            foreach (Guid contenuId in contenuIds)
            {
                BusinessResult<ContenuListe> contenuListeResult = DonnerContenuListe(
                    contenuId,
                    dt);
                businessResult.Merge(contenuListeResult);
                if (!contenuListeResult.IsSuccess)
                {
                    // On the first failure, returns the entries gathered so far together with the
                    // merged error. Ids after the failing one are not loaded.
                    return businessResult;
                }

                businessResult.Value.Add(contenuListeResult.Value);
            }

            return businessResult;
        }

        /// <summary>
        /// Rebuilds the accounting movement of an intervention. It sets intervention.Nr to numero,
        /// creates the new movement, stores its id on the intervention (in the database and in
        /// memory), and only then deletes ancienMvtComptaMatId. Nothing is written unless a fiscal
        /// warehouse is in Spain and one of the warehouses tied to the intervention's contents,
        /// lots or products is in Spain as well.
        /// </summary>
        private BusinessResult EnregistrerComptaMatIntervention(
            Intervention intervention,
            int numero,
            Guid? ancienMvtComptaMatId,
            bool estEcartRegistreElab
            )
        {
            BusinessResult businessResult = new BusinessResult();
            MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
            Guid? mvtComptaMatId = null;

            // Contexte: un Entrepositaire Viticole possede une Entrepot Fiscal en Espagne
            BusinessResult<bool> possedeEspagneEcriture = PossedeEntrFiscEspagne();
            businessResult.Merge(possedeEspagneEcriture);
            if (possedeEspagneEcriture.IsSuccess && possedeEspagneEcriture.Value)
            {
                // Contexte: Des entrepots fiscaux appartiennent à l'entreprise en cours
                BusinessResult<FournisseurCuverieMvtComptaMat> fournisseurDonneesResult =
                    RenseignerFournisseurDonnees(intervention);
                businessResult.Merge(fournisseurDonneesResult);
                if (businessResult.IsSuccess && fournisseurDonneesResult.Value != null)
                {
                    // Second filter: at least one warehouse linked to this intervention's data
                    // must be in Spain, compared by the ISO-2 code taken from the country
                    // constants.
                    if (fournisseurDonneesResult.Value.ListeInfosLieesEntrFisc.Exists(
                        ef => ef.EntrFisc.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2]))
                    {
                        // Contexte: Des entrepots fiscaux sont en espagne
                        intervention.Nr = numero;
                        // Nr is set just above because the transformation receives the whole
                        // intervention. The service passes itself as the data provider.
                        BusinessResult<MvtComptaMat> mvtComptaMatResult = InterventionTransformation.
                            VersMvtComptaMat(
                            intervention,
                            this,
                            estEcartRegistreElab,
                            fournisseurDonneesResult.Value);

                        businessResult.Merge(mvtComptaMatResult);

                        // A movement without details is not stored. In that case mvtComptaMatId
                        // stays null.
                        if (businessResult.IsSuccess
                            && mvtComptaMatResult.Value != null
                            && !mvtComptaMatResult.Value.Details.IsNullOrEmpty())
                        {
                            Guid nouveauMvtComptaMatId = Guid.Empty;
                            BusinessResult ajoutResult = null;

                            mvtComptaMatService.AjouterEcriture(
                                mvtComptaMatResult.Value,
                                out nouveauMvtComptaMatId,
                                out ajoutResult);

                            // Kept nullable so that the update below can also store a missing
                            // link.
                            mvtComptaMatId = new Guid?(nouveauMvtComptaMatId);
                            businessResult.Merge(ajoutResult);
                        }

                        // Runs even when no movement was created. A transformation with no details
                        // therefore clears the intervention's link to null.
                        if (businessResult.IsSuccess)
                        {
                            // Attribuer l'ID du nouvel MVT à l'intervention, pour pouvoir le retrouver
                            businessResult.Merge(
                                InterventionDAL.MajMvtComptaMatIdIntervention(
                                    intervention.Id,
                                    mvtComptaMatId));

                            intervention.MvtComptaMatId = mvtComptaMatId;
                        }

                        // Deletion comes last, so the old movement is removed only after the new
                        // id has been linked. If an earlier step failed, the old movement stays in
                        // place.
                        if (businessResult.IsSuccess && !ancienMvtComptaMatId.IsNullOrEmpty())
                        {
                            BusinessResult suppressionResult;

                            mvtComptaMatService.Supprimer(
                                ancienMvtComptaMatId.Value,
                                out suppressionResult,
                                true);

                            businessResult.Merge(suppressionResult);
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Value stays at the default false when loading fails or when no fiscal warehouse exists.
        /// It becomes true only if some warehouse's postal country equals the Spain ISO-2 code.
        /// </summary>
        private static BusinessResult<bool> PossedeEntrFiscEspagne()
        {
            BusinessResult<bool> businessResult = new BusinessResult<bool>();
            BusinessResult businessResultEntrFisc;
            EntrFiscService entrFiscService = new EntrFiscService();

            List<EntrFisc> listeEntrFisc = entrFiscService.ChargerListeEntrFisc(
                out businessResultEntrFisc);

            businessResult.Merge(businessResultEntrFisc);
            if (businessResult.IsSuccess && !listeEntrFisc.IsNullOrEmpty())
            {
                businessResult.Value = listeEntrFisc.Exists(
                   ef => ef.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2]);
            }

            return businessResult;
        }

        /// <summary>
        /// Writes a degree onto every detail of the intervention's accounting movement. Nothing
        /// happens unless a warehouse is in Spain and the intervention has a movement id. The
        /// movement must also be in the ModifierApresDernierCloture state, which is checked in the
        /// context given by estContexteRCA. The session is completed only if every step succeeded.
        /// </summary>
        internal static BusinessResult MettreAJourDegreMvtComptaMatDetail(
            Intervention intervention,
            Analyse analyse,
            bool estContexteRCA)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult<bool> possedeEspagneEcriture = PossedeEntrFiscEspagne();
            businessResult.Merge(possedeEspagneEcriture);
            if (possedeEspagneEcriture.IsSuccess && possedeEspagneEcriture.Value)
            {
                // Contexte: Des entrepots fiscaux sont en espagne
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                CritereMesureService critereMesureService = new CritereMesureService();
                if (!intervention.MvtComptaMatId.IsNullOrEmpty())
                {
                    using (GCDataAccessSession dataAccessSession =
                        new GCDataAccessSession(businessResult, typeof(InterventionService)))
                    {
                        // businessResult is replaced by this call's out result. Later checks
                        // therefore read the load's outcome, not the result passed to the session.
                        MvtComptaMat mvtComptaMat = mvtComptaMatService.ChargerMvtComptaMat(
                            intervention.MvtComptaMatId.Value,
                            out businessResult);

                        if (businessResult.IsSuccess)
                        {
                            // Verification de l'etat de cloture au regard de l'entrepot fiscal (EMCS) du mouvement
                            MvtComptaMatDAL.MvtAModifier etatMvt = MvtComptaMatDAL.DeterminerEtatMvt(mvtComptaMat.Id, estContexteRCA, businessResult);

                            // Any other state, or a failed state check, returns at once without
                            // calling Complete. No detail is updated in that case.
                            if (!businessResult.IsSuccess || etatMvt != MvtComptaMatDAL.MvtAModifier.ModifierApresDernierCloture)
                            {
                                return businessResult;
                            }

                            List<CritereMesure> criteresMesures = critereMesureService.ChargerCriteresMesures(out businessResult);

                            if (businessResult.IsSuccess)
                            {
                                if (analyse != null)
                                {
                                    // The degree is computed from the analysis's measure groups
                                    // and the loaded criteria. A null degree means none could be
                                    // found.
                                    double? degre = AnalyseRules.DonnerDegre(analyse.GroupesMesures, criteresMesures);

                                    if (degre != null)
                                    {
                                        foreach (MvtComptaMatDetail detail in mvtComptaMat.Details)
                                        {
                                            businessResult.Merge(MvtComptaMatDAL.MettreAJourDegreMvtComptaMatDetail(detail.Id, degre.Value));
                                            if (!businessResult.IsSuccess)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a degree, only details that are not already 0
                                        // are rewritten. For example, details at 12.5 and 0 lead
                                        // to a single update, of the first one to 0.
                                        foreach (MvtComptaMatDetail detail in mvtComptaMat.Details)
                                        {
                                            if (detail.Degre != 0)
                                            {
                                                businessResult.Merge(MvtComptaMatDAL.MettreAJourDegreMvtComptaMatDetail(detail.Id, 0));
                                                if (!businessResult.IsSuccess)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A missing analysis resets every detail to 0, including those
                                    // already at 0.
                                    foreach (MvtComptaMatDetail detail in mvtComptaMat.Details)
                                    {
                                         businessResult.Merge(MvtComptaMatDAL.MettreAJourDegreMvtComptaMatDetail(detail.Id, 0));
                                         if (!businessResult.IsSuccess)
                                         {
                                             break;
                                         }
                                    }
                                }
                            }
                        }

                        // Complete is called only on success, so a failed update does not mark the
                        // session as complete.
                        if (businessResult.IsSuccess)
                        {
                            dataAccessSession.Complete();
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Starts from an analysis rather than an intervention. For each measure group with a
        /// numeric value for the criterion coded DEGRE, it loads the intervention that put that
        /// group's content in its destination. If that intervention has an accounting movement, it
        /// is rebuilt through EnregistrerComptaMatIntervention and the old movement is replaced.
        /// The degree value only decides whether a group is processed.
        /// </summary>
        internal BusinessResult MettreAJourDegreMvtComptaMatDetailDepuisAnalyse(Analyse analyse, bool estContexteRCA)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult<bool> possedeEspagneEcriture = PossedeEntrFiscEspagne();
            businessResult.Merge(possedeEspagneEcriture);
            if (possedeEspagneEcriture.IsSuccess && possedeEspagneEcriture.Value)
            {
                // Contexte: Des entrepots fiscaux sont en espagne
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                CritereMesureService critereMesureService = new CritereMesureService();

                using (GCDataAccessSession dataAccessSession =
                    new GCDataAccessSession(businessResult, typeof(InterventionService)))
                {
                    BusinessResult businessResultCMLoading;
                    List<CritereMesure> criteresMesures = critereMesureService.ChargerCriteresMesures(out businessResultCMLoading);
                    businessResult.Merge(businessResultCMLoading);

                    // Without the criteria list the DEGRE criterion cannot be identified, so the
                    // method returns before opening any group.
                    if (!businessResultCMLoading.IsSuccess)
                    {
                        return businessResult;
                    }

                    // The criterion code is matched case-insensitively. Its Id is then used to
                    // find the degree measure in every group.
                    CritereMesure criterMesureDegre = criteresMesures.Find(x => string.Equals(x.Code, "DEGRE", StringComparison.OrdinalIgnoreCase));
                    foreach (GroupeMesures groupe in analyse.GroupesMesures)
                    {
                        double? degre = null;

                        if (!groupe.Mesures.IsNullOrEmpty())
                        {
                            Mesure mesure = groupe.Mesures.Find(x => x.CritereMesureId.IsEqual(criterMesureDegre.Id));
                            if (mesure != null)
                            {
                                if (mesure.ValeurNumerique.HasValue)
                                {
                                    degre = mesure.ValeurNumerique.Value;
                                }
                            }
                        }

                        // A group is skipped when it has no measures, no DEGRE measure, or a DEGRE
                        // measure without a numeric value. It is also skipped when it has no
                        // content id.
                        if (degre.HasValue)
                        {
                            if(groupe.ContenuId.HasValue)
                            { 
                                Intervention interventionOrigine = null;
                                BusinessResult<Intervention> interventionOrigineResult = InterventionDAL.ChargerInterventionParContenuIdEnDestination(
                                    groupe.ContenuId.Value,
                                    InterventionInfosAChargerEnum.Tout);
                                businessResult.Merge(interventionOrigineResult);
                                // A failed load is merged but does not stop the loop. Later groups
                                // are still processed, although the session will not be completed.
                                if (interventionOrigineResult.IsSuccess)
                                {
                                    interventionOrigine = interventionOrigineResult.Value;
                                }

                                if (interventionOrigine != null && !interventionOrigine.MvtComptaMatId.IsNullOrEmpty())
                                {
                                    MvtComptaMat mvtComptaMat = mvtComptaMatService.ChargerMvtComptaMat(interventionOrigine.MvtComptaMatId.Value, out businessResultCMLoading);
                                    businessResult.Merge(businessResultCMLoading);
                                    if (businessResultCMLoading.IsSuccess)
                                    {
                                        MvtComptaMatDAL.MvtAModifier etatMvt = MvtComptaMatDAL.DeterminerEtatMvt(mvtComptaMat.Id, estContexteRCA, businessResultCMLoading);
                                        businessResult.Merge(businessResultCMLoading);
                                        // Only a failure to determine the movement state stops the
                                        // whole loop.
                                        if (!businessResultCMLoading.IsSuccess)
                                        {
                                            break;
                                        }

                                        // A movement is regenerated only when it can still be
                                        // changed after the last closing and its intervention is
                                        // not a starting inventory. The existing number and the
                                        // current movement id are passed, so the new movement
                                        // replaces the old one.
                                        if (etatMvt == MvtComptaMatDAL.MvtAModifier.ModifierApresDernierCloture
                                            && !string.Equals(interventionOrigine.TypeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
                                        {
                                            businessResult.Merge(
                                                EnregistrerComptaMatIntervention(
                                                    interventionOrigine,
                                                    interventionOrigine.Nr,
                                                    mvtComptaMat.Id,
                                                    false));
                                        }
                                    }
                                }
                            }                            
                        }
                    }

                    // The session is completed only if no group merged a failure.
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Collects the ids needed to describe an intervention for the accounting transformation,
        /// then fills a FournisseurCuverieMvtComptaMat with them. Movement types are compared
        /// case-insensitively, and each type has its own set of details to read.
        /// </summary>
        private static BusinessResult<FournisseurCuverieMvtComptaMat> RenseignerFournisseurDonnees(
            Intervention intervention)
        {
            BusinessResult<FournisseurCuverieMvtComptaMat> businessResult = new BusinessResult<FournisseurCuverieMvtComptaMat>();
            businessResult.Value = new FournisseurCuverieMvtComptaMat();

            List<Guid> contenuIds = new List<Guid>();
            List<Guid> lotIds = new List<Guid>();
            List<Guid> produitsOenoIds = new List<Guid>();
            List<MvtDetail> detailMvt = new List<MvtDetail>();

            #region Récupérer les détails de l'intervention suivant le type de mouvement
            string typeMvtId = intervention.TypeMvtId;
            // Apport and Remplissage use destinations only. Sortie uses origins only. Assemblage
            // and Transfert use both sides.
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                // seul le destinataire nous interesse
                detailMvt.AddRange(intervention.Apport.Destinations);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                detailMvt.AddRange(intervention.Assemblage.Origines);
                detailMvt.AddRange(intervention.Assemblage.Destinations);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                // A loss linked to a bottling (MiseBtId set) contributes no movement detail. Its
                // contents can still come from its operations further down.
                if (intervention.Perte.MiseBtId.IsNullOrEmpty())
                {
                    detailMvt.AddRange(intervention.Perte.Origines);
                }

                // on recupere jamais la destination car on fait pas du mouvement a 0 volume sur les contenus...
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                detailMvt.AddRange(intervention.Remplissage.Destinations);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                detailMvt.AddRange(intervention.Sortie.Origines);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                detailMvt.AddRange(intervention.Transfert.Origines);
                detailMvt.AddRange(intervention.Transfert.Destinations);
            }
            else if (intervention.Ecart != null)
            {
                contenuIds.Add(intervention.Ecart.ContenuId);
            }
            #endregion Récupérer les détails de l'intervention suivant le type de mouvement

            #region Ajout d'Ids de détails

            // Content ids gathered here are not de-duplicated, whereas lot ids are checked before
            // each add.
            foreach (MvtDetail mvtDetail in detailMvt)
            {
                // constitution des id de contenu
                switch (mvtDetail.TypeMvtDetail)
                {
                    case TypeMvtDetailEnum.Origine:
                        // For an origin, a container group contributes every content it held
                        // before the movement; otherwise the single content from before the
                        // movement is used.
                        if (!mvtDetail.GroupeContenantsId.IsNullOrEmpty())
                        {
                            contenuIds.AddRange(mvtDetail.ContenusDuGroupeAvantMvt);
                        }
                        else if (mvtDetail.ContenuAvantMvtId != null)
                        {
                            contenuIds.Add(mvtDetail.ContenuAvantMvtId.Value);
                        }

                        break;
                    case TypeMvtDetailEnum.Destination:
                        // For a destination group, both the after and the before contents are
                        // taken, so the group's state on either side of the movement is covered.
                        if (!mvtDetail.GroupeContenantsId.IsNullOrEmpty())
                        {
                            contenuIds.AddRange(mvtDetail.ContenusDuGroupeApresMvt);
                            contenuIds.AddRange(mvtDetail.ContenusDuGroupeAvantMvt);
                        }
                        else if (mvtDetail.ContenuApresMvtId.HasValue)
                        {
                            contenuIds.Add(mvtDetail.ContenuApresMvtId.Value);
                        }

                        break;
                    default:
                        break;
                }

                // constitution des id de lot
                if (!mvtDetail.LotId.IsNullOrEmpty() && !lotIds.Exists(id => id.IsEqual(mvtDetail.LotId.Value)))
                {
                    lotIds.Add(mvtDetail.LotId.Value);
                }
            }
            #endregion

            // Runs after the movement details, so operation ids are added to lists that already
            // hold the movement's ids.
            AjoutIdPourOperationOeno(
                intervention,
                contenuIds,
                lotIds,
                produitsOenoIds);

            // Fills businessResult.Value with the data for these ids, as of the intervention's
            // company and date. The value is returned even when this call fails.
            businessResult.Merge(
                CuverieDataProviderService.AlimenterFournisseurDonnees(
                    businessResult.Value,
                    contenuIds,
                    lotIds,
                    intervention.EntrepriseId,
                    intervention.Dt,
                    produitsOenoIds,
                    false));

            return businessResult;
        }

        /// <summary>
        /// Ajouter les id qui concerne les opérations 
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <param name="listeContenuId">liste des id de contenu</param>
        /// <param name="listeLotId">liste des id de lot</param>
        /// <param name="listeProduitOenoId">liste des id de produit oeno</param>
        private static void AjoutIdPourOperationOeno(
            Intervention intervention,
            List<Guid> listeContenuId,
            List<Guid> listeLotId,
            List<Guid> listeProduitOenoId)
        {
            // Skips everything when neither operation list has entries.
            if (!intervention.OperationsAvantMouvement.IsNullOrEmpty()
                   || !intervention.OperationsApresMouvement.IsNullOrEmpty())
            {
                // cas particulier pour les operations oenologiques
                List<Operation> operationsAvantMouvement = new List<Operation>();
                operationsAvantMouvement.AddRange(intervention.OperationsAvantMouvement);
                operationsAvantMouvement.AddRange(intervention.OperationsApresMouvement);
                foreach (Operation operation in operationsAvantMouvement)
                {
                    foreach (OpeDetail opeDetail in operation.Details)
                    {
                        // on ajoute le contenu normal du detail
                        if (!opeDetail.GroupeContenantsId.IsNullOrEmpty())
                        {
                            foreach (Guid item in opeDetail.ContenusDuGroupe)
                            {
                                if (!listeContenuId.Exists(x => x.IsEqual(item)))
                                {
                                    listeContenuId.Add(item);
                                }
                            }
                        }
                        else
                        {
                            if (!opeDetail.ContenuId.IsNullOrEmpty() && !listeContenuId.Exists(x => x.IsEqual(opeDetail.ContenuId.Value)))
                            {
                                listeContenuId.Add(opeDetail.ContenuId.Value);
                            }
                        }
                    }
                    
                    // on ajoute le id du produit oeno
                    if (!operation.PdtOenoId.IsNullOrEmpty()
                        && !listeProduitOenoId.Exists(x => x.IsEqual(operation.PdtOenoId.Value)))
                    {
                        listeProduitOenoId.Add(operation.PdtOenoId.Value);
                    }

                    // et les ids de lot de l'operation
                    if (!operation.LotId.IsNullOrEmpty()
                        && !listeLotId.Exists(x => x.IsEqual(operation.LotId.Value)))
                    {
                        listeLotId.Add(operation.LotId.Value);
                    }
                }
            }
        }
        #endregion TraitementSortieCuverie

        #region synchroERP

        /// <summary>
        /// Synchroniser un coupage
        /// </summary>
        /// <param name="synchroCuveElement">paramètres dont associés au coupage</param>
        /// <param name="dicRepartition">repartition calculée</param>
        /// <returns>résultat de l'opération</returns>
        public BusinessResult SynchroniserCoupage(SynchroCuveElement synchroCuveElement, Dictionary<Guid, decimal> dicRepartition)
        {
            // Turns an ERP blend into a saved assemblage intervention. The steps run in order:
            // find the contents held by the involved containers at the blend date, update the
            // destination content ids using the distribution, load the content lists, build the
            // intervention, and save it. The method returns as soon as one of the first three
            // steps fails.
            BusinessResult businessResult = new BusinessResult();

            // charger les contenus origines saisis au moment pour pouvoir afficher un avertissement si un contenu a changé... sinon le mediator plante car il ne retrouve pas le contenu à partir du clecontenu ou libellé (meme si il n'a plus rien dans la cuve il existe encore)
            BusinessResult<Dictionary<Guid, Guid>> dicContenuIdsOriginesResult = DonnerContenusIdPourContenantsId(
                synchroCuveElement.ContenantsDetails.Select(m => m.ContenantId).Distinct(),
                synchroCuveElement.CoupageSynchro.Dt);
            businessResult.Merge(dicContenuIdsOriginesResult);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // Runs before the content lists are loaded, so the list built in the next step reads
            // the destination ids it has set.
            businessResult.Merge(MiseAJourContenusIdDestinations(
                synchroCuveElement.CoupageSynchro,
                dicRepartition));
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // charge les contenus liste de manière de manière à avoir les contenus avec leur date de saisie. dans le process d'enregistrement des interventions, on recharge les contenus, ils seront forcément à jour avec les mouvements enregistrées lors de la synchro (exemple entre deux contenus), si on charge le contenu à la date de saisie : on récupère des données non à jour et on calcule une diffenrece au moment de l'enregistrement
            BusinessResult<List<ContenuListe>> contenuListeAChargerResult = DonnerContenuListeManipulesParIntervention(
                synchroCuveElement,
                dicContenuIdsOriginesResult.Value);
            businessResult.Merge(contenuListeAChargerResult);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            DonneesAnnexesIntervention donneesAnnexes = new DonneesAnnexesIntervention();
            // The rules build the assemblage from the element, the distribution, the origin map
            // and the loaded content lists. They also fill donneesAnnexes, which is then passed to
            // SauverIntervention.
            Intervention intervention = SynchroERPRules.CreerInterventionTypeAssemblageDepuisSynchroCuveElement(
                synchroCuveElement,
                donneesAnnexes,
                dicRepartition,
                dicContenuIdsOriginesResult.Value,
                contenuListeAChargerResult.Value);

            businessResult.Merge(SauverIntervention(intervention, donneesAnnexes));

            return businessResult;
        }

        /// <summary>
        /// Loads a ContenuListe, at the blend date, for each content that is a blend destination or
        /// a container origin. The union removes ids present in both sets, so each content is
        /// loaded once.
        /// </summary>
        private static BusinessResult<List<ContenuListe>> DonnerContenuListeManipulesParIntervention(SynchroCuveElement synchroCuveElement, Dictionary<Guid, Guid> dicContenuIdsOrigines)
        {
            BusinessResult<List<ContenuListe>> businessResult = new BusinessResult<List<ContenuListe>>();
            businessResult.Value = new List<ContenuListe>();
            IEnumerable<Guid> listeContenuIdAInventorier = synchroCuveElement.CoupageSynchro.ListeContenusId.Union(
                                    dicContenuIdsOrigines.Values);

            InventaireService inventaireService = new InventaireService();
            BusinessResult childBusinessResult;
            foreach (Guid contenuId in listeContenuIdAInventorier)
            {
                ContenuListe contenuListe = inventaireService.ChargerContenuListe(
                    contenuId,
                    null,
                    null,
                    synchroCuveElement.CoupageSynchro.Dt,
                    ContenuListeInfosAChargerEnum.FournisseurDonnees,
                    ContenantListeInfosAChargerEnum.FournisseurDonnees,
                    out childBusinessResult);
                businessResult.Merge(childBusinessResult);
                // The first failure returns the lists loaded so far.
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // Contents that load as null are left out, so the result can hold fewer entries
                // than there are ids.
                if (contenuListe != null)
                {
                    businessResult.Value.Add(contenuListe);
                }
            }

            return businessResult;
        }

        #endregion
    }
}
