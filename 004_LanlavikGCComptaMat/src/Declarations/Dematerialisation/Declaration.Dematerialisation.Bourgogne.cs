/*
 * Builds the DRM account lines of the Bourgogne dematerialised declaration from balance iteration
 * lines, for VCI settlements, loss or link groups, account changes and single movements. Each
 * builder gathers outcomes into one BusinessResult through Merge and returns early when a data
 * fetch or a header build fails. For each line, the account header is made first by
 * DonnerLigneDRMInfosBase, and that header is then handed to AjouterOperationUnitaire,
 * AjouterOperationBinaire or AjouterVinAlcOuPdtDerive. The dictionary of binary operations and the
 * error report are shared by the callers and filled in place. Non-blocking problems are added to
 * rapportErreur rather than ending the run.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Registres;
#pragma warning disable 1591

namespace  Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        #region Reglement ou VCI

        /// <summary>
        /// Construit la ligne DRM de la DRM en cours à partir des infos de analyseRevendication = inventaire
        /// </summary>
        /// <param name="demat"></param>
        /// <param name="listeLignesBalan"></param>
        /// <param name="dtFinDeclaration">Date de fin de la déclaration</param>
        /// <param name="estControleParametres">Controle des parametres</param>
        /// <param name="nbDecimalesTav">Nb de décimales pour le TAV</param>
        /// <param name="nbDecimalesVolumes">Nb de décimales pour les volumes</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <param name="paramEntrFisc">Paramètres entrepot fiscal</param>
        /// <param name="rapportErreur"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        private static BusinessResult ConstruireLigneDRMAAnalyserRevendicationVCI(DRMDematVin demat, List<DRMBalanceIterationBALAN> listeLignesBalan,
                                                                              DateTime dtFinDeclaration, bool estControleParametres, int nbDecimalesTav, int nbDecimalesVolumes,
                                                                              EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, RapportErreurDematerialisation rapportErreur,
                                                                              IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Collects every merged result, so IsSuccess below reflects all earlier steps, not
            // only the last call.
            BusinessResult b = new BusinessResult();

            // Recupe du registre VCI qui va etre chargé pour les operations compte (50, 51, 52)
            // => Seuls les volumes pour des VCI peuvent etre retrouves
            BusinessResult<List<ImpressionMvtComptaMatDetail>> vciImpr = fournisseurDonnees.DonnerRegistreVCI(entrFisc.Id, dtFinDeclaration);
            // The VCI register for the warehouse up to the end date supplies the only volumes that
            // can be matched to VCI movements.
            b.Merge(vciImpr);
            if (!b.IsSuccess)
                return b;

            // Keeps the register details of the same movement as the first balance line whose
            // nature is J_EnVCI, K_deVCI or L_VCIenVCI, compared case-insensitively. The list must
            // hold at least one line, since element 0 is read.
            List<ImpressionMvtComptaMatDetail> listeVciDRM = vciImpr.Value.FindAll((x) => (GuidHelper.IsEqual(x.MvtComptaMatId, listeLignesBalan[0].MvtComptaMatId))
                                                                                                    && (
                                                                                                        string.Equals(x.MvtComptaMatNatureId
                                                                                                                        , EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.J_EnVCI)
                                                                                                                        , StringComparison.OrdinalIgnoreCase) ||
                                                                                                        string.Equals(x.MvtComptaMatNatureId
                                                                                                                        , EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.K_deVCI)
                                                                                                                        , StringComparison.OrdinalIgnoreCase) ||
                                                                                                        string.Equals(x.MvtComptaMatNatureId
                                                                                                                        , EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.L_VCIenVCI)
                                                                                                                        , StringComparison.OrdinalIgnoreCase)));

            // Overwritten by the parse of each line's nature before use.
            ParametreCst.MvtComptaMatNature natureMvt = default(ParametreCst.MvtComptaMatNature);
            string nature;
            // Ids of VCI details already matched to a balance line, so that each detail is used at
            // most once. For example, two balance lines of the same wine with 10 entered each, and
            // two details of 10, get one detail each instead of both taking the first.
            List<Guid> listeMvtComptaMatDetailRevendiquesVCI = new List<Guid>();
            foreach (DRMBalanceIterationBALAN balan in listeLignesBalan)
            {
                // Keeps the line's own nature so it can be put back after the line is processed.
                nature = balan.NatureMvt;

                //Vins en sursis - Droits reportés => on recupere le tav du produit sous sursis ou en droits reportes
                BusinessResult<VinAlc> vinAnalyse = fournisseurDonnees.DonnerVinAlc(balan.VinAlcId.Value);
                // VinAlcId is read with .Value, so every line in this path must carry a wine id.
                b.Merge(vinAnalyse);
                if (!b.IsSuccess)
                    return b;

                // With no VCI detail, each line keeps its own nature.
                if (listeVciDRM.Count > 0)
                {
                    foreach (ImpressionMvtComptaMatDetail vci in listeVciDRM)
                    {
                        // A detail matches only on the same wine, an entered volume exactly equal
                        // to the detail volume, and an id not yet used.
                        if (GuidHelper.IsEqual(balan.VinAlcId, vci.VinAlcId)
                            && (balan.VolEffEntree == vci.Volume)
                            && (listeMvtComptaMatDetailRevendiquesVCI.IndexOf(vci.Id) == -1))
                        {
                            // The nature is swapped for the detail's VCI nature, so that the
                            // header and the operation below are built as a VCI movement.
                            balan.NatureMvt = vci.MvtComptaMatNatureId;
                            listeMvtComptaMatDetailRevendiquesVCI.Add(vci.Id);
                            // The first free matching detail wins.
                            break;
                        }
                    }
                }

                // Construction de l'entete de DRM
                BusinessResult<DRMDematVinCompte> drmDematVinCompte = DonnerLigneDRMInfosBase(demat.DRMDematVinDRM, balan, dtFinDeclaration,
                                                                                                                 estControleParametres, entrFisc, paramEntrFisc, fournisseurDonnees);
                // A failed header build stops the whole group, and earlier lines stay in the
                // declaration.
                b.Merge(drmDematVinCompte);
                if (!b.IsSuccess)
                    return b;

                // Turns the nature string, which may be the substituted VCI nature, into the enum
                // passed to the operation builder.
                EnumHelper.Parse(balan.NatureMvt, out natureMvt);

                // On complete le bloc detention (il peut y en avoir plusieurs avec des droits different
                b.Merge(AjouterOperationUnitaire(balan, natureMvt, drmDematVinCompte.Value, estControleParametres, dtFinDeclaration, nbDecimalesTav, nbDecimalesVolumes,
                                                 vinAnalyse.Value, entrFisc, rapportErreur, fournisseurDonnees));

                // Puts the original nature back because the balance objects belong to the caller
                // and may be read again.
                balan.NatureMvt = nature;
            }

            // Failures from AjouterOperationUnitaire are merged but do not stop the loop, so later
            // lines are still processed and the caller sees the combined result.
            return b;
        }

        /// <summary>
        /// Construit la ligne DRM de la DRM en cours à partir des infos de analyseRevendication = inventaire
        /// </summary>
        /// <param name="compteDetention"></param>
        /// <param name="dicoOperationBinaire"></param>
        /// <param name="listeLignesBalan"></param>
        /// <param name="dtFinDeclaration">Date de fin de la déclaration</param>
        /// <param name="estControleParametres">Controle des parametres</param>
        /// <param name="nbDecimalesTav">Nb de décimales pour le TAV</param>
        /// <param name="nbDecimalesVolumes">Nb de décimales pour les volumes</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <param name="rapportErreur"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        private static BusinessResult ConstruireLigneDRMAAnalyserPerteLie(DRMDematVinCompte compteDetention,
                                                                          Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire,
                                                                          List<DRMBalanceIterationBALAN> listeLignesBalan, DateTime dtFinDeclaration,
                                                                          bool estControleParametres, int nbDecimalesTav, int nbDecimalesVolumes,
                                                                          EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur,
                                                                          IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Built up from every line's operation; no early return in this method.
            BusinessResult b = new BusinessResult();

            // On regarde si il s'agit d'un transfert ou d'une perte
            if (null != listeLignesBalan.Find((l) => string.Equals(l.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase)))
            {
                // One exit line is enough to handle the whole group as a transfer: each line
                // becomes a binary operation on the given account with key 0 and nature 0.
                foreach (DRMBalanceIterationBALAN balan in listeLignesBalan)
                {
                    b.Merge(AjouterOperationBinaire(balan, 0, 0, compteDetention, dicoOperationBinaire,
                                                    estControleParametres, nbDecimalesTav, entrFisc, rapportErreur, fournisseurDonnees));
                }
            }
            else
            {
                // With entries only, each line is a unit operation with nature 0 and no wine
                // passed.
                foreach (DRMBalanceIterationBALAN balan in listeLignesBalan)
                {
                    b.Merge(AjouterOperationUnitaire(balan, 0, compteDetention, estControleParametres,
                                                     dtFinDeclaration, nbDecimalesTav, nbDecimalesVolumes, null,
                                                     entrFisc, rapportErreur, fournisseurDonnees));
                }
            }

            // An empty list reaches the else branch with nothing to add and returns an empty
            // result.
            return b;
        }

        /// <summary>
        /// Construit la ligne DRM de la DRM en cours à partir des infos de analyseRevendication = inventaire
        /// </summary>
        /// <param name="demat"></param>
        /// <param name="dicoOperationBinaire"></param>
        /// <param name="listeLignesBalan"></param>
        /// <param name="dtFinDeclaration">Date de fin de la déclaration</param>
        /// <param name="estControleParametres">Controle des parametres</param>
        /// <param name="nbDecimalesTav">Nb de décimales pour le TAV</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <param name="paramEntrFisc">Paramètres entrepot fiscal</param>
        /// <param name="rapportErreur"></param>
        /// <param name="fournisseurDonnees"></param>        
        /// <returns></returns>
        private static BusinessResult ConstruireLigneDRMAAnalyserChangementCompte(DRMDematVin demat, Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire,
                                                                                  List<DRMBalanceIterationBALAN> listeLignesBalan, DateTime dtFinDeclaration,
                                                                                  bool estControleParametres, int nbDecimalesTav, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc,
                                                                                  RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Any merged failure in the grouping passes does not stop the run; only header
            // failures further down return early.
            BusinessResult b = new BusinessResult();

            // An empty list returns the empty result.
            if (listeLignesBalan.Count > 0)
            {
                // Balanced groups numbered from 1 in the order they are kept; the number later
                // links the lines of one group as a single binary operation.
                Dictionary<Int32, List<DRMBalanceIterationBALAN>> dicoOperBinaired = new Dictionary<int, List<DRMBalanceIterationBALAN>>();

                ProduitType activeProduit;
                // Lines grouped by product type; sameness is decided by EstProduitTypeIdentique
                // through a linear scan of the keys, not by the dictionary lookup.
                Dictionary<ProduitType, List<DRMBalanceIterationBALAN>> dicoBalanGpProduit = new Dictionary<ProduitType, List<DRMBalanceIterationBALAN>>();
                foreach (DRMBalanceIterationBALAN balan in listeLignesBalan)
                {
                    activeProduit = new ProduitType();
                    // Fills the product type from the line, with the TAV decimals and the
                    // declarant status.
                    b.Merge(RenseignerProduitType(activeProduit, balan, nbDecimalesTav, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));

                    Boolean memeCompte = false;
                    foreach (KeyValuePair<ProduitType, List<DRMBalanceIterationBALAN>> dico in dicoBalanGpProduit)
                    {
                        memeCompte = EstProduitTypeIdentique(activeProduit, dico.Key, false);
                        if (memeCompte)
                        {
                            // The existing key object is reused so that the indexer below reaches
                            // the matching group's list.
                            activeProduit = dico.Key;
                            break;
                        }
                    }
                    // No matching group, so the line opens a new one.
                    if (!memeCompte)
                        dicoBalanGpProduit.Add(activeProduit, new List<DRMBalanceIterationBALAN>());

                    dicoBalanGpProduit[activeProduit].Add(balan);
                }

                // Each group is checked for mixed holding rights and for balance between entries
                // and exits.
                foreach (KeyValuePair<ProduitType, List<DRMBalanceIterationBALAN>> item in dicoBalanGpProduit)
                {
                    // The flags are not reset per line: once a group has shown both a suspended
                    // line and another one, that line and every later line of the group get an
                    // error. For lines S, C, S, the second and third are reported.
                    Boolean isCreer = false;
                    Boolean isSuspendu = false;

                    Decimal entree = 0.0M;
                    Decimal sortie = 0.0M;
                    foreach (DRMBalanceIterationBALAN balan in item.Value)
                    {
                        activeProduit = new ProduitType();

                        #region GCPROJECTS-2387: Message erreur si sens d’un produit est créer et suspendu
                        // SI le sens d’un produit est créer et suspendu alors
                        // Ajouter un message d’erreur comme pour les autres messages      
                        // « changement compte et dervation différente »
                        if (string.Equals(balan.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                        {
                            // Suspended rights per ParametreCst.DetentionDroitCode.Suspendu,
                            // compared case-insensitively.
                            isSuspendu = true;
                        }
                        else
                        {
                            // Any other rights code, including null, counts as the non-suspended
                            // side.
                            isCreer = true;
                        }

                        // Fires only after both kinds have been seen in the same group.
                        if (isCreer && isSuspendu)
                        {
                            ErreurDematerialisation err = new ErreurDematerialisation();
                            // The error blocks the declaration only when parameter control is on.
                            err.Bloquant = estControleParametres;
                            err.DateMouvement = balan.Dt;
                            err.Reference = balan.ReferencePiece;
                            err.CodeArticle = balan.ProduitCode;
                            err.RaisonRejet = ObtenirRessourceErreur("ChangementCompteEtDetentionDifferente");

                            // The reported volume comes from the side that matches the line's
                            // direction.
                            if (string.Equals(balan.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                                err.Volume = balan.VolEffEntree;
                            else
                                err.Volume = balan.VolEffSortie;

                            rapportErreur.Erreurs.Add(err);
                        }
                        #endregion GCPROJECTS-2387

                        // On ajoute a nouveau car il y a peut-etre plusieurs droits pour le mm ProduitType defini precedemment
                        b.Merge(RenseignerProduitType(activeProduit, balan, nbDecimalesTav, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));
                        // Stays null when the line has no wine id or the fetch fails; the volume
                        // is then converted without wine data.
                        VinAlc vinAlc = null;

                        if (!GuidHelper.IsNullOrEmpty(balan.VinAlcId))
                        {
                            BusinessResult<VinAlc> vinAlcResult = fournisseurDonnees.DonnerVinAlc(balan.VinAlcId.Value);
                            b.Merge(vinAlcResult);
                            // b.IsSuccess covers all earlier merges, so any earlier failure in
                            // this run also leaves vinAlc null.
                            if (b.IsSuccess && vinAlcResult.Value != null)
                                vinAlc = vinAlcResult.Value;
                        }

                        // Anything that is not an entry, including an unknown direction, is added
                        // to the exits.
                        if (string.Equals(balan.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                        {
                            entree += ConvertirVolumeBalance(balan, vinAlc);
                        }
                        else
                        {
                            sortie += ConvertirVolumeBalance(balan, vinAlc);
                        }
                    }

                    // Exact decimal equality: entries of 10 and 5 against an exit of 15 keep the
                    // group, while 15 against 14.99 rejects it.
                    if (entree == sortie)
                    {
                        // Keys run 1, 2, 3 in the order groups are kept, because Count grows by
                        // one with each add.
                        dicoOperBinaired.Add(dicoOperBinaired.Count + 1, item.Value);
                    }
                    else
                    {
                        foreach (DRMBalanceIterationBALAN balan in item.Value)
                        {
                            // Each line of an unbalanced group is reported with the
                            // ChangementCompteDesequilibre reason and is left out of the
                            // declaration.
                            DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(balan, rapportErreur, ObtenirRessourceErreur("ChangementCompteDesequilibre"), !estControleParametres);
                        }
                    }
                }

                // No balanced group means nothing to write.
                if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(dicoOperBinaired))
                {
                    foreach (KeyValuePair<Int32, List<DRMBalanceIterationBALAN>> dico in dicoOperBinaired)
                    {
                        foreach (DRMBalanceIterationBALAN balan in dico.Value)
                        {
                            // Each line of a kept group gets its own account header before its
                            // binary operation is added.
                            BusinessResult<DRMDematVinCompte> drmDematVinCompte = DonnerLigneDRMInfosBase(demat.DRMDematVinDRM, balan, dtFinDeclaration,
                                                                                                                 estControleParametres, entrFisc, paramEntrFisc, fournisseurDonnees);
                            b.Merge(drmDematVinCompte);
                            if (!b.IsSuccess)
                                return b;

                            // On recupe le code de la natureMvt
                            ParametreCst.MvtComptaMatNature natureMvt = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatNature>(balan.NatureMvt);

                            // The group number is passed as the pairing key, so the entry and exit
                            // lines of one product type are tied together in dicoOperationBinaire.
                            b.Merge(AjouterOperationBinaire(balan, dico.Key, natureMvt, drmDematVinCompte.Value, dicoOperationBinaire,
                                                            estControleParametres, nbDecimalesTav, entrFisc, rapportErreur, fournisseurDonnees));
                        }
                    }
                }
            }

            // Errors from unbalanced or mixed groups are already in rapportErreur; the result
            // carries only the merged business outcomes.
            return b;
        }

        /// <summary>
        /// Builds one account line for a single balance line; a null line returns an empty result.
        /// </summary>
        private static BusinessResult ConstruireLigneDRM(DRMDematVin demat, Dictionary<Guid, Dictionary<Int32, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire, DRMBalanceIterationBALAN ligne,
                                                        DateTime dtFinDeclaration, Int32 nbDecimalesTav, Int32 nbDecimalesVolumes, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc,
                                                        Boolean estControleParametres, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult result = new BusinessResult();
            if (null != ligne)
            {
                BusinessResult<DRMDematVinCompte> drmDematVinCompte = DonnerLigneDRMInfosBase(demat.DRMDematVinDRM, ligne, dtFinDeclaration,
                                                                                                                 estControleParametres, entrFisc, paramEntrFisc, fournisseurDonnees);
                result.Merge(drmDematVinCompte);
                if (!result.IsSuccess)
                    return result;

                // Only VIN_AB and derived-product movements get detail operations; any other type
                // gets the header alone.
                if (string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VIN_AB), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase))
                {
                    result.Merge(AjouterVinAlcOuPdtDerive(ligne, drmDematVinCompte.Value, dicoOperationBinaire, estControleParametres, dtFinDeclaration,
                                                          nbDecimalesTav, nbDecimalesVolumes, entrFisc, rapportErreur, fournisseurDonnees));
                }
            }

            return result;
        }

        /// <summary>
        /// Gives the inventory volume its sign for the register: missing inventory operations are
        /// kept positive, and every other inventory operation is negated.
        /// </summary>
        private static decimal DonnerVolumeSigneInventaire(DRMDematVinDRMOperationUnitaire operationInventaire, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // On met dans le registre l'operation positive
            if (EstOperationIdentique(statutDeclarant, operationInventaire.TypeOperation, TypeOperation.ReglementInventaireManquant
                                                                                        , TypeOperation.ComptabiliteTechniqueStockInventaireManquant, TypeOperation.PerteManquantInventaire)
                || EstOperationIdentique(statutDeclarant, operationInventaire.TypeOperation, TypeOperation.ComptabiliteMatiereInventaireManquant
                                                                                        , TypeOperation.ReglementInventaireManquantSurEntrepot, TypeOperation.InventaireManquant))
                return operationInventaire.Volume;

            // On met dans le registre l'operation negative
            return -operationInventaire.Volume;
        }

        #endregion Reglement ou VCI
    }
}
