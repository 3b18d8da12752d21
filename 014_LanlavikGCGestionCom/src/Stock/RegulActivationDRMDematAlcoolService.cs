/*
 * Saves a fiscal entity's regional parameters and, when the electronic DRM flag changes,
 * regularises pending bottling and unbottling operations for spirits. SauverParamRegionaux first
 * loads the last DRM, then calls VerifierMvtDiversRegulDemat. That call fills two lists of
 * non-closed operations and either builds a regularisation Divers movement or finds an earlier one
 * to delete. Inside one data-access session the code then runs SauverRegularisation, saves the
 * parameters and re-saves the listed operations, in that order, each step running only if
 * everything before it succeeded. The list of ExoComptaSocie filled during the regularisation is
 * passed on as a cache, so later saves reuse exercises already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.GC;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Apart from the two null checks in SauverParamRegionaux, the methods here report problems by
    /// merging them into a BusinessResult, so callers must test IsSuccess instead of catching
    /// exceptions.
    /// </summary>
    public class RegulActivationDRMDematAlcoolService : Lanlavik.ServiceModel.ServiceBase, IRegulActivationDRMDematAlcoolService
    {
        /// <summary>
        /// Enregistrement des paramètres régionaux du catalogue et opérations de régularisation fonction de l'activation ou non de la démat de la DRM d'alcool.
        /// </summary>
        /// <param name="paramEntrFiscId">Identifiant du param entr fisc mis à jour ou créé.</param>
        /// <returns>Résultat de la persistance.</returns>
        public BusinessResult SauverParamRegionaux(EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, ParamDomaine paramDomaine, ParamRegion paramRegion, ContexteJournal contexteJournal, bool regulDematAlcoolNecessaire, bool estRegistreDeCave, out Guid paramEntrFiscId)
        {
            if (entrFisc == null) throw new ArgumentNullException("entrFisc");
            if (paramEntrFisc == null) throw new ArgumentNullException("paramEntrFisc");

            var resultatPersistance = new BusinessResult();
            // Guid.Empty is what the caller gets back whenever any step fails; the real id is
            // copied only at the very end, after the journal write has also succeeded.
            paramEntrFiscId = Guid.Empty;

            // These lists start empty and are filled only when the DRM dematerialisation flag
            // changes; otherwise SauverOperationsNoncloturees finds nothing to re-save.
            var listeMisesBtNonCloturees = new List<MisesBt>();
            var listeDecondiBtNonClotures = new List<DecondiBt>();

            Guid? mvtRegulASupprimerId;

            //charge la dernière DRM réalisée pour avoir la date du démarrage de la réal dans le Cloud si pas d'autres opérations nouvellement enregistrées dans GC
            var drmService = new DRMService();
            BusinessResult resultatPersistanceDrmService;
            // A null DRM means none has been filed yet; pending operations can still be listed,
            // but no regularisation movement is then created or looked up for deletion.
            DRM derniereDRM = drmService.ChargerDernier(entrFisc.Id, out resultatPersistanceDrmService);
            resultatPersistance.Merge(resultatPersistanceDrmService);

            // Vérification de l'activation de la démat ainsi que du mvt Divers de régul
            var resultatMvtDiversRegulDemat = VerifierMvtDiversRegulDemat(entrFisc, paramEntrFisc, derniereDRM, listeMisesBtNonCloturees, listeDecondiBtNonClotures, regulDematAlcoolNecessaire, out mvtRegulASupprimerId);
            resultatPersistance.Merge(resultatMvtDiversRegulDemat);

            if (resultatPersistance.IsSuccess)
            {
                var listeTreatmentReport = new List<TreatmentReport>();

                // SauverRegularisation opens its own session while this one is open; this outer
                // session is completed only if the regularisation, the parameter save and the
                // operation re-saves all succeed.
                using (var session = new GCDataAccessSession(resultatPersistance, typeof(RegulActivationDRMDematAlcoolService)))
                {
                    var listeExoComptaSociete = new List<ExoComptaSocie>();
                    if (resultatPersistance.IsSuccess)
                    {
                        // When no movement was built, Value is null and only a pending deletion,
                        // if any, is done. listeExoComptaSociete is filled here and reused when
                        // the operations are re-saved below.
                        resultatPersistance.Merge(SauverRegularisation(resultatMvtDiversRegulDemat.Value, mvtRegulASupprimerId, entrFisc.Id, derniereDRM, listeExoComptaSociete));
                    }

                    if (resultatPersistance.IsSuccess)
                    {
                        // enregistre les paramètres regionaux
                        BusinessResult resultatPersistanceParamRegion;
                        // Control reports are only collected into listeTreatmentReport here; they
                        // are written to the journal after the session is closed.
                        ParamGenerauxComptaMatService.Sauver(entrFisc, paramEntrFisc, paramDomaine, paramRegion, listeTreatmentReport, contexteJournal, out resultatPersistanceParamRegion);
                        resultatPersistance.Merge(resultatPersistanceParamRegion);

                        if (resultatPersistance.IsSuccess)
                        {
                            // Runs only after the parameter save succeeded, and receives the
                            // exercise cache built by the regularisation.
                            resultatPersistance.Merge(SauverOperationsNoncloturees(listeMisesBtNonCloturees, listeDecondiBtNonClotures, listeExoComptaSociete, estRegistreDeCave));
                        }
                    }

                    if (resultatPersistance.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                // Ecriture des journaux des événements de contrôle concernant les paramètres régionaux
                var journalService = new JournalService();
                // The journal write sits outside the session and runs whenever the initial
                // verification succeeded, even if the session was not completed; its result is
                // merged too, so a journal failure makes the whole call fail and leaves
                // paramEntrFiscId empty.
                resultatPersistance.Merge(journalService.AjouterListeTreatmentReport(listeTreatmentReport, contexteJournal, true));
            }

            if (resultatPersistance.IsSuccess)
            {
                paramEntrFiscId = paramEntrFisc.Id;
            }

            return resultatPersistance;
        }

        private static BusinessResult<Divers> VerifierMvtDiversRegulDemat(EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, DRM derniereDRM, List<MisesBt> listeMisesBtNonCloturees, List<DecondiBt> listeDecondiBtNonClotures, bool regulDematAlcoolNecessaire, out Guid? mvtRegulASupprimerId)
        {
            // Nothing is written here. The movement to create comes back in Value (null if none),
            // and the one to delete comes back through mvtRegulASupprimerId.
            var resultatMvtDiversRegulDemat = new BusinessResult<Divers>();
            mvtRegulASupprimerId = null;

            //Recherche si mvt de régul précédent existe - Si oui le supprimer
            BusinessResult resultat;
            ParamEntrFisc paramEntrFiscEnBase = new ParamEntrFiscService().ChargerParamEntrFiscParEntrFiscId(entrFisc.Id, out resultat);
            resultatMvtDiversRegulDemat.Merge(resultat);

            // Si le paramétrage a changé par rapport à la valeur antérieure
            if ((paramEntrFiscEnBase != null && paramEntrFisc.EstDematDRM != paramEntrFiscEnBase.EstDematDRM) || (paramEntrFiscEnBase == null && paramEntrFisc.EstDematDRM))
            {
                DateTime? dateFinDeMoisDerniereDRM = null;

                if (derniereDRM != null)
                {
                    // On stock la date de fin du mois de déclaration
                    dateFinDeMoisDerniereDRM = derniereDRM.MoisDeclaration.DonnerDateFinMois();
                }

                // Chercher les opérations non clôturées de la dernière DRM jusqu'à la date du jour multiple de 1 an (pour conserver l'index du nombre de BT émis à partir du 1 janvier de la prochaine année en cours)
                resultatMvtDiversRegulDemat.Merge(ChargerOperationsNonClotures(entrFisc, dateFinDeMoisDerniereDRM, listeMisesBtNonCloturees, listeDecondiBtNonClotures));

                if (derniereDRM != null) // si des DRMs ont déjà été réalisées
                {
                    // Création d'un mvt divers seulement si DRM électronique est activée, régul demat nécessaire (avec opérations non cloturées) ou pas implicite
                    if (paramEntrFisc.EstDematDRM && regulDematAlcoolNecessaire)
                    {
                        var resultatCreationMvt = CreerMvtDiversRegulDemat(entrFisc.Id, dateFinDeMoisDerniereDRM.Value);
                        resultatMvtDiversRegulDemat.Merge(resultatCreationMvt);

                        // CreerMvtDiversRegulDemat leaves Value null when no numbering origin date
                        // exists or no detail line was produced, so Value then stays null here
                        // too.
                        if (resultatCreationMvt.Value != null)
                        {
                            resultatMvtDiversRegulDemat.Value = resultatCreationMvt.Value;
                        }
                    }
                    else if (!paramEntrFisc.EstDematDRM)
                    {
                        // The earlier regularisation is searched from twelve months before the
                        // month end of the last DRM.
                        DateTime dateDebut = dateFinDeMoisDerniereDRM.Value.AddYears(-1);
                        BusinessResult<Guid?> resultatChargementMvt = MvtDiversService.ChargerMvtRegulActivationDemat(entrFisc.Id, dateDebut);
                        resultatMvtDiversRegulDemat.Merge(resultatChargementMvt);

                        //Si il existe un mvt ce régul démat, le supprimer
                        if (resultatChargementMvt.Value != Guid.Empty)
                        {
                            mvtRegulASupprimerId = resultatChargementMvt.Value;
                        }
                    }
                }
            }

            return resultatMvtDiversRegulDemat;
        }

        /// <summary>
        /// Sauvegarde Mvt divers de régul ainsi que mvt ou divers de suppression + Chargement de l'ensemble des exos société utiles
        /// </summary>
        public static BusinessResult SauverRegularisation(Divers mvtDiversRegul, Guid? mvtRegulASupprimerId, Guid entrFiscId, DRM derniereDRM, List<ExoComptaSocie> listeExoComptaSociete)
        {
            // The creation and deletion run in their own session. Precondition: when
            // mvtDiversRegul is not null, derniereDRM must not be null, because its Id is needed
            // to close the reservation.
            var resultatPersistanceRegul = new BusinessResult();
            using (var session = new GCDataAccessSession(resultatPersistanceRegul, typeof(RegulActivationDRMDematAlcoolService)))
            {
                if (resultatPersistanceRegul.IsSuccess && mvtDiversRegul != null)
                {
                    // Looks up the exercise covering the movement's company and date; whatever is
                    // loaded stays in listeExoComptaSociete for the later saves.
                    BusinessResult<ExoComptaSocie> resultatExoComptaSociete = ChargerExoComptaSociete(listeExoComptaSociete, mvtDiversRegul.SocieteId, mvtDiversRegul.Dt);
                    resultatPersistanceRegul.Merge(resultatExoComptaSociete);

                    Guid? mvtDiversId;
                    BusinessResult resultat;
                    new MvtDiversService()
                        .Sauver(mvtDiversRegul, Common.ExoComptaMatRules.TransformerExoComptaSocie(resultatExoComptaSociete.Value), out mvtDiversId, out resultat, false);
                    resultatPersistanceRegul.Merge(resultat);

                    if (resultatPersistanceRegul.IsSuccess)
                    {
                        // Pas de dernierJour de campagne car pas de génération de DRM
                        Guid reservationEcritureId;
                        int nbOperationDansCompteur;
                        DateTime dateReservationEcritures;
                        BusinessResult resultatReservation;
                        // Reserves the ComptaMat writings at the movement date;
                        // nbOperationDansCompteur tells how many operations that reservation
                        // covers.
                        new ImpressionDRMService().ReserverEcritures(entrFiscId, mvtDiversRegul.Dt, true, out reservationEcritureId, out nbOperationDansCompteur, out dateReservationEcritures, out resultatReservation);
                        resultatPersistanceRegul.Merge(resultatReservation);

                        // The regularisation must be the only operation in the reservation. Any
                        // other count, such as 0 or 2, adds MvtRegulPasIsole, which skips the
                        // closing and leaves the session uncompleted.
                        if (nbOperationDansCompteur != 1)
                        {
                            resultatPersistanceRegul.AddError(BusinessErrorKindsComptaMat.ParamRegion.MvtRegulPasIsole, BusinessErrorResComptaMat.ParamRegion.MvtRegulPasIsole);
                        }

                        if (resultatPersistanceRegul.IsSuccess)
                        {
                            // Clôture et génération des écritures ComptaMat
                            BusinessResult resultatPersitanceCloture;
                            // Closes the reservation and generates the ComptaMat writings,
                            // attached to the last DRM.
                            new MvtComptaMatService().CloturerReserverEcritures(entrFiscId, reservationEcritureId, mvtDiversRegul.Dt, nbOperationDansCompteur, dateReservationEcritures, derniereDRM.Id, out resultatPersitanceCloture);
                            resultatPersistanceRegul.Merge(resultatPersitanceCloture);
                        }
                    }
                }

                // Deletion only happens if everything before it succeeded; IsNullOrEmpty skips
                // both a null id and Guid.Empty.
                if (resultatPersistanceRegul.IsSuccess && !mvtRegulASupprimerId.IsNullOrEmpty())
                {
                    // The ComptaMat movements produced by the old Divers are cancelled first, and
                    // the Divers itself is deleted only if that cancellation succeeded.
                    resultatPersistanceRegul.Merge(MvtDiversService.AnnulerMvtComptaMatDuMvtDivers(mvtRegulASupprimerId.Value));

                    if (resultatPersistanceRegul.IsSuccess)
                    {
                        BusinessResult resultat;

                        new MvtDiversService().SupprimerParId(mvtRegulASupprimerId.Value, Guid.Empty, null, null, out resultat);
                        resultatPersistanceRegul.Merge(resultat);
                    }
                }

                if (resultatPersistanceRegul.IsSuccess)
                {
                    // The session is completed only when both the creation and the deletion
                    // succeeded, so a failure in either leaves nothing from this method completed.
                    session.Complete();
                }
            }

            return resultatPersistanceRegul;
        }

        /// <summary>
        /// Charge les opérations de mise en BT et de décondi de BT noncloturées
        /// </summary>
        private static BusinessResult ChargerOperationsNonClotures(EntrFisc entrFisc, DateTime? dateFinDeMoisDerniereDRM, List<MisesBt> listeMisesBtNonCloturees, List<DecondiBt> listeDecondiBtNonClotures)
        {
            // Loads bottlings and unbottlings dated from the given bound onward, with no upper
            // bound. Only those whose product resolves to a VinAlc with a non-empty spirits
            // raw-material label are kept, and they are appended to the caller's lists.
            var resultatChargementOperations = new BusinessResult();

            BusinessResult<List<MisesBt>> resultatChargementMisesBtNonCloturees =
                              MisesBtService.ChargerMisesBtParEntrFiscDate(entrFisc.Id, dateFinDeMoisDerniereDRM, null);
            resultatChargementOperations.Merge(resultatChargementMisesBtNonCloturees);

            if (resultatChargementMisesBtNonCloturees.Value != null)
            {
                // Teste si le vin est alcoolisé
                var resultatFournisseurDesProduits = RenseignerFournisseurRegul(new HashSet<Guid>(resultatChargementMisesBtNonCloturees.Value.Select(misesBt => misesBt.ProduitUtiliseId)));
                resultatChargementOperations.Merge(resultatFournisseurDesProduits);

                foreach (var misesBt in resultatChargementMisesBtNonCloturees.Value)
                {
                    var vinAlc = resultatFournisseurDesProduits.Value.VinAlcUtiliseDuProduit(misesBt.ProduitUtiliseId);

                    // Operations whose product has no VinAlc, or whose label is empty, are dropped
                    // and will not be re-saved.
                    if (vinAlc != null && !string.IsNullOrEmpty(vinAlc.DematLibelleFiscal.DonnerLibelleMatieresPremieresAlcoolsSpiritueux()))
                    {
                        listeMisesBtNonCloturees.Add(misesBt);
                    }
                }
            }

            // Charger les decondis de BT non cloturés
            var resultatChargementDecondisBtNonCloturees =
                              DecondiBtService.ChargerDecondiBtParEntrFiscDate(entrFisc.Id, dateFinDeMoisDerniereDRM, null);
            resultatChargementOperations.Merge(resultatChargementDecondisBtNonCloturees);

            if (resultatChargementDecondisBtNonCloturees.Value != null)
            {
                // Unbottlings identify their product through ProduitStockViti instead of
                // ProduitUtiliseId.
                var resultatFournisseurDesProduits = RenseignerFournisseurRegul(new HashSet<Guid>(resultatChargementDecondisBtNonCloturees.Value.Select(decondiBt => decondiBt.ProduitStockViti.Id)));
                resultatChargementOperations.Merge(resultatFournisseurDesProduits);

                foreach (var decondiBt in resultatChargementDecondisBtNonCloturees.Value)
                {
                    var vinAlc = resultatFournisseurDesProduits.Value.VinAlcUtiliseDuProduit(decondiBt.ProduitStockViti.Id);

                    if (vinAlc != null && !string.IsNullOrEmpty(vinAlc.DematLibelleFiscal.DonnerLibelleMatieresPremieresAlcoolsSpiritueux()))
                    {
                        listeDecondiBtNonClotures.Add(decondiBt);
                    }
                }
            }

            return resultatChargementOperations;
        }

        /// <summary>
        /// Sauvegarde de chaque opération non cloturée
        /// </summary>
        private static BusinessResult SauverOperationsNoncloturees(List<MisesBt> listeMisesBtNonCloturees, List<DecondiBt> listeDecondiBtNonClotures, List<ExoComptaSocie> listeExoComptaSociete, bool estRegistreDeCave)
        {
            // On met à jour les opérations non clôturées afin que leur numérotation soit propre au dernier exercice
            var resultatPersistanceNonCloture = new BusinessResult();

            // The MisesBt loop keeps going after a failed save and merges every result. The
            // DecondiBt loop below starts only if all MisesBt saves succeeded.
            if (listeMisesBtNonCloturees.Any())
            {
                var serviceMisesBt = new MisesBtService();
                foreach (var misesBt in listeMisesBtNonCloturees)
                {
                    //On initialise le champ code onglet avec : "" dans la mesure où il n'est pas pertinent ici.
                    BusinessResult<ExoComptaSocie> resultatExoComptaSociete = ChargerExoComptaSociete(listeExoComptaSociete, misesBt.SocieteId, misesBt.Dt);
                    resultatPersistanceNonCloture.Merge(resultatExoComptaSociete);

                    Guid misesBtId;
                    resultatPersistanceNonCloture.Merge(serviceMisesBt.Sauver(misesBt, Common.ExoComptaMatRules.TransformerExoComptaSocie(resultatExoComptaSociete.Value), string.Empty, out misesBtId, false, new Dictionary<Guid, decimal>(), true, estRegistreDeCave, null));
                }
            }

            if (resultatPersistanceNonCloture.IsSuccess && listeDecondiBtNonClotures.Any())
            {
                var serviceDecondisBt = new DecondiBtService();
                foreach (var decondiBt in listeDecondiBtNonClotures)
                {
                    BusinessResult<ExoComptaSocie> resultatExoComptaSociete = ChargerExoComptaSociete(listeExoComptaSociete, decondiBt.SocieteId, decondiBt.Dt);
                    resultatPersistanceNonCloture.Merge(resultatExoComptaSociete);

                    Guid decondiBtId;
                    BusinessResult resultatPersistance;
                    // Unbottlings are updated through Modifier, with the exercise found for their
                    // company and date.
                    serviceDecondisBt.Modifier(decondiBt, Common.ExoComptaMatRules.TransformerExoComptaSocie(resultatExoComptaSociete.Value), out decondiBtId, out resultatPersistance);
                    resultatPersistanceNonCloture.Merge(resultatPersistance);
                }
            }

            return resultatPersistanceNonCloture;
        }

        private static BusinessResult<Divers> CreerMvtDiversRegulDemat(Guid entrFiscId, DateTime dateFinDeMoisDerniereDRM)
        {
            // Value starts null and is set only at the end, so every early exit returns no
            // movement. The Divers built here is never saved by this method.
            var resultatCreationMvt = new BusinessResult<Divers>();
            resultatCreationMvt.Value = null;

            //date désignant l'origine de la numérotation des BTs
            BusinessResult<DateTime?> resultatDonnerDateDepartNumeroBT = new InventaireServices().DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(entrFiscId);
            resultatCreationMvt.Merge(resultatDonnerDateDepartNumeroBT);


            if (resultatCreationMvt.IsSuccess)
            {
                if (resultatDonnerDateDepartNumeroBT.Value.HasValue)
                {
                    var dateOrigineNumeroBT = resultatDonnerDateDepartNumeroBT.Value.Value;

                    // Unlike ChargerOperationsNonClotures, this range is bounded on both sides,
                    // from the numbering origin to the DRM month end, and is not filtered on
                    // spirits.
                    var missesBtNonCloturees = MisesBtService.ChargerMisesBtParEntrFiscDate(entrFiscId, dateOrigineNumeroBT, dateFinDeMoisDerniereDRM);
                    resultatCreationMvt.Merge(missesBtNonCloturees);

                    var decondisBtNonClotures = DecondiBtService.ChargerDecondiBtParEntrFiscDate(entrFiscId, dateOrigineNumeroBT, dateFinDeMoisDerniereDRM);
                    resultatCreationMvt.Merge(decondisBtNonClotures);

                    if (resultatCreationMvt.IsSuccess)
                    {
                        var mvtDivers = new Divers();
                        // The movement is dated at the DRM month end, the same date
                        // SauverRegularisation later uses for the exercise lookup and the
                        // reservation.
                        mvtDivers.Dt = dateFinDeMoisDerniereDRM;
                        mvtDivers.Commentaire = ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.MvtDiversActivationDemat");
                        mvtDivers.Conversion = true;
                        mvtDivers.EstMvterComptaMat = true;

                        // The helper calls receive mvtDivers itself; the test on DiversDetail
                        // below shows whether they produced any line.
                        if (missesBtNonCloturees.Value.Any())
                        {
                            var missesBtRegulActivationDemat = MisesBtService.MisesBtRegulActivationDemat(mvtDivers, missesBtNonCloturees.Value);
                            resultatCreationMvt.Merge(missesBtRegulActivationDemat);
                        }

                        if (decondisBtNonClotures.Value.Any())
                        {
                            var decondisBtRegulActivationDemat = DecondiBtService.DecondiBtRegulActivationDemat(mvtDivers, decondisBtNonClotures.Value);
                            resultatCreationMvt.Merge(decondisBtRegulActivationDemat);
                        }

                        // A movement without detail lines is discarded, so Value stays null and
                        // nothing is saved or closed later.
                        if (resultatCreationMvt.IsSuccess && mvtDivers.DiversDetail.Any())
                        {
                            resultatCreationMvt.Value = mvtDivers;
                        }
                    }
                }
            }

            return resultatCreationMvt;
        }

        private static BusinessResult<FournisseurAncetreMvtBase> RenseignerFournisseurRegul(HashSet<Guid> listeProduitId)
        {
            // Builds three lookups inside one FournisseurAncetreMvtBase: products, their families,
            // and those families' VinAlc. Each level is loaded in one batch from the ids of the
            // level before, and callers read the result through VinAlcUtiliseDuProduit. Value is
            // set only if all three loads succeeded.
            var resultat = new BusinessResult<FournisseurAncetreMvtBase>();
            var resultatRenseigne = new FournisseurAncetreMvtBase();
            var famArtService = new FamArtService();

            BusinessResult resultatChargementDesProduits;
            var listeProduit = ProduitService.ChargerListeProduit(listeProduitId.ToList(), out resultatChargementDesProduits);
            resultat.Merge(resultatChargementDesProduits);

            if (resultat.IsSuccess && listeProduit != null)
            {
                foreach (var produit in listeProduit)
                {
                    resultatRenseigne.DicoProduit.Add(produit.Id, produit);
                }
            }

            // Products without FamPdtId are skipped, and the set removes duplicate family ids; ten
            // products in two families give two ids.
            var listeIdFamArt = new HashSet<Guid>(listeProduit.Where(prod => !prod.FamPdtId.IsNullOrEmpty()).Select(prod => prod.FamPdtId.Value));

            BusinessResult resultatChargementFamArt;
            var listeFamArt = famArtService.ChargerListeParIds(listeIdFamArt.ToList(), out resultatChargementFamArt);
            resultat.Merge(resultatChargementFamArt);
            if (resultat.IsSuccess && listeFamArt != null)
            {
                foreach (var famArt in listeFamArt)
                {
                    resultatRenseigne.DicoFamArt.Add(famArt.Id, famArt);
                }
            }

            // Families without VinAlcId are skipped in the same way, so each VinAlc is loaded
            // once.
            var listeVinAlcId = new HashSet<Guid>(listeFamArt.Where(famArt => !famArt.VinAlcId.IsNullOrEmpty()).Select(famArt => famArt.VinAlcId));

            var resultatChargementVinAlc = VinAlcDAL.ChargerListeVinsAlcsParId(listeVinAlcId.ToList(), VinAlcChargementEnum.ChargerAutresCaracteristiquesNecessairesALaCreationOuModificationMvtsDivers);
            resultat.Merge(resultatChargementVinAlc);

            if (resultat.IsSuccess && (resultatChargementVinAlc.Value != null))
            {
                foreach (var vinAlc in resultatChargementVinAlc.Value)
                {
                    resultatRenseigne.DicoVinAlc.Add(vinAlc.Id, vinAlc);
                }
            }

            if (resultat.IsSuccess)
            {
                resultat.Value = resultatRenseigne;
            }

            return resultat;
        }


        /// <summary>
        /// Charge la compta mat de la société à la date en se basant sur les exo déjà chargés ou en charge une de plus si pas déjà chargé
        /// </summary>
        private static BusinessResult<ExoComptaSocie> ChargerExoComptaSociete(List<ExoComptaSocie> listeExo, Guid societeId, DateTime date)
        {
            var resultatCharge = new BusinessResult<ExoComptaSocie>();
            // Cache lookup: same company, with DtDebut <= date < DtFin, so the end bound is
            // exclusive. For an exercise running from the start of one year to the start of the
            // next, a date equal to DtFin does not match and triggers a load.
            var exoComptaSocie = listeExo.FirstOrDefault(x => x.SocieteId.IsEqual(societeId) && DateTime.Compare(x.DtDebut, date) <= 0 && DateTime.Compare(x.DtFin, date) > 0);

            if (exoComptaSocie == null)
            {
                BusinessResult resultatExoComptaMat;
                exoComptaSocie = EntrepriseFacturanteService.ChargerExoComptaMat(societeId, date, out resultatExoComptaMat);
                resultatCharge.Merge(resultatExoComptaMat);
                // The loaded exercise is appended to the shared list, so the next call for the
                // same company with a date in the same exercise is answered from the cache.
                listeExo.Add(exoComptaSocie);
            }
            resultatCharge.Value = exoComptaSocie;

            return resultatCharge;
        }
    }
}
