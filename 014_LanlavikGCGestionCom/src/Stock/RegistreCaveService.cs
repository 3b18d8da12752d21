/*
 * Exposes the registre de cave operations as a service. Most methods create a fresh BusinessResult
 * for their out parameter and pass it straight to RegistreCaveDAL, which records errors in it.
 * MajExport, DemarquerFichier and MettreAJourSuiteActivationRegistreDeCave chain several steps
 * inside one GCDataAccessSession. Each step runs only while the shared BusinessResult is still a
 * success, and session.Complete is reached only in that case. MajExport marks exported écritures
 * and records a history line. DemarquerFichier reverses exports chosen by liaison number, and the
 * activation method checks ParamStock before updating champagne families.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de service de management du /module Registre de Cave
    /// </summary>
    public class RegistreCaveService : ServiceBase, IRegistreCaveService
    {
        #region Méthodes de service IRegistreCaveService

        #region CORRESPONDANCE DETAIL

        /// <summary>
        /// Charger les correspondances d'une fonctionnalité
        /// </summary>
        /// <param name="codeFonctionnalite">Code fonctionnalité</param>
        /// <param name="businessResult">Progression traitement</param>
        /// <returns>Liste de correspondance </returns>
        public List<CorresDetail> ChargerListeCorresDetail(string codeFonctionnalite, out BusinessResult businessResult)
        {
            // The out parameter must be assigned before any return, so a new BusinessResult is
            // created first and handed to the DAL, which fills it.
            businessResult = new BusinessResult();
            return RegistreCaveDAL.ChargerListeCorresDetail(codeFonctionnalite, businessResult);
        }

        /// <summary>
        /// Sauvegarder la liste correspondances passées en argument
        /// </summary>
        /// <param name="listeCorresDetailASauver">liste de correspondance à sauvegarder</param>
        /// <param name="businessResult">Progression traitement</param>
        public void SauverListeCorresDetail(List<CorresDetail> listeCorresDetailASauver, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            RegistreCaveDAL.SauverListeCorresDetail(listeCorresDetailASauver, businessResult);
        }

        /// <summary>
        /// Ajouter la liste correspondances passées en argument
        /// </summary>
        /// <param name="listeCorresDetailAAjouter">liste de correspondance à ajouter</param>
        /// <param name="businessResult">Progression traitement</param>
        public void AjouterListeCorresDetail(List<CorresDetail> listeCorresDetailAAjouter, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            RegistreCaveDAL.AjouterListeCorresDetail(listeCorresDetailAAjouter, businessResult);
        }

        #endregion

        #region REG CAVE HISTO
        /// <summary>
        /// Chargement de la liste de REG CAVE Histo
        /// </summary>
        public List<RegCaveHisto> ChargerListeRegCaveHisto(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Loads every history line without any filter.
            return RegistreCaveDAL.ChargerListeRegCaveHisto(businessResult);
        }

        /// <summary>
        /// Ajouter un Registre de cave histo.
        /// </summary>
        /// <param name="RegCaveHistoAAjouter">Registre de cave à ajouter.</param>
        /// <param name="businessResult">BusinessResult d'ajout du registre de cave historique.</param>
        public void AjouterRegCaveHisto(RegCaveHisto RegCaveHistoAAjouter, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            RegistreCaveDAL.AjouterRegCaveHisto(RegCaveHistoAAjouter, businessResult);
        }

        #endregion

        #region REG CAVE ITERATION MVT CM
        /// <summary>
        /// Renvoyer la liste des mouvements de compta-mat à envoyer pour le registre de cave.
        /// </summary>
        /// <param name="entrFiscId">Id de l'entreprise fiscale.</param>
        /// <param name="choixMvtComptaMat">Mouvements à remonter.</param>
        /// <param name="dtLiaison">Date de liaison.</param>
        /// <param name="dtMoisCourant">Date du système.</param>
        /// <param name="marquageEditionId">Id de l'enregistrement pour le marquage.</param>
        /// <param name="nbEcritures">Nombre d'écritures à envoyer.</param>
        /// <param name="dtSystemeMax">Date de système maximale à envoyer.</param>
        /// <param name="listeCorresAbs">Correspondances absentes.</param>
        /// <param name="marquerEcritures">Indique si les écritures sont à marquer.</param>
        /// <param name="businessResult">BusinessResult.</param>
        /// <returns>Liste des RegCaveIterationMVTCM</returns>
        public List<RegCaveIterationMVTCM> ChargerListeRegCaveIterationMVTCM(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, DateTime dtMoisCourant,
                                                                             out Guid marquageEditionId, out int nbEcritures, out DateTime dtSystemeMax, out List<CorresDetail> listeCorresAbs,
                                                                             out bool marquerEcritures, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The marking id, écriture count, maximum system date, missing correspondences and
            // marking flag all come from this one DAL call. The service adds no logic of its own.
            return RegistreCaveDAL.ChargerListeRegCaveIterationMVTCM(entrFiscId, choixMvtComptaMat, dtLiaison, dtMoisCourant, out marquageEditionId,
                                                                     out nbEcritures, out dtSystemeMax, out listeCorresAbs, out marquerEcritures, businessResult);
        }
        #endregion

        /// <summary>
        /// Vérifier que la ligne que l'on souhaite cloturer existe et est marquée
        /// </summary>
        /// <param name="entrFiscId">Id de l'entreprise.</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration</param>
        /// <param name="marquageEditionId">Id de marquage courant.</param>
        /// <param name="businessResult">BusinessResult.</param> 
        public bool VerifierRegCaveCloture(Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The boolean comes directly from the DAL check against the declaration end date and
            // the current marking id.
            return RegistreCaveDAL.VerifierRegCaveCloture(entrFiscId, dtFinDeclaration, marquageEditionId, businessResult);
        }

        /// <summary>
        /// Marquer les écritures envoyées pour le registre de cave.
        /// </summary>
        /// <param name="entrFiscId">Id de l'entreprise fiscale.</param>
        /// <param name="choixMvtComptaMat">Mouvements à remonter.</param>
        /// <param name="dtLiaison">Date de liaison.</param>
        /// <param name="marquageEditionId">Id du marquage.</param>
        /// <param name="nbEcrituresMarquees">Nombre d'écritures à marquer.</param>
        /// <param name="dtSystemeMax">Date de système maximale à marquer.</param>
        /// <param name="nouveauNrLiaison">Nouveau numéro de liaison.</param>
        /// <param name="businessResult">BusinessResult.</param>
        public void MarquerRegCaveNrLiaison(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, Guid marquageEditionId,
                                            int nbEcrituresMarquees, DateTime dtSystemeMax, int nouveauNrLiaison, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            RegistreCaveDAL.MarquerRegCaveNrLiaison(entrFiscId, choixMvtComptaMat, dtLiaison, marquageEditionId,
                                                    nbEcrituresMarquees, dtSystemeMax, nouveauNrLiaison, businessResult);
        }

        /// <summary>
        /// Marks the sent écritures, writes a RegCaveHisto line and resets the V11 conversion flag
        /// within one session. Each step is skipped as soon as an earlier one leaves businessResult
        /// in error.
        /// </summary>
        public void MajExport(Guid entrFiscId, StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat, DateTime dtLiaison, Guid marquageEditionId,
                              int nbEcrituresMarquees, DateTime dtSystemeMax, DateTime dateExport, string nomFichier,
                              string commentaire, int nrLiaison, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The session receives businessResult, so it works on the same result that every step
            // below merges into.
            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreCaveService)))
            {
                // The service is created here but used only after the marking and the history
                // insert have succeeded.
                RegCaveParamDomaineService regCaveParamDomaineService = new RegCaveParamDomaineService();

                // nrLiaison is passed as the new liaison number, the same value stored in the
                // history line below. DemarquerFichier later looks history lines up by this
                // number.
                RegistreCaveDAL.MarquerRegCaveNrLiaison(entrFiscId, choixMvtComptaMat, dtLiaison, marquageEditionId, nbEcrituresMarquees, dtSystemeMax, nrLiaison, businessResult);

                if (businessResult.IsSuccess)
                {
                    // Dt holds the export date and DtFin the liaison date. DemarquerFichier
                    // compares the month of DtFin with a computed current month to decide whether
                    // the export can be undone.
                    var regCaveHisto = new RegCaveHisto
                    {
                        Dt = dateExport,
                        DtFin = dtLiaison,
                        Commentaire = commentaire,
                        NomFichier = nomFichier,
                        NrLiaison = nrLiaison,
                        EntrFiscId = entrFiscId
                    };
                    RegistreCaveDAL.AjouterRegCaveHisto(regCaveHisto, businessResult);

                }

                if (businessResult.IsSuccess)
                {
                    BusinessResult businessResultConversion;
                    // false is passed on every export. The conversion result is merged, so a
                    // failure there also keeps session.Complete from running.
                    regCaveParamDomaineService.SauverConversionV11Incomplete(false, out businessResultConversion);
                    businessResult.Merge(businessResultConversion);
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Undoes the exports for the selected liaison numbers. It returns true when any selected
        /// line has a DtFin outside the current computed month and the month before it. In that
        /// case nothing is unmarked, declosed or deleted.
        /// </summary>
        public bool DemarquerFichier(List<int> listeNrLiaisonSelectionne, DateTime dateJour, ContexteJournal contexteJournal, out List<RegCaveHisto> listeFichierASupp, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            listeFichierASupp = new List<RegCaveHisto>();
            List<Guid> listeEntrFisc = new List<Guid>();
            List<DRMDecloture> listeDecl = new List<DRMDecloture>();
            List<int> listeNrLiaison = new List<int>();
            // Set as soon as one line is outside both accepted months. This stops the scan and
            // blocks all later changes.
            bool fichierARetrouver = false;
            // Reports from the déclotures are gathered here and journaled after the session ends.
            List<TreatmentReport> listeTreatmentReport = new List<TreatmentReport>();

            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreCaveService)))
            {
                // Loads the history lines matching the selected liaison numbers. The loop below
                // works on this list.
                List<RegCaveHisto> listeLiaisonSelectionne = RegistreCaveDAL.ChargerRegCaveHistoParNrLiaison(listeNrLiaisonSelectionne, businessResult);
                #region PREPARATION DE LA LISTE DES FICHIER ELIGIBLE A LA SUPPRESSION - CLOTURE AUTOMATIQUE

                if (businessResult.IsSuccess)
                {
                    foreach (var regCaveHisto in listeLiaisonSelectionne)
                    {
                        // After a line is found outside the accepted months, or after an error has
                        // been merged, the remaining lines are skipped.
                        if (!fichierARetrouver && businessResult.IsSuccess)
                        {
                            BusinessResult businessResultMois;
                            // The current month is worked out for each line from its own
                            // EntrFiscId. The result of this load is not merged; if it fails,
                            // dtMois keeps its default value.
                            var listImpressionDRMUIMoisHisto = new ImpressionDRMService().ChargerListeMoisDRM(regCaveHisto.EntrFiscId, out businessResultMois);
                            DateTime dtMois = new DateTime();
                            if (businessResultMois.IsSuccess)
                            {
                                // With no DRM month history, the first compta-mat operation date
                                // is used. If there is no such date, dateJour is used.
                                if (listImpressionDRMUIMoisHisto.Count == 0)
                                {
                                    //premiere operation 
                                    BusinessResult businessResultPremiereOperation;
                                    var premiereOperationDT = new MvtComptaMatService().PremiereDt(regCaveHisto.EntrFiscId,
                                                                                                    out businessResultPremiereOperation);

                                    dtMois = premiereOperationDT is null ? dateJour : premiereOperationDT.Value;
                                }
                                else
                                {
                                    // Takes the Mois of the first element and moves one month
                                    // ahead. For a Mois in month M this gives month M+1. If
                                    // dateJour is also in M+1, dtMois becomes dateJour; otherwise
                                    // it becomes the last day of M+1, such as day 30 for a 30-day
                                    // month.
                                    dtMois = listImpressionDRMUIMoisHisto[0].Mois;
                                    dtMois = dtMois.AddMonths(1);
                                    DateTime dtSystem = dateJour;
                                    if (DateTimeHelper.EstMemeMois(dtSystem, dtMois))
                                    {
                                        dtMois = dtSystem;
                                    }
                                    else
                                    {
                                        dtMois = new DateTime(dtMois.Year, dtMois.Month, DateTime.DaysInMonth(dtMois.Year, dtMois.Month));
                                    }
                                }
                            }

                            // The only other accepted month is the one just before dtMois. DtFin
                            // is compared with both months by month only.
                            DateTime dtMoisMoinsUN = dtMois.AddMonths(-1);
                            // REG CAVE DTFIN = MOIS COURANT
                            if (DateTimeHelper.EstMemeMois(regCaveHisto.DtFin, dtMois))
                            {
                                listeNrLiaison.Add(regCaveHisto.NrLiaison);
                                listeFichierASupp.Add(regCaveHisto);
                            }
                            //REG CAVE DTFIN = MOIS MOINS UN
                            else if (DateTimeHelper.EstMemeMois(regCaveHisto.DtFin, dtMoisMoinsUN))
                            {
                                listeNrLiaison.Add(regCaveHisto.NrLiaison);
                                listeFichierASupp.Add(regCaveHisto);
                                //SI l'entreprise fiscale n'est pas dans la liste de décloture
                                if (!listeEntrFisc.Exists(l => l.Equals(regCaveHisto.EntrFiscId)))
                                {
                                    BusinessResult businessResultCampagne;
                                    CampagneService campagneService = new CampagneService();
                                    //On charge la campagne du mois moins un
                                    var impressionCampagneUIMois = campagneService.ChercherCampagne(regCaveHisto.EntrFiscId, dtMoisMoinsUN, out businessResultCampagne);
                                    // Merging here means a failed campaign search stops the
                                    // remaining iterations and prevents the commit.
                                    businessResult.Merge(businessResultCampagne);

                                    // When no campaign is found, no décloture is queued. The
                                    // entreprise is also not added to listeEntrFisc, so a later
                                    // line for the same entreprise searches again.
                                    if (businessResultCampagne.IsSuccess && impressionCampagneUIMois != null)
                                    {
                                        //s'il n'y a pas de décloture en cours
                                        //on en lance une 

                                        DRMDecloture drmDecloture = new DRMDecloture();
                                        drmDecloture.EntrFiscId = regCaveHisto.EntrFiscId;
                                        // The comment text comes from application resources in the
                                        // language of the current service context.
                                        drmDecloture.Commentaire = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieRegistreCaveForm.CommentaireDecloture", ServiceContext.Current.Language);
                                        drmDecloture.CampagneId = impressionCampagneUIMois.Id;
                                        // The décloture targets the first day of the previous
                                        // month, whatever day dtMoisMoinsUN falls on.
                                        drmDecloture.MoisDecloture = new DateTime(dtMoisMoinsUN.Year, dtMoisMoinsUN.Month, 1);
                                        listeDecl.Add(drmDecloture);
                                        listeEntrFisc.Add(regCaveHisto.EntrFiscId);
                                    }
                                }
                            }
                            else
                            {
                                // Any other month blocks the whole operation, and the method
                                // returns true to the caller.
                                fichierARetrouver = true;
                            }
                        }
                    }

                    #endregion

                    if (businessResult.IsSuccess && !fichierARetrouver)
                    {
                        // Runs only if every selected line was accepted. The files are unmarked
                        // first, then the queued déclotures run, and finally the history lines are
                        // deleted.
                        RegistreCaveDAL.DemarquerFichier(listeNrLiaison, businessResult);

                        if (businessResult.IsSuccess)
                        {

                            foreach (var item in listeDecl)
                            {
                                DRMService drmService = new DRMService();
                                BusinessResult businessResultDRM;
                                // Each décloture adds its treatment reports and merges its result.
                                // A single failure stops the history deletion and the commit.
                                listeTreatmentReport.AddRange(drmService.DeCloturer(item, contexteJournal, out businessResultDRM));
                                businessResult.Merge(businessResultDRM);
                            }

                            if (businessResult.IsSuccess)
                            {
                                // History lines are removed only after all déclotures have
                                // succeeded, using the same liaison numbers that were unmarked.
                                RegistreCaveDAL.SupprimerRegCaveHisto(listeNrLiaison, businessResult);
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            // This runs after the session block, so reports are journaled even when
            // session.Complete was not called. The journal result is merged into the returned
            // businessResult.
            if (!listeTreatmentReport.IsEmpty())
            {
                businessResult.Merge(new JournalService().AjouterListeTreatmentReport(listeTreatmentReport, contexteJournal, true));
            }

            // True tells the caller that a selected file lies outside the accepted months and that
            // nothing was changed.
            return fichierARetrouver;
        }

        /// <summary>
        /// Méthode qui vérifie que l'activation du registre de cave est possible
        /// et s'il existe un lot de type champagne.
        /// Elle met à jour les familles du type champagne,
        /// charge les codes produit de type champagne,
        /// met à jour la gestion des lots des vins/alcools champagne
        /// et charge les produits champagne.
        /// </summary>      
        /// <returns>BusinessResult</returns>
        public BusinessResult<ResteAFaireSuiteActivationRegistreDeCave> MettreAJourSuiteActivationRegistreDeCave()
        {
            BusinessResult<ResteAFaireSuiteActivationRegistreDeCave> businessResult = new BusinessResult<ResteAFaireSuiteActivationRegistreDeCave>();
            // Value is set before any check, so early returns still give the caller an object to
            // read alongside the errors.
            businessResult.Value = new ResteAFaireSuiteActivationRegistreDeCave();

            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreCaveService)))
            {
                FamArtService famArtService = new FamArtService();
                ProduitService produitService = new ProduitService();
                VinAlcService vinAlcService = new VinAlcService();

                //Vérification activation du registre de cave
                var businessResultVerif = EstActivationPossibleModuleRegistreCave();
                businessResult.Merge(businessResultVerif);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // The existence flag is stored for the caller and later passed to the champagne
                // lot management update.
                var businessResultExist = LotService.ExisteLotMoinsQuinzeMoisVinAlcChampagne();
                businessResult.Merge(businessResultExist);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                businessResult.Value.ExisteLot = businessResultExist.Value;

                var businessResultFamille = famArtService.ChargerFamilleChampagne();
                businessResult.Merge(businessResultFamille);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                var businessResultVinAlc = vinAlcService.ChargerListeVinAlc();
                businessResult.Merge(businessResultVinAlc);
                // Returns only when the load failed and also gave no list. With an error and a
                // non-null list the loop still runs, and the check after the first Sauver returns.
                if (!businessResult.IsSuccess && businessResultVinAlc.Value is null)
                {
                    return businessResult;
                }

                //Mise à jour des familles champagne : détail par lot et lot obligatoire
                foreach (var famille in businessResultFamille.Value)
                {
                    // First throws InvalidOperationException if no VinAlc has the family's
                    // VinAlcId. Only families whose VinAlc has the AOP champagne appellation are
                    // switched to lot detail and mandatory lot.
                    if (businessResultVinAlc.Value.First(vinAlc => GuidHelper.IsEqual(vinAlc.Id, famille.VinAlcId))
                                       .InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE)
                    {
                        famille.StockDetailLot = true;
                        famille.LotObligatoire = true;
                    }

                    BusinessResult businessResultFamArt;

                    // Every loaded family is saved, changed or not. The first failed save ends the
                    // method without a commit.
                    famArtService.Sauver(famille, out _, out businessResultFamArt);
                    businessResult.Merge(businessResultFamArt);
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                }

                // All loaded families are reported to the caller, including those left unchanged
                // by the loop.
                businessResult.Value.ListeFamilleChampagne.AddRange(businessResultFamille.Value);
                var businessResultProduit = produitService.ChargerListeCodeProduitChampagne();
                businessResult.Merge(businessResultProduit);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                businessResult.Value.ListeCodeArticleChampagne.AddRange(businessResultProduit.Value);

                //Mise à jour paramètre général
                businessResult.Merge(vinAlcService.MettreAJourGestionLotVinAlcChampagne(businessResultExist.Value));

                //Chargement des produits champagne
                var businessResultListeProduit = ProduitBaseService.ChargerListeProduitSelonAppellationINAO(
                    new List<int>
                    {
                        ParametreCst.InaoAppellation.AOP_CHAMPAGNE,
                        ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE
                    },
                    ProduitBaseChargementEnum.Tout);
                businessResult.Merge(businessResultListeProduit);

                // Products are added only when everything so far succeeded and the list has
                // content. An empty or null list leaves ListeProduitChampagne unchanged.
                if (businessResult.IsSuccess && businessResultListeProduit.Value.IsNotNullOrEmpty())
                {
                    businessResult.Value.ListeProduitChampagne.AddRange(businessResultListeProduit.Value);
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }

            return businessResult;
        }

        #endregion

        #region Methods Privées

        /// <summary>
        /// Activation is refused when ParamStock has AutoStockVinCondiCuvee set. The
        /// StockTireBouche error is added in that case.
        /// </summary>
        private static BusinessResult EstActivationPossibleModuleRegistreCave()
        {
            BusinessResult businessResult = new BusinessResult();
            var paramStock = new ParamStockService().ChargerParamStock(out BusinessResult businessResultChargerParamstock);
            businessResult.Merge(businessResultChargerParamstock);

            // IsSuccess is checked first, so paramStock is only read after a successful load.
            if (businessResult.IsSuccess && paramStock.AutoStockVinCondiCuvee)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.RegistreCave.StockTireBouche, BusinessErrorResGestionCom.RegistreCave.StockTireBouche);
            }

            return businessResult;
        }
        #endregion
    }
}
