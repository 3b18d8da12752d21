/*
 * Builds the Champagne part of a dematerialised DRM and finishes it. The header blocks (period,
 * software, declarant identification) are written onto the declaration. Each product or capsule
 * iteration from the balance is routed to one DRMProduitChampagne line per product code, where it
 * adds opening stock, entry or exit operations, inventory differences and a running
 * CumulQuantiteIsavigne to the line's BalanceStocks. CalculerArrondiStockFinEtVentilations reads
 * those cumulated totals, so it has to run after the line-processing methods. Problems found in
 * the data go to the shared RapportErreurDematerialisation, blocking unless estControleParametres
 * is true, while a failing BusinessResult stops the current step.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Data;
    using static Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
    using Lanlavik.GC.ComptaMat.Declarations.PuissanceCalcul;
    using Lanlavik.GC.ComptaMat.Parametre;
    using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
    using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;
    using Lanlavik.GC.ComptaMat.StockCalcul.PuissanceCalcul;

    public static partial class DematerialisationChampagneRules
    {
        #region Méthodes internes

        /// <summary>
        /// Final pass over every product line. It recomputes a quantity from the cumulated volume
        /// and quantity, rounds it, and records any gap to StockFinPeriode as an entry or exit
        /// difference. It then rounds StockFinPeriode, drops lines with no activity and decides
        /// whether the totals in ventilations are attached to the DRM. It stops at the first
        /// failure, leaving the products already handled modified.
        /// </summary>
        internal static BusinessResult CalculerArrondiStockFinEtVentilations(IMPORTDRM drmDemat, RapportErreurDematerialisation rapportErreur, bool estControleParametres, int nbDecimalesVolumes, Guid entrFiscId, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            // A missing DRM or product list is not treated as an error: the fresh result is
            // returned and nothing is touched.
            if (drmDemat.DRM == null)
            {
                return result;
            }

            if (drmDemat.DRM.ProduitsChampagne == null)
            {
                return result;
            }

            // Lines to drop are only collected here and removed after the loop, because removing
            // from the list inside the foreach that enumerates it would throw.
            var appartitionItemsSupprimes = new List<DRMProduitChampagne>();
            // A single instance shared by all products, so the totals passed to
            // CumulerBalanceStocksEtVentilations add up across the whole DRM.
            var ventilations = new DRMVentilations();

            foreach (DRMProduitChampagne itemDRM in drmDemat.DRM.ProduitsChampagne)
            {
                DRMProduitChampagneBalanceStocks balanceStocks = itemDRM.BalanceStocks;
                // A line without a balance skips everything below, including the removal check, so
                // it stays in the list even though EstProduitChampenoisANePasDeclarer would return
                // true for it.
                if (balanceStocks == null)
                {
                    continue;
                }

                // These two calls run before DonnerPCQuantite, which reads CumulVolumeEffIsavigne
                // and CumulQuantiteIsavigne, so any change they make to those totals is taken into
                // account.
                GenererBalanceStocksManquantExcedent(balanceStocks, itemDRM.CodeChampagne);
                CumulerBalanceStocksEtVentilations(balanceStocks, ventilations, itemDRM.UniteStock, itemDRM.CodeChampagne, rapportErreur, estControleParametres, nbDecimalesVolumes);

                BusinessResult<decimal> businessResultPC = DonnerPCQuantite(balanceStocks.CumulVolumeEffIsavigne, balanceStocks.CumulQuantiteIsavigne, itemDRM.TypeMvtId, itemDRM.TypeContenantId, itemDRM.Centilisation);
                result.Merge(businessResultPC);

                // result holds every merge so far, including difference entries for earlier
                // products, so any earlier failure also stops the loop here.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Example: a rounded value of 12.5 against a StockFinPeriode of 12.0 sends 0.5 to
                // GenererEcartEntree; a rounded value of 11.0 against 12.0 sends 1.0 to
                // GenererEcartSortie.
                businessResultPC.Value = ArrondirQuantiteCIVC(businessResultPC.Value, itemDRM.UniteStock, nbDecimalesVolumes);

                // Equal values produce no difference entry, so the >= below only ever sees a
                // strictly greater value.
                if (businessResultPC.Value != balanceStocks.StockFinPeriode)
                {
                    if (businessResultPC.Value >= balanceStocks.StockFinPeriode)
                    {
                        result.Merge(GenererEcartEntree(itemDRM, businessResultPC.Value - balanceStocks.StockFinPeriode));
                    }
                    else
                    {
                        result.Merge(GenererEcartSortie(itemDRM, balanceStocks.StockFinPeriode - businessResultPC.Value));
                    }
                }

                // StockFinPeriode is rounded only after the comparison, so the gap above is
                // measured against the unrounded end stock.
                balanceStocks.StockFinPeriode = ArrondirQuantiteCIVC(balanceStocks.StockFinPeriode, itemDRM.UniteStock, nbDecimalesVolumes);

                // The removal test looks at entries, exits and opening stock only; the end stock
                // just computed plays no part in it.
                if (EstProduitChampenoisANePasDeclarer(itemDRM))
                {
                    appartitionItemsSupprimes.Add(itemDRM);
                }
            }

            foreach (DRMProduitChampagne itemDRM in appartitionItemsSupprimes)
            {
                drmDemat.DRM.ProduitsChampagne.Remove(itemDRM);
            }

            // If this fails, the method returns after the product removals are already done, and
            // Ventilations is not assigned.
            BusinessResult<bool> businessResultAfficherVentilations = DoitAfficherVentilations(ventilations, entrFiscId, fournisseurDonnees);
            result.Merge(businessResultAfficherVentilations);
            if (!result.IsSuccess)
            {
                return result;
            }

            // When the answer is false, DRM.Ventilations keeps whatever value it had before this
            // call.
            if (businessResultAfficherVentilations.Value)
            {
                drmDemat.DRM.Ventilations = ventilations;
            }

            return result;
        }

        /// <summary>
        /// Defaults to true, then loads the fiscal entity and its region parameters. Ventilations
        /// are shown when the DRMDematAfficherVentilations parameter is set or when any total is
        /// non-zero. If a lookup fails, the caller checks IsSuccess before reading Value.
        /// </summary>
        private static BusinessResult<bool> DoitAfficherVentilations(DRMVentilations ventilations, Guid entrFiscId, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = true;

            BusinessResult<EntrFisc> businessResultEntrFisc = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            result.Merge(businessResultEntrFisc);
            if (!result.IsSuccess)
            {
                return result;
            }

            BusinessResult<ParamEntrFisc> businessResultParamEntrFisc = fournisseurDonnees.DonnerParamRegionEntrFisc(businessResultEntrFisc.Value.ParamEntrFiscId);
            result.Merge(businessResultParamEntrFisc);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value = businessResultParamEntrFisc.Value.DRMDematAfficherVentilations || !EstVentilationsAZero(ventilations);
            return result;
        }

        private static bool EstVentilationsAZero(DRMVentilations ventilations)
        {
            // All four totals must be exactly zero; a negative amount in any of them counts as
            // non-zero.
            return ventilations.Autres == 0 && ventilations.France == 0 && ventilations.PaysTiers == 0 && ventilations.UE == 0;
        }

        /// <summary>
        /// True when the line has no balance, or when it has no entries, no exits (null or empty
        /// lists) and an opening stock of exactly zero.
        /// </summary>
        private static bool EstProduitChampenoisANePasDeclarer(DRMProduitChampagne produitChampagne)
        {
            Lanlavik.Requires.NotNull(produitChampagne, "produitChampagne");

            return produitChampagne.BalanceStocks == null
                || (EnumerableHelper.IsNullOrEmpty(produitChampagne.BalanceStocks.EntreesPeriode)
                && EnumerableHelper.IsNullOrEmpty(produitChampagne.BalanceStocks.SortiesPeriode)
                && produitChampagne.BalanceStocks.StockDebutPeriode == decimal.Zero);
        }

        /// <summary>
        /// Créer les informations relatives à la période de la DRM.
        /// </summary>
        /// <param name="dRM">DRM de Champagne en cours d'import.</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration de la période.</param>
        /// <returns>Le rapport d'exécution.</returns>
        internal static BusinessResult CreerPeriode(DRMChampagne dRM, DateTime dtFinDeclaration)
        {
            // Only the year and month of the end date are kept, so any day in month 3 gives Mois
            // 3; the result never carries an error.
            BusinessResult result = new BusinessResult();

            dRM.Periode = new DRMPeriode
            {
                Annee = dtFinDeclaration.Year,
                Mois = dtFinDeclaration.Month
            };

            return result;
        }

        /// <summary>
        /// Créer les informations relatives au logiciel ayant généré la data de déclaration.
        /// </summary>
        /// <param name="dRM">DRM de Champagne en cours d'import.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données utiles à la dématérialisation.</param>
        /// <returns>Le rapport d'exécution.</returns>
        internal static BusinessResult CreerLogiciel(IMPORTDRM dRM, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Replaces any existing Logiciel block. The name and publisher are fixed strings, the
            // version comes from the data provider, and DateGeneration is local machine time.
            BusinessResult result = new BusinessResult();

            dRM.Logiciel = new IMPORTDRMLogiciel();
            dRM.Logiciel.Nom = "ISAVIGNE";
            dRM.Logiciel.Editeur = "LANLAVIK";
            dRM.Logiciel.Version = fournisseurDonnees.DonnerVersionLogiciel();
            dRM.Logiciel.DateGeneration = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Créer les informations relatives au declarant.
        /// </summary>
        /// <param name="dRMChampagne">DRM de Champagne en cours d'import.</param>
        /// <param name="entrFiscId">Identifiant de la structure fiscale.</param>
        /// <param name="rapportErreur">Rapport d'erreurs de la dematerialisation.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données utiles à la dématérialisation.</param>
        /// <returns>Le rapport d'exécution.</returns>
        internal static BusinessResult CreerIdentificationDeclarant(DRMChampagne dRMChampagne, Guid entrFiscId, RapportErreurDematerialisation rapportErreur, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // If the fiscal entity cannot be loaded, the method returns before
            // IdentificationDeclarant is created. The checks below only add report entries, so the
            // identifiers are copied onto the declaration even when they are flagged.
            BusinessResult result = new BusinessResult();
            BusinessResult<EntrFisc> businessResultEntrFisc = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            result.Merge(businessResultEntrFisc);
            if (!result.IsSuccess)
            {
                return result;
            }

            dRMChampagne.IdentificationDeclarant = new DRMIdentificationDeclarant();

            // An excise number that is null, empty or whitespace is reported; the entry is
            // non-blocking during a parameter check.
            if (String.IsNullOrWhiteSpace(businessResultEntrFisc.Value.NrAccise))
            {
                ErreurDematerialisation erreur = new ErreurDematerialisation();
                erreur.Bloquant = !estControleParametres;
                erreur.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialisee.NumeroAcciseInvalide);
                rapportErreur.Erreurs.Add(erreur);
            }

            // The interprofession number must be exactly 5 characters, so a 4-character value is
            // flagged. IsNullOrWhiteSpace short-circuits first, so Length is never read on null.
            if (String.IsNullOrWhiteSpace(businessResultEntrFisc.Value.NrIdentInterProf) || businessResultEntrFisc.Value.NrIdentInterProf.Length != 5)
            {
                ErreurDematerialisation erreur = new ErreurDematerialisation();
                erreur.Bloquant = !estControleParametres;
                erreur.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.NrInterProfIncorrect);
                rapportErreur.Erreurs.Add(erreur);
            }

            dRMChampagne.IdentificationDeclarant.NumeroAccise = businessResultEntrFisc.Value.NrAccise;
            dRMChampagne.IdentificationDeclarant.CodeAdherent = businessResultEntrFisc.Value.NrIdentInterProf;
            return result;
        }

        /// <summary>
        /// Traiter la ligne issue de la balance SIB correspondant à un produit Champenois
        /// </summary>
        /// <param name="dRMChampagne">DRM de Champagne en cours d'import.</param>
        /// <param name="iteration">Itération à traiter</param>
        /// <param name="rapportErreur">Rapport d'erreurs de la dematerialisation.</param>
        /// <param name="estControleParametres">Si true nous sommes dans le cadre d'un controle des parametres</param>
        /// <param name="dicoProduitChampenoisNonGere">Dictionnaire contenant le code des produits champenois non géré et leurs quantités stocks.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données utiles à la dématérialisation.</param>
        /// <returns>Le rapport d'exécution.</returns>
        internal static BusinessResult TraiterLigneProduitChampenois(DRMChampagne dRMChampagne, DRMBalanceIterationBALAN iteration, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Dictionary<string, decimal> dicoProduitChampenoisNonGere, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Turns one product iteration into updates on the product line matching its computed
            // code, creating the list and the line when needed, then hands the work to
            // TraiterLignePC.
            BusinessResult result = new BusinessResult();

            if (dRMChampagne.ProduitsChampagne == null)
            {
                dRMChampagne.ProduitsChampagne = new List<DRMProduitChampagne>();
            }

            // Lines derived from an appellation are only recorded in the report as ignored; no
            // product line is created and the result stays without errors.
            if (String.Equals(iteration.ProduitDerive, EnumHelper.GetDataValue(ProduitDerive.Appellation), StringComparison.Ordinal))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitIgnore"), false);
                return result;
            }

            BusinessResult<string> businessResultCodeProduit = DonnerCodeProduitProduitChampenois(iteration, rapportErreur, dicoProduitChampenoisNonGere);
            result.Merge(businessResultCodeProduit);
            // A null code is replaced by string.Empty before the success check, so the lookup and
            // creation below never receive null.
            if (businessResultCodeProduit.Value == null)
            {
                businessResultCodeProduit.Value = string.Empty;
            }

            if (!result.IsSuccess)
            {
                return result;
            }

            // Lookup-or-create keeps one line per code, so later iterations with the same code add
            // into the same DRMProduitChampagne.
            BusinessResult<DRMProduitChampagne> businessResultLigneProduit = RechercherLignePC(dRMChampagne.ProduitsChampagne, businessResultCodeProduit.Value);
            result.Merge(businessResultLigneProduit);
            if (!result.IsSuccess)
            {
                return result;
            }

            if (businessResultLigneProduit.Value == null)
            {
                // The movement type, container type and centilisation come from the first
                // iteration seen for this code; later iterations reuse the line as created.
                BusinessResult<DRMProduitChampagne> businessResultCreerLignePC = CreerLignePC(
                    dRMChampagne.ProduitsChampagne,
                    businessResultCodeProduit.Value,
                    EnumHelper.GetValueOfEnum<MvtComptaMatType>(iteration.TypeMvtProduit),
                    EnumHelper.GetValueOfEnum<TypeContenant>(iteration.TypeContenant),
                    iteration.Centilisation);
                result.Merge(businessResultCreerLignePC);

                if (!result.IsSuccess)
                {
                    return result;
                }

                businessResultLigneProduit.Value = businessResultCreerLignePC.Value;
            }

            result.Merge(TraiterLignePC(businessResultLigneProduit.Value, iteration, rapportErreur, estControleParametres, fournisseurDonnees));
            return result;
        }

        /// <summary>
        /// Traiter la ligne issue de la balance SIB correspondant à une capsule Champenoise
        /// </summary>
        /// <param name="dRMChampagne">DRM de Champagne en cours d'import.</param>
        /// <param name="iteration">Itération à traiter</param>
        /// <param name="rapportErreur">Rapport d'erreurs de la dematerialisation.</param>
        /// <param name="estControleParametres">Si true nous sommes dans le cadre d'un controle des parametres</param>
        /// <returns>Le rapport d'exécution.</returns>
        internal static BusinessResult TraiterLigneCapsuleChampenoise(DRMChampagne dRMChampagne, DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Routes one capsule iteration to the line for its computed capsule code, creating it
            // if absent, then dispatches on Sens to the entry or exit handler.
            BusinessResult result = new BusinessResult();
            if (dRMChampagne.ProduitsChampagne == null)
            {
                dRMChampagne.ProduitsChampagne = new List<DRMProduitChampagne>();
            }

            string codeProduitLIEDemat = DonnerCodeCapsuleChampenoise(iteration);
            // When no code can be built, an error is added to the BusinessResult rather than to
            // the report, so the caller's processing stops. The message carries the capsule type
            // text, colour, centilisation and packaging type.
            if (String.IsNullOrWhiteSpace(codeProduitLIEDemat))
            {
                string leTypeCapsule = string.Empty;
                // leTypeCapsule stays empty when TypeCapsule does not parse into TypeCapsuleEnum.
                TypeCapsuleEnum typeCapsule = 0;
                if (EnumHelper.Parse<TypeCapsuleEnum>(iteration.TypeCapsule, out typeCapsule))
                {
                    leTypeCapsule = EnumHelper.GetResourceString(typeCapsule);
                }

                result.AddError(BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.ErreurGenerationCodeProduit, BusinessErrorResComptaMat.DRMDematerialiseeChampagne.ErreurGenerationCodeCapsule, leTypeCapsule, iteration.Couleur, iteration.Centilisation, EnumHelper.GetDataValue(iteration.TypeConditionnement));
                return result;
            }

            BusinessResult<DRMProduitChampagne> businessResultLigneProduit = RechercherLignePC(dRMChampagne.ProduitsChampagne, codeProduitLIEDemat);
            result.Merge(businessResultLigneProduit);
            if (!result.IsSuccess)
            {
                return result;
            }

            if (businessResultLigneProduit.Value == null)
            {
                // Capsule lines are created with undefined movement and container types and get a
                // BalanceStocks straight away, unlike product lines created above.
                BusinessResult<DRMProduitChampagne> businessResultCreerLignePC = CreerLignePC(dRMChampagne.ProduitsChampagne, codeProduitLIEDemat, MvtComptaMatType.NonDefini, TypeContenant.NonDefini, iteration.Centilisation);
                result.Merge(businessResultCreerLignePC);

                if (!result.IsSuccess)
                {
                    return result;
                }

                businessResultCreerLignePC.Value.BalanceStocks = new DRMProduitChampagneBalanceStocks();
                businessResultLigneProduit.Value = businessResultCreerLignePC.Value;
            }

            // Any Sens other than Entree is handled as an exit.
            if (iteration.Sens == MvtComptaMatSens.Entree)
            {
                result.Merge(TraiterCRDEntree(businessResultLigneProduit.Value, iteration, estControleParametres, rapportErreur));
            }
            else
            {
                result.Merge(TraiterCRDSortie(businessResultLigneProduit.Value, iteration, estControleParametres, rapportErreur));
            }

            return result;
        }

        /// <summary>
        /// Cette méthode sert à traiter toutes les entrées dans les ML CRD de Champagne (Capsules)
        /// </summary>
        /// <param name="produitChampagne">Produit champagne en cours.</param>
        /// <param name="iteration">Itération à traiter</param>
        /// <param name="estControleParametres">Si true nous sommes dans le cadre d'un controle des parametres</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <returns>Le rapport d'exécution.</returns>
        private static BusinessResult TraiterCRDEntree(DRMProduitChampagne produitChampagne, DRMBalanceIterationCAPSUDemat iteration, bool estControleParametres, RapportErreurDematerialisation rapportErreur)
        {
            // Converts the iteration quantity with a zero volume and the Capsule type. Stock
            // iterations add to the opening stock. Other natures are mapped to an operation suffix
            // and tag, and end up in EntreesPeriode or, for a difference, in CumulEcartInventaire.
            // Both paths add the raw quantity to CumulQuantiteIsavigne.
            BusinessResult result = new BusinessResult();

            BusinessResult<decimal> businessResultQtePC = DonnerPCQuantite(0, iteration.Quantite, MvtComptaMatType.Capsule, TypeContenant.NonDefini, iteration.Centilisation);
            result.Merge(businessResultQtePC);

            if (iteration.NatureLigne == NatureLigneItérationCAPSUDematEnum.Stock)
            {
                if (produitChampagne.BalanceStocks == null)
                {
                    produitChampagne.BalanceStocks = CreerBalancesStockPC();
                }

                produitChampagne.BalanceStocks.StockDebutPeriode += businessResultQtePC.Value;
                iteration.CodeBalise = CodeBaliseEnum.Item04021540;
            }
            else
            {
                BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> businessResultOperation = DonnerSuffixeOperationEtBaliseCRDEntree(iteration);
                result.Merge(businessResultOperation);
                // An unrecognised operation becomes a report entry holding the nature label,
                // product code and direction. The method returns before any balance or cumulative
                // total changes, and before the iteration tag is set.
                if (businessResultOperation.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.PasDeSuffixe)
                {
                    ErreurDematerialisation erreurDematerialisation = new ErreurDematerialisation();
                    erreurDematerialisation.Bloquant = !estControleParametres;
                    erreurDematerialisation.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.OperationInconnue);

                    MvtComptaMatNature natureMvt;
                    if (EnumHelper.Parse(iteration.NatureMvt, out natureMvt))
                    {
                        erreurDematerialisation.Reference = EnumHelper.GetResourceString(natureMvt);
                    }

                    erreurDematerialisation.CodeArticle = produitChampagne.CodeChampagne;
                    erreurDematerialisation.Sens = EnumHelper.GetResourceString(MvtComptaMatSens.Entree);
                    rapportErreur.Erreurs.Add(erreurDematerialisation);
                    return result;
                }

                if (produitChampagne.BalanceStocks == null)
                {
                    produitChampagne.BalanceStocks = CreerBalancesStockPC();
                }
                // The operation code is built from the product code plus the suffix, and it is the
                // key used to group entries.
                string codeOperation = DonnerCodeOperation(produitChampagne.CodeChampagne, businessResultOperation.Value.Item1);

                // The difference is still added to CumulQuantiteIsavigne below and still gets its
                // tag, even though it does not appear among the entries.
                if (businessResultOperation.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.EcartFinitionCollage)
                {
                    // Les écarts ne sont pas entrées en DRM.
                    produitChampagne.BalanceStocks.CumulEcartInventaire += businessResultQtePC.Value;
                }
                else
                {
                    if (produitChampagne.BalanceStocks.EntreesPeriode == null)
                    {
                        produitChampagne.BalanceStocks.EntreesPeriode = new List<DRMOperation>();
                    }

                    // The match ignores case, so two iterations of 100 and 50 with the same
                    // operation code end up as one DRMOperation with Quantite 150.
                    DRMOperation opEntree = produitChampagne.BalanceStocks.EntreesPeriode.Find(op => String.Equals(op.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase));
                    if (opEntree == null)
                    {
                        opEntree = new DRMOperation();
                        produitChampagne.BalanceStocks.EntreesPeriode.Add(opEntree);
                        opEntree.CodeOperation = codeOperation;
                    }

                    opEntree.Quantite += businessResultQtePC.Value;
                }

                iteration.CodeBalise = businessResultOperation.Value.Item2;
            }

            // The raw iteration quantity is cumulated here, not the converted value.
            // CalculerArrondiStockFinEtVentilations later passes this total to DonnerPCQuantite.
            produitChampagne.BalanceStocks.CumulQuantiteIsavigne += iteration.Quantite;
            return result;
        }

        /// <summary>
        /// Cette méthode sert à traiter toutes les sorties dans les ML CRD de Champagne (Capsules)
        /// </summary>
        /// <param name="produitChampagne">Produit champagne en cours.</param>
        /// <param name="iteration">Itération à traiter</param>
        /// <param name="estControleParametres">Si true nous sommes dans le cadre d'un controle des parametres</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <returns>Le rapport d'exécution.</returns>
        private static BusinessResult TraiterCRDSortie(DRMProduitChampagne produitChampagne, DRMBalanceIterationCAPSUDemat iteration, bool estControleParametres, RapportErreurDematerialisation rapportErreur)
        {
            // Mirror of TraiterCRDEntree for exits, with no opening-stock branch: every exit goes
            // through the operation mapping. Quantities are added as positive amounts to
            // SortiesPeriode but subtracted from CumulEcartInventaire and CumulQuantiteIsavigne.
            BusinessResult result = new BusinessResult();

            BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> businessResultOperation = DonnerSuffixeOperationEtBaliseCRDSortie(iteration);
            result.Merge(businessResultOperation);

            if (businessResultOperation.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.PasDeSuffixe)
            {
                ErreurDematerialisation erreurDematerialisation = new ErreurDematerialisation();
                erreurDematerialisation.Bloquant = !estControleParametres;
                erreurDematerialisation.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.OperationInconnue);

                MvtComptaMatNature natureMvt;
                if (EnumHelper.Parse(iteration.NatureMvt, out natureMvt))
                {
                    erreurDematerialisation.Reference = EnumHelper.GetResourceString(natureMvt);
                }

                erreurDematerialisation.CodeArticle = produitChampagne.CodeChampagne;
                erreurDematerialisation.Sens = EnumHelper.GetResourceString(MvtComptaMatSens.Sortie);
                rapportErreur.Erreurs.Add(erreurDematerialisation);
                return result;
            }

            if (produitChampagne.BalanceStocks == null)
            {
                produitChampagne.BalanceStocks = CreerBalancesStockPC();
            }

            // Here the quantity is converted only after the unknown-operation check, whereas the
            // entry handler converts it first.
            BusinessResult<decimal> businessResultQtePC = DonnerPCQuantite(0, iteration.Quantite, MvtComptaMatType.Capsule, TypeContenant.NonDefini, iteration.Centilisation);
            result.Merge(businessResultQtePC);
            string codeOperation = DonnerCodeOperation(produitChampagne.CodeChampagne, businessResultOperation.Value.Item1);

            if (businessResultOperation.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.EcartFinitionCollage)
            {
                // Les écarts ne sont pas entrées en DRM.
                produitChampagne.BalanceStocks.CumulEcartInventaire -= businessResultQtePC.Value;
            }
            else
            {
                if (produitChampagne.BalanceStocks.SortiesPeriode == null)
                {
                    produitChampagne.BalanceStocks.SortiesPeriode = new List<DRMOperation>();
                }

                DRMOperation opSortie = produitChampagne.BalanceStocks.SortiesPeriode.Find(op => String.Equals(op.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase));
                if (opSortie == null)
                {
                    opSortie = new DRMOperation();
                    produitChampagne.BalanceStocks.SortiesPeriode.Add(opSortie);
                    opSortie.CodeOperation = codeOperation;
                }

                opSortie.Quantite += businessResultQtePC.Value;
            }

            // Subtracting keeps the cumulative at stock plus entries minus exits: a stock of 200,
            // an entry of 50 and an exit of 30 leave 220 for the end-of-period comparison.
            produitChampagne.BalanceStocks.CumulQuantiteIsavigne -= iteration.Quantite;
            iteration.CodeBalise = businessResultOperation.Value.Item2;
            return result;
        }

        /// <summary>
        /// Rendre vrai si la capsule est acheté.
        /// </summary>
        /// <param name="iteration">Itération à traiter</param>
        /// <returns>Vrai si la capsule est acheté, sinon faux.</returns>
        public static bool EstCapsuleAchat(DRMBalanceIterationCAPSUDemat iteration)
        {
            // True for any of the three purchase natures, compared without regard to case.
            Lanlavik.Requires.NotNull(iteration, "iteration");

            return String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Achat), StringComparison.OrdinalIgnoreCase)
                || String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Achat2), StringComparison.OrdinalIgnoreCase)
                || String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.AchatDirect), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rendre vrai si la capsule est un retour de la CRD.
        /// </summary>
        /// <param name="iteration">Itération à traiter</param>
        /// <returns>Vrai si la capsule est un retour de la CRD sinon faux</returns>
        public static bool EstRetourCRD(DRMBalanceIterationCAPSUDemat iteration)
        {
            // True for the two reintegration natures or for a work-for-hire entry as judged by
            // EstEntreeTravailAFacon.
            Lanlavik.Requires.NotNull(iteration, "iteration");

            return String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Reintegration), StringComparison.OrdinalIgnoreCase)
                || String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ReintegrationCooperative), StringComparison.OrdinalIgnoreCase)
                || EstEntreeTravailAFacon(iteration.NatureMvt);
        }
        #endregion Méthodes internes

        #region Méthodes privées

        /// <summary>
        /// Rendre vrai si la capsule est une réintegration coopérative.
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est une réintegration coopérative, sinon faux.</returns>
        private static bool EstReintegrationCooperative(string natureMvt)
        {
            // Compares against CapsulesCoop, not against ReintegrationCooperative, which
            // EstCapsuleReintegration tests separately.
            return String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.CapsulesCoop), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rendre vrai si la capsule est un inventaire (sur supplément).
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est un inventaire (sur supplément), sinon faux.</returns>
        private static bool EstCapsuleIventaire(string natureMvt)
        {
            // Gives exactly the same answer as EstEcartInventaire for the same nature.
            return EstEcartInventaire(natureMvt);
        }

        /// <summary>
        /// Rendre vrai si la capsule est une réintegration.
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est une réintegration, sinon faux.</returns>
        private static bool EstCapsuleReintegration(string natureMvt)
        {
            // Covers three reintegration natures, CapsulesCoop through
            // EstReintegrationCooperative, and work-for-hire entries.
            return String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Reintegration), StringComparison.OrdinalIgnoreCase)
                || String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ReintegrationCooperative), StringComparison.OrdinalIgnoreCase)
                || String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ReintegrationMaladie), StringComparison.OrdinalIgnoreCase)
                || EstReintegrationCooperative(natureMvt)
                || EstEntreeTravailAFacon(natureMvt);
        }

        /// <summary>
        /// Rendre vrai si la capsule est un écart en inventaire.
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est un écart en inventaire, sinon faux.</returns>
        private static bool EstEcartInventaire(string natureMvt)
        {
            return String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EcartInventaire), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rendre vrai si la capsule est détruite.
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est détruite, sinon faux.</returns>
        private static bool EstCapsuleDestruction(string natureMvt)
        {
            return String.Equals(natureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Destruction), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rendre vrai si la capsule est utilisée.
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Vrai si la capsule est utilisée, sinon faux.</returns>
        private static bool EstCapsuleUtilisation(string natureMvt)
        {
            // Anything that is neither a destruction nor an inventory difference counts as use.
            // String.Equals returns false for null, so a null or unknown nature also returns true.
            return (!EstCapsuleDestruction(natureMvt)) && (!EstCapsuleIventaire(natureMvt));
        }

        #endregion Méthodes privées
    }
}
