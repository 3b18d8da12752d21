/*
 * Builds the Bourgogne dematerialised wine DRM (DRMDematVin) from balance, capsule,
 * movement-document and non-clearance iterations. ConstruireDRMDematerialisee is the entry point.
 * It loads the tax warehouse and its parameters, completes the file header, checks wines, checks
 * the warehouse status, and then makes a first pass over the balance lines with
 * RecupererInfosLignesBalance. That pass builds ordinary lines at once and sets aside loss,
 * repentance and CIVL claim lines, grouped by accounting movement id, for
 * ConstruireLigneDRMAAnalyser. The demat object and the binary-operation dictionary are filled in
 * place across all steps. Every result is merged into one BusinessResult, and processing stops at
 * the first failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using static Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Second pass over the movements set aside by RecupererInfosLignesBalance; each group
        /// holds every deferred balance line of one MvtComptaMatId. A group may take several
        /// routes: CIVL claim lines go to the VCI builder, and a group containing a loss also goes
        /// to the loss builder. A group with neither goes to the account-change builder. Example: a
        /// group [RevendicationCIVL, Perte, Repenti] sends the CIVL line to the VCI builder and
        /// [Perte, Repenti] to the loss builder, and skips the account-change route.
        /// </summary>
        private static BusinessResult ConstruireLigneDRMAAnalyser(DRMDematVin demat, EntrFisc entrFisc, DateTime dtFinDeclaration, ParamEntrFisc paramEntrFisc, Dictionary<Guid, List<DRMBalanceIterationBALAN>> dicoOperationUnitaireBinaireAAnalyser, Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire, bool estControleParametres, int nbDecimalesTav, int nbDecimalesVolumes, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult ret = new BusinessResult();
            foreach (var opUnitaireBinaire in dicoOperationUnitaireBinaireAAnalyser)
            {
                // Set once the CIVL branch has run, so that a group made only of CIVL lines is not
                // also treated as an account change in the else branch below.
                bool isUsed = false;
                if (opUnitaireBinaire.Value.Exists(x =>
                        string.Equals(x.NatureMvt, MvtComptaMatNature.RevendicationCIVL.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
                {
                    isUsed = true;
                    List<DRMBalanceIterationBALAN> listeOperationsRevendicationCIVL = opUnitaireBinaire.Value.Where(x =>
                        string.Equals(x.NatureMvt, MvtComptaMatNature.RevendicationCIVL.GetDataValue(), StringComparison.OrdinalIgnoreCase)).ToList();
                    ret.Merge(ConstruireLigneDRMAAnalyserRevendicationVCI(demat, listeOperationsRevendicationCIVL, dtFinDeclaration, estControleParametres, nbDecimalesTav, nbDecimalesVolumes, entrFisc, paramEntrFisc, rapportErreur, fournisseurDonnees));
                }
                if (opUnitaireBinaire.Value.Exists(x =>
                        string.Equals(x.NatureMvt, MvtComptaMatNature.Perte.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
                {
                    // Excludes only the CIVL lines rather than keeping only losses, so any other
                    // deferred line of the same movement (for example a repentance) is handled
                    // together with the loss.
                    List<DRMBalanceIterationBALAN> listeOperationsPerte = opUnitaireBinaire.Value.Where(x =>
                        !string.Equals(x.NatureMvt, MvtComptaMatNature.RevendicationCIVL.GetDataValue(), StringComparison.OrdinalIgnoreCase)).ToList();
                    // First cannot fail here because of the Exists test above. The suspended or
                    // duty-paid account is chosen from the DetentionDroit of that first loss line,
                    // and that account is then used for all the lines in listeOperationsPerte.
                    BusinessResult<DRMDematVinCompte> retInfosBase = DonnerLigneDRMInfosBase(demat.DRMDematVinDRM, opUnitaireBinaire.Value.First(x => string.Equals(x.NatureMvt, MvtComptaMatNature.Perte.GetDataValue(), StringComparison.OrdinalIgnoreCase)), dtFinDeclaration, estControleParametres, entrFisc, paramEntrFisc, fournisseurDonnees);
                    ret.Merge(retInfosBase);
                    // Stops before building loss lines when identification or cautionnement
                    // completion failed for the chosen account.
                    if (!ret.IsSuccess)
                    {
                        return ret;
                    }
                    ret.Merge(ConstruireLigneDRMAAnalyserPerteLie(retInfosBase.Value, dicoOperationBinaire, listeOperationsPerte,  dtFinDeclaration, estControleParametres, nbDecimalesTav, nbDecimalesVolumes, entrFisc, rapportErreur, fournisseurDonnees));
                }
                else if(!isUsed) 
                {
                    ret.Merge(ConstruireLigneDRMAAnalyserChangementCompte(demat, dicoOperationBinaire, opUnitaireBinaire.Value, dtFinDeclaration, estControleParametres, nbDecimalesTav, entrFisc, paramEntrFisc,  rapportErreur, fournisseurDonnees));
                }
                // Stops at the first group that produced an error; groups already processed keep
                // the lines they added to demat.
                if (!ret.IsSuccess)
                {
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Contrôle les informations du VinAlc.
        /// </summary>
        /// <param name="listeVinAlc">Liste des VinAlc de l'AMC.</param>
        /// <param name="rapportErreur">Rapport d'erreurs utilisé pour stocker les erreurs.</param>
        private static void ControlerVinAlc(IEnumerable<VinAlc> listeVinAlc, RapportErreurDematerialisation rapportErreur)
        {
            // The outcome is written only to rapportErreur; nothing is returned, so a sparkling
            // wine without duties does not stop the DRM construction.
            foreach (VinAlc vinAlc in listeVinAlc)
            {
                // A null list and an empty list both count as having no duties or taxes.
                if (vinAlc.DroitsTaxes == null || vinAlc.DroitsTaxes.Count == 0)
                {
                    // Wines with no type id are not checked.
                    if (vinAlc.TypeVinAlcId.HasValue)
                    {
                        // Only a sparkling wine that is not limited to duty-paid stock is
                        // reported.
                        if (VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value) && !vinAlc.UniquementAcquittes)
                        {
                            CompleterRapportErreur(rapportErreur, true, vinAlc.Libelle, null, null, String.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("MsgVinMousseuxSansTaxeFmt"), vinAlc.Code), null, null, "ComptaMat.Declarations.Erreur.DRMDematerialiseeBourgogne.MsgVinMousseuxSansTaxeFmt");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Transforme les iterations en un objet DRM.
        /// </summary>
        /// <param name="demat">objet de réception de la DRM pour les XSD.</param>
        /// <param name="entrFiscId">Identifiant E.F.</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration</param>
        /// <param name="dRMDematBourgogneListeIterations">Contient la liste des lignes de la balance.</param>
        /// <param name="estControleParametres">Indique si les contrôles sur les paramètres doivent être effectués.</param>
        /// <param name="nomFichierXsd">Nom du fichier XSD</param>
        /// <param name="estPremiereDRMDemat">Indique s'il s'agit la première DRM dématérialisée depuis le passage au statut d'entreoôt fiscal.</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaId">Dictionnaire. Clé : Identifiant MvtComptaMat - Valeur : Libelle CIEL</param>
        /// <returns>Agrégation des warnings et erreurs</returns>
        public static BusinessResult ConstruireDRMDematerialisee(DRMDematVin demat,
                                                Guid entrFiscId,
                                                DateTime dtFinDeclaration,
                                                DRMDematBourgogneListeIterations dRMDematBourgogneListeIterations,
                                                bool estControleParametres,
                                                String nomFichierXsd,
                                                bool estPremiereDRMDemat,
                                                RapportErreurDematerialisation rapportErreur,
                                                IDematerialisationManagerDataProvider fournisseurDonnees,
                                                Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaId)
        {
            // The demat object, the data provider and the iterations are mandatory; the other
            // reference parameters are passed on unchecked here.
            Requires.NotNull(demat, "demat");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(dRMDematBourgogneListeIterations, "dRMDematBourgogneListeIterations");

            BusinessResult ret = new BusinessResult();

            // Shared by the first pass and by ConstruireLigneDRMAAnalyser, so that operations
            // built in one can be found by the other.
            Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire = new Dictionary<System.Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>>();
            // Contient les mouvements non traités sur la première passe. 
            // Clé = Id du mvt COMPTA
            // Valeur : Liste des lignes de balance correspondant à l'Id du mouvement
            Dictionary<Guid, List<DRMBalanceIterationBALAN>> dicoOperationUnitaireBinaireAAnalyser = new Dictionary<Guid, List<DRMBalanceIterationBALAN>>();

            EntrFisc entrFisc;
            ParamEntrFisc paramEntrFisc;
            ParamRegion paramRegion;
            // The out values are only meaningful when this call succeeds; on failure they stay
            // null or partly filled and the method returns at once.
            ret.Merge(DonnerInfosBase(entrFiscId, fournisseurDonnees, out entrFisc, out paramEntrFisc, out paramRegion));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // The number of decimals for alcoholic strength and volumes depends on the declarant
            // status and on whether this is the first dematerialised DRM; these values are then
            // passed to every line builder.
            DematerialisationBourgogneManager dematerialisationManager = new DematerialisationBourgogneManager(entrFisc.StatutDeclarant, estPremiereDRMDemat);

            int nbDecimalesTav = dematerialisationManager.NbDecimalesTav;
            int nbDecimalesVolumes = dematerialisationManager.NbDecimalesVolumes;
            ret.Merge(CompleterDrmDematVin(demat, nomFichierXsd, fournisseurDonnees));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            BusinessResult<IEnumerable<VinAlc>> retListeVinAlc = fournisseurDonnees.DonnerListeVinAlc();
            ret.Merge(retListeVinAlc);
            if (!ret.IsSuccess)
            {
                return ret;
            }
            // Called only after the wine list was loaded successfully; its findings go to the
            // report without changing ret.
            ControlerVinAlc(retListeVinAlc.Value, rapportErreur);

            ret.Merge(dematerialisationManager.ControlerStatutEntrepotFiscal(entrFisc));
            if (!ret.IsSuccess)
            {
                return ret;
            }


            #region LIGNE_DRM

            // The DRM body is recreated on each call. The suspended and duty-paid accounts are
            // then created lazily on it by DonnerLigneDRMInfosBase.
            demat.DRMDematVinDRM = new DRMDematVinDRM();



            // Récupère les informations des lignes de balance.
            ret.Merge(RecupererInfosLignesBalance(dRMDematBourgogneListeIterations.ListeIterationBalan, dicoOperationUnitaireBinaireAAnalyser,
                demat, dicoOperationBinaire, dtFinDeclaration, nbDecimalesTav, nbDecimalesVolumes, entrFisc, paramEntrFisc, estControleParametres, rapportErreur, fournisseurDonnees, dictionnaireLibelleCielParMvtComptaId));
            // The first pass must finish before the deferred analysis, because it is what fills
            // dicoOperationUnitaireBinaireAAnalyser.
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Runs after every ordinary line exists, so losses, claims and account changes are
            // added on top of the lines built in the first pass.
            ret.Merge(ConstruireLigneDRMAAnalyser(demat, entrFisc, dtFinDeclaration, paramEntrFisc, dicoOperationUnitaireBinaireAAnalyser, dicoOperationBinaire, estControleParametres, nbDecimalesTav, nbDecimalesVolumes, rapportErreur, fournisseurDonnees));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // On supprime les replis de même produit sauvegardés pour pas interférer avec le calcul du stock fin
            SupprimerRepliSiMemeProduit(demat);


            // The closing stock is computed only once every operation, including the deferred
            // ones, has been added and the same-product folds removed.
            ret.Merge(ConstruireStockFinEtArrondi(demat.DRMDematVinDRM, dtFinDeclaration, nbDecimalesVolumes, entrFisc.StatutDeclarant));
            if (!ret.IsSuccess)
            {
                return ret;
            }
            #endregion

            #region LIGNE CAPSULE
            // Capsule lines are optional; a null or empty list skips this section.
            if (dRMDematBourgogneListeIterations.ListeIterationCapsuDemat != null
                && dRMDematBourgogneListeIterations.ListeIterationCapsuDemat.Count > 0)
            {
                foreach (DRMBalanceIterationCAPSUDemat iterCapsulesDemat in dRMDematBourgogneListeIterations.ListeIterationCapsuDemat)
                {
                    #region CAPSULES_DEMAT
                    // Parcourt les lignes des mouvements de capsules (demat)
                    ret.Merge(ConstruireLigneCapsuleDRM(demat, iterCapsulesDemat, dtFinDeclaration, estControleParametres, entrFisc, paramEntrFisc, rapportErreur, fournisseurDonnees));
                    // A failing capsule line stops the build; capsule lines already added remain
                    // in demat.
                    if (!ret.IsSuccess)
                    {
                        return ret;
                    }
                    #endregion
                }
            }
            #endregion

            #region DOCUMENT_ASM
            // Movement documents are attached to the DRM body after all stock lines are known.
            ret.Merge(AjouterDocAccompagnement(demat.DRMDematVinDRM, dRMDematBourgogneListeIterations.ListeIterationTitreMvt, entrFisc));
            if (!ret.IsSuccess)
            {
                return ret;
            }
            #endregion

            #region NON_APUREMENT
            // Returns nothing, so problems in non-clearance lines can only reach the report and
            // never stop the build.
            AjouterNonApurement(demat.DRMDematVinDRM, dRMDematBourgogneListeIterations.ListeIterationNAPUR, rapportErreur, estControleParametres);
            #endregion

            // Finalisation receives the first-demat flag, which the earlier line builders do not
            // receive.
            ret.Merge(FinaliserDRM(demat.DRMDematVinDRM, entrFisc, paramEntrFisc, dtFinDeclaration, estControleParametres, estPremiereDRMDemat, fournisseurDonnees));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Controle supplémentaire de l'objet construit.
            BusinessResult retCoherence = VerifierCoherenceDemat(demat, dtFinDeclaration, estControleParametres, rapportErreur, fournisseurDonnees);
            // Both results are passed before the merge, so that messages shared by the coherence
            // check and the earlier steps are handled before they are combined.
            SupprimerMessageDoublon(retCoherence, ret);
            // The coherence result is merged whether or not it succeeded, and its errors become
            // part of the value returned to the caller.
            ret.Merge(retCoherence);

            return ret;
        }


        /// <summary>
        /// Cette méthode supprime la ligne de repli si les produits sont du même type
        /// </summary>
        /// <param name="demat">L'objet DRM</param>
        private static void SupprimerRepliSiMemeProduit(DRMDematVin demat)
        {
            // Without a suspended account there are no folds to remove.
            if (demat.DRMDematVinDRM.DetentionEnSuspension != null)
            {
                List<DRMDematVinDRMOperationBinaire> listeRepli = null;
                // FindAll returns a new list, so removing entries from OperationsBinaires inside
                // the loop below does not disturb the iteration.
                listeRepli = demat.DRMDematVinDRM.DetentionEnSuspension.OperationsBinaires.FindAll(x => x.TypeOperation == TypeOperationBinaire.REPLI);
                if (listeRepli != null)
                {
                    foreach (DRMDematVinDRMOperationBinaire repli in listeRepli)
                    {
                        // Only folds whose source and destination products compare as the same
                        // type are removed; other folds stay in the suspended account.
                        if (EstProduitTypeIdentique(repli.ProduitSource, repli.ProduitDestination, true))
                        {
                            demat.DRMDematVinDRM.DetentionEnSuspension.OperationsBinaires.Remove(repli);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cette méthode permet de récupérer les infos des lignes de la balance en fonction de la nature de ligne et de l'action MvtComptaMat (optique COMPTA)
        /// </summary>
        /// <param name="iterationsBALAN">La liste des iterations</param>
        /// <param name="dicoOperationUnitaireBinaireAAnalyser">Le dictionnaire des opérations à analyser</param>
        /// <param name="demat">Objet regroupant toutes les infos déjà calculées</param>
        /// <param name="dicoOperationBinaire">Le dictionnaire contenant toutes les opérations binaires renseignées</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales pour les TAV</param>
        /// <param name="nbDecimalesVolumes">Le nombre de décimales pour les volumes</param>
        /// <param name="entrFisc">L'entrepot fiscal</param>
        /// <param name="paramEntrFisc">Les paramètres de l'entrepot fiscal</param>
        /// <param name="estControleParametres">Pour savoir si on doit controler les parametres (true/false)</param>
        /// <param name="rapportErreur">Le rapport d'erreur</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaDetailId">Le dictionnaire des libellés CIEL par identifiant de détail de mouvement</param>
        /// <returns>Agrégation des notifications warnings, erreurs et méthode(s) appelées</returns>
        public static BusinessResult RecupererInfosLignesBalance(List<DRMBalanceIterationBALAN> iterationsBALAN, Dictionary<Guid, List<DRMBalanceIterationBALAN>> dicoOperationUnitaireBinaireAAnalyser, DRMDematVin demat, Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire,
                                                                DateTime dtFinDeclaration, int nbDecimalesTav, int nbDecimalesVolumes, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, bool estControleParametres, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId)
        {
            // The CIEL label dictionary is required because this method adds entries to it for the
            // caller.
            Requires.NotNull(iterationsBALAN, "iterationsBALAN");
            Requires.NotNull(dicoOperationUnitaireBinaireAAnalyser, "dicoOperationUnitaireBinaireAAnalyser");
            Requires.NotNull(dictionnaireLibelleCielParMvtComptaDetailId, "dictionnaireLibelleCielParMvtComptaDetailId");

            BusinessResult ret = new BusinessResult();

            // Lines are processed in list order, and the first one that makes ret fail ends the
            // pass.
            foreach (DRMBalanceIterationBALAN ligne in iterationsBALAN)
            {
                // Only entry and exit lines produce DRM content; lines of any other nature are
                // only considered for the CIEL label dictionary below.
                if (ligne.NatureLigne == DeclarationCst.NatureLigneDRMBalance.LigneSortie
                    || ligne.NatureLigne == DeclarationCst.NatureLigneDRMBalance.LigneEntree)
                {
                    // A repentance in either direction, or a CIVL claim on the exit side, is
                    // deferred only when its product movement type is Animation. Other lines of
                    // these natures produce no DRM line in this pass.
                    if (string.Equals(ligne.NatureMvt, MvtComptaMatNature.Repenti.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        || (string.Equals(ligne.NatureMvt, MvtComptaMatNature.RevendicationCIVL.GetDataValue(), StringComparison.OrdinalIgnoreCase) && string.Equals(ligne.Sens, MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
                    {
                        if (string.Equals(ligne.TypeMvtProduit, MvtComptaMatType.Animation.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        {
                            // MvtComptaMatId must have a value for deferred lines; lines of the
                            // same movement are grouped under it in arrival order.
                            if (!dicoOperationUnitaireBinaireAAnalyser.ContainsKey(ligne.MvtComptaMatId.Value))
                            {
                                dicoOperationUnitaireBinaireAAnalyser.Add(ligne.MvtComptaMatId.Value, new List<DRMBalanceIterationBALAN>());
                            }
                            dicoOperationUnitaireBinaireAAnalyser[ligne.MvtComptaMatId.Value].Add(ligne);
                        }
                    }
                    else if (string.Equals(ligne.NatureMvt, MvtComptaMatNature.Perte.GetDataValue(), System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Cas d'une perte
                        if (!dicoOperationUnitaireBinaireAAnalyser.ContainsKey(ligne.MvtComptaMatId.Value))
                        {
                            dicoOperationUnitaireBinaireAAnalyser.Add(ligne.MvtComptaMatId.Value, new List<DRMBalanceIterationBALAN>());
                        }
                        dicoOperationUnitaireBinaireAAnalyser[ligne.MvtComptaMatId.Value].Add(ligne);
                    }
                    else
                    {
                        // construction de la ligne DRM
                        BusinessResult retConstructionLigneDRM = ConstruireLigneDRM(demat, dicoOperationBinaire,
                            ligne, dtFinDeclaration, nbDecimalesTav, nbDecimalesVolumes, entrFisc, paramEntrFisc, estControleParametres, rapportErreur, fournisseurDonnees);
                        // Called before the merge, with the new line result and the accumulated
                        // result, so that repeated messages across many balance lines are handled
                        // before combining.
                        SupprimerMessageDoublon(retConstructionLigneDRM, ret);
                        ret.Merge(retConstructionLigneDRM);
                    }
                }
                if (!ret.IsSuccess)
                {
                    return ret;
                }

                // Runs for every line, deferred or not, that has both a detail id and a purchase
                // contract number. Dictionary.Add throws if the same detail id appears twice.
                if (!ligne.MvtComptaMatDetailId.IsNullOrEmpty() && !string.IsNullOrEmpty(ligne.NrContratAchat))
                {
                    dictionnaireLibelleCielParMvtComptaDetailId.Add(ligne.MvtComptaMatDetailId.Value, ligne.LibelleCIEL);
                }

            }

            return ret;
        }

        #region INFOS BASE

        /// <summary>
        /// Loads, in order, the tax warehouse, its ParamEntrFisc and the regional parameters; the
        /// out values are set as each one is found. A provider failure or a missing object returns
        /// at once with an error.
        /// </summary>
        private static BusinessResult DonnerInfosBase(Guid entrFiscId, IDematerialisationManagerDataProvider fournisseurDonnees, out EntrFisc entrFisc, out ParamEntrFisc paramEntrFisc, out ParamRegion paramRegion)
        {
            BusinessResult<DRMDematVinDRM> ret = new BusinessResult<DRMDematVinDRM>();
            entrFisc = null;
            paramEntrFisc = null;
            paramRegion = null;

            BusinessResult<EntrFisc> retEntrFisc = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            ret.Merge(retEntrFisc);
            if (!ret.IsSuccess)
            {
                return ret;
            }
            // A successful provider call with no warehouse is turned into a technical error.
            if (retEntrFisc.Value == null)
            {
                ret.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                return ret;
            }
            entrFisc = retEntrFisc.Value;

            // A warehouse without a ParamEntrFiscId is an error too, handled in the else branch.
            if (retEntrFisc.Value.ParamEntrFiscId.HasValue)
            {
                BusinessResult<ParamEntrFisc> retParamEcart = fournisseurDonnees.DonnerParamRegionEntrFisc(retEntrFisc.Value.ParamEntrFiscId.Value);
                ret.Merge(retParamEcart);
                if (!ret.IsSuccess)
                {
                    return ret;
                }
                if (retParamEcart.Value == null)
                {
                    ret.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "ParamEntrFiscId non trouvé");
                    return ret;
                }
                paramEntrFisc = retParamEcart.Value;
            }
            else
            {
                ret.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "ParamEntrFiscId non trouvé");
                return ret;
            }

            // The regional parameters are looked up with both the warehouse's ParamRegionId and
            // the warehouse id.
            BusinessResult<ParamRegion> retParamRegion = fournisseurDonnees.DonnerParamRegion(retEntrFisc.Value.ParamRegionId, entrFiscId);
            ret.Merge(retParamRegion);
            if (!ret.IsSuccess)
            {
                return ret;
            }
            if (retParamRegion.Value == null)
            {
                ret.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "Paramètre régional non trouvé");
                return ret;
            }
            paramRegion = retParamRegion.Value;

            return ret;
        }

        /// <summary>
        /// Cette méthode permet de savoir si une ligne de DRM concerne la détention en suspension ou acquittée en fonction de certains critères
        /// </summary>
        /// <param name="demat">L'objet global</param>
        /// <param name="ligne">La ligne à tester</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration</param>
        /// <param name="estControleParametres">True pour que les controles soient effectués jusqu'au bout</param>
        /// <param name="entrFisc">L'entrepot fiscal</param>
        /// <param name="paramEntrFisc">Les paramètres de l'entrepot fiscal</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <returns>Agrégation de l'information et des warnings et erreurs</returns>
        private static BusinessResult<DRMDematVinCompte> DonnerLigneDRMInfosBase(DRMDematVinDRM demat, DRMBalanceIterationBALAN ligne, DateTime dtFinDeclaration, bool estControleParametres, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<DRMDematVinCompte> ret = new BusinessResult<DRMDematVinCompte>();

            // A null line or a line held under suspended duties goes to the suspension account;
            // any other DetentionDroit value, including null, goes to the duty-paid account.
            if (ligne == null || string.Equals(ligne.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, System.StringComparison.OrdinalIgnoreCase))
            {
                // Each account is created once and then reused, so every line of the same duty
                // status adds to the same DRMDematVinCompte.
                if (demat.DetentionEnSuspension == null)
                {
                    demat.DetentionEnSuspension = new DRMDematVinCompte();
                    demat.DetentionEnSuspension.CompteType = TypeCompteType.DetentionSuspension;
                }

                // The account is set as the result before the completion steps. If they fail, the
                // caller still receives it, but ConstruireLigneDRMAAnalyser stops on the failure.
                ret.Value = demat.DetentionEnSuspension;
            }
            else
            {
                if (demat.DetentionEnAcquitte == null)
                {
                    demat.DetentionEnAcquitte = new DRMDematVinCompte();
                    demat.DetentionEnAcquitte.CompteType = TypeCompteType.DetentionAcquitte;
                }

                ret.Value = demat.DetentionEnAcquitte;
            }

            // Identification and cautionnement are completed on the DRM body on every call, not
            // only when an account is first created.
            ret.Merge(CompleterIdentification(demat, entrFisc, paramEntrFisc, dtFinDeclaration, estControleParametres, fournisseurDonnees));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            ret.Merge(CompleterCautionnement(demat, entrFisc));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            return ret;
        }
        #endregion

    }
}
