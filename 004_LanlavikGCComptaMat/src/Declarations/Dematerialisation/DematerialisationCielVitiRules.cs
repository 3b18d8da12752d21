/*
 * Builds the in-memory MouvementsBalances structure of a dematerialised DRM from the BALAN, CAPSU,
 * NAPUR and TITREMVT iterations, then checks it and tidies it. CompleterIteration is the entry
 * point: it sends each BALAN iteration, by movement type and duty status, into one acquitted or
 * suspended product per CIEL label, adds its volume to the matching entry or exit bucket and
 * stamps the iteration's CodeBalise. Capsule, document and non-clearance iterations are handed to
 * DematerialisationXMLRules and their results are appended. Per-balise dictionaries collect the
 * tagged iterations so cross-checks can run once every iteration is placed. After completion,
 * TraiterDematCielVitiApresCompletion formats the volumes, adds balancing iterations where
 * formatting breaks the stock equation, and removes products whose figures are all zero. Problems
 * go either into a BusinessResult or into a shared RapportErreurDematerialisation, and whether
 * they block depends on estControleParametres.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Struct;
using Lanlavik.GC.ComptaMat.Parametre.Dematerialisation;
using ParametreDeclarationCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using DeclarationCst = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;
using Tools.IW.GC;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règles de dématérialisation CIEL Viti
    /// </summary>
    public static class DematerialisationCielVitiRules
    {
        #region INITIALISER MOUVEMENTS BALANCES

        /// <summary>
        /// Initialisation de la structure ci-elle vitti
        /// </summary>
        /// <returns>Dématérialisation CIEL Vitti</returns>
        internal static MouvementsBalances InitialiserMouvementsBalances()
        {
            // The period object is allocated here because CompleterPeriode writes Mois and Annee
            // straight into it and never creates one itself.
            return new MouvementsBalances() { PeriodeTaxation = new PeriodeTaxation() };
        }

        #endregion

        #region COMPLÉTER MOUVEMENTS BALANCES

        /// <summary>
        /// Traitement sur la balise identification du redevable
        /// </summary>
        /// <param name="mouvementsBalances">Mouvements balances</param>
        /// <param name="numeroAccise">Numero accice</param>
        /// <param name="estControleParametres">Controle bloquant ?</param>
        /// <returns>Business result</returns>
        internal static BusinessResult CompleterIdentification(
            MouvementsBalances mouvementsBalances,
            string numeroAccise,
            bool estControleParametres
        )
        {
            // The excise number is stored before it is checked, so it stays on the structure even
            // when VerifierNumeroAccise reports a problem; the returned result is the only signal
            // of an invalid number.
            mouvementsBalances.IdentificationRedevable = numeroAccise;
            // On vérifie le numéro d'accie
            return DematerialisationRules.VerifierNumeroAccise(mouvementsBalances.IdentificationRedevable,
                                                               estControleParametres);
        }

        /// <summary>
        /// Traitement sur la balise période
        /// </summary>
        /// <param name="periode">Période de taxation</param>
        /// <param name="dateDRM">Date DRM</param>
        internal static BusinessResult CompleterPeriode(PeriodeTaxation periode, DateTime dateDRM)
        {
            // The result stays free of errors when a real date is supplied; only a missing date
            // adds anything to it.
            BusinessResult result = new BusinessResult();

            // default(DateTime), that is DateTime.MinValue, is read as "no date given". In that
            // case the period is left as it was and only the error is returned.
            if (dateDRM == default(DateTime))
            {
                result.AddError(
                        Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.DRMDematerialisee.DateManquante,
                        Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.DRMDematerialisee.DateManquante);
            }
            else
            {
                // Only the month and the year are kept and the day is dropped, so a DRM dated in
                // month 3 of year N gives Mois = 3 and Annee = N.
                periode.Mois = dateDRM.Month;
                periode.Annee = dateDRM.Year;
            }

            return result;
        }

        /// <summary>
        /// Completer itération Cielviti
        /// </summary>
        internal static BusinessResult CompleterIteration(
            List<DRMBalanceIterationBALAN> listeIterationBALAN,
            List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSU,
            List<DRMBalanceIterationNAPUR> listeIterationNAPUR,
            List<DRMListeTitreIterationTITREMVT> listeIterationTITREMVT,
            MouvementsBalances mouvementsBalances,
            ParamTraitementIterationCielViti paramTraitementIterationCielViti,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId
        )
        {
            // Only BALAN processing and the BALAN dictionary check feed this result. The CAPSU,
            // titre and non-apurement steps return nothing and write their findings into
            // paramTraitementIterationCielViti.RapportErreur instead.
            BusinessResult result = new BusinessResult();

            // Keyed by the code balise each iteration ends up with. The BALAN helpers pass this
            // dictionary to DematerialisationRules.TraitementsPostAjoutsMouvements, and it is read
            // only after every iteration is processed, so the cross-balise checks see the complete
            // grouping.
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationsBALAN =
                new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();

            // The capsule counterpart of the BALAN dictionary. It is filled through
            // DematerialisationXMLRules.AjouterCentilisation during TraiterListeIterationCAPSU and
            // checked by ControlerDictionnaireBalisesIterationCAPSUDemat once all capsule
            // iterations are in.
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationsCAPSUDemat =
                new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();

            //  ---- TRT Pour points de controle PC009, PC013 et PC014 ----
            foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALAN)
            {
                // Each BALAN iteration changes its own LibelleCIEL, LibFiscal and CodeBalise and
                // the shared mouvementsBalances. Products are matched by CIEL label, so the first
                // iteration carrying a label creates the product and fixes its INAO code, fiscal
                // label and TAV; later iterations only add volumes and observations.
                result.Merge
                    (TraiterIterationBALAN
                        (mouvementsBalances,
                         paramTraitementIterationCielViti,
                         fournisseurDonnees,
                         dictionnaireLibelleCielParMvtComptaDetailId,
                         dicBalisesIterationsBALAN,
                         iterationBALAN)
                    );
            }

            // ---- TRT Pour point de controle PC020 ----
            TraiterListeIterationCAPSU(listeIterationCAPSU, mouvementsBalances,
                                                            dicBalisesIterationsCAPSUDemat,
                                                            paramTraitementIterationCielViti.RapportErreur,
                                                            paramTraitementIterationCielViti.EstControleParametres);

            // ---- TRT Pour point de controle PC021 ----
            TraiterTitresMouvements(listeIterationTITREMVT,
                                    mouvementsBalances,
                                    paramTraitementIterationCielViti.EntrepotFiscal,
                                    paramTraitementIterationCielViti.RapportErreur,
                                    paramTraitementIterationCielViti.EstControleParametres);

            // ---- TRT Pour point de controle PC022 ----
            TraiterReleveNonApurement(listeIterationNAPUR,
                                      mouvementsBalances,
                                      paramTraitementIterationCielViti.RapportErreur,
                                      paramTraitementIterationCielViti.EstControleParametres);

            // Controle BALAN
            result.Merge(ControlerDictionnaireBalisesIterations(dicBalisesIterationsBALAN,
                                                                paramTraitementIterationCielViti.ListeVinAlc,
                                                                paramTraitementIterationCielViti.RapportErreur,
                                                                paramTraitementIterationCielViti.EstControleParametres)
                        );

            // Controle CAPSU
            DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(
                dicBalisesIterationsCAPSUDemat,
                paramTraitementIterationCielViti.RapportErreur,
                string.Empty,
                paramTraitementIterationCielViti.EstControleParametres);

            // On return the structure holds every product, capsule account, accompanying document
            // and non-clearance statement. The result carries only label-lookup errors plus
            // whatever the BALAN dictionary check merged in.
            return result;
        }
        #region Méthodes non publiques

        /// <summary>
        /// Initialiser le produit cielviti
        /// </summary>
        /// <param name="iteration">Itération balan</param>
        /// <param name="produit">Produit à initialiser</param>
        /// <param name="vinAlc">Vin/Alcool</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        private static void InitialiserProduit(DRMBalanceIterationBALAN iteration, Produit produit, VinAlc vinAlc,
                                               RapportErreurDematerialisation rapportErreur)
        {
            // This runs only when a product is first created for a CIEL label, so the product
            // takes its label, INAO code and TAV from the first iteration that carries that label.
            produit.LibellePersonnalise = iteration.LibelleCIEL;
            // DonnerCodeInao returns an empty string unless an INAO code is both entered and
            // required by the fiscal label. The result after formatting decides whether the
            // product is described by INAO code or by fiscal label.
            produit.CodeINAO = DematerialisationRules.FormaterCodeINAO(DonnerCodeInao(vinAlc));
            if (String.IsNullOrEmpty(produit.CodeINAO))
            {
                // With no INAO code, the fiscal label is taken from the VinAlc, and for Pipe
                // containers VinAlcRules may replace it (see DonnerLibelleFiscal).
                produit.LibelleFiscal = DonnerLibelleFiscal(
                    vinAlc, iteration.TypeContenant.GetValueOfEnum<ParametreDeclarationCst.TypeContenant>());
            }
            else
            {
                // The same formatted value is written again and the INAO code is flagged for
                // output, so a product with a code shows it.
                produit.CodeINAO = DematerialisationRules.FormaterCodeINAO((DonnerCodeInao(vinAlc)));
                produit.CodeINAOSpecified = true;
            }
            // The fiscal label is flagged only when the INAO code is empty, so exactly one of the
            // two descriptors is marked as specified for the product.
            if (String.IsNullOrEmpty(produit.CodeINAO))
            {
                produit.LibelleFiscalSpecified = true;
            }

            // The TAV is filled only when DegreDemat has a value; otherwise TavSpecified stays
            // false and no strength is emitted for the product.
            if (iteration.DegreDemat.HasValue)
            {
                // Convert.ToDecimal turns the stored degree into the decimal the Tav property
                // expects; 12.5 becomes 12.5m.
                produit.Tav = Convert.ToDecimal(iteration.DegreDemat.Value);
                produit.TavSpecified = true;
                // A TAV of exactly 100 is still stored on the product, but a blocking entry (last
                // argument true) is added to the error report for this iteration.
                if (produit.Tav == 100)
                {
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur,
                                                                                      "La gestion des alcools (vrac) à 100° n'est pas encore disponible", true);
                }
            }
        }

        /// <summary>
        /// Donner code inao ou "" si libelle fiscal pas obligatoire
        /// </summary>
        /// <param name="vinAlc">Vin alcool</param>
        /// <returns>Code inao ou ""</returns>
        internal static string DonnerCodeInao(VinAlc vinAlc)
        {
            // Starts empty, so any caller reads "" as "no INAO code, use the fiscal label
            // instead".
            string codeInao = string.Empty;

            // Both conditions must hold: a code must be entered on the VinAlc, and
            // EstCodeINAOObligatoire must accept its fiscal label. If the label does not require a
            // code, an entered code is ignored.
            if (!string.IsNullOrEmpty(vinAlc.DematCodeINAO) &&
                DematerialisationRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
            {
                codeInao = vinAlc.DematCodeINAO;
            }

            // Returns either the raw DematCodeINAO or the empty string; any formatting is left to
            // the caller (see InitialiserProduit).
            return codeInao;
        }

        /// <summary>
        /// Finds the label to put in LibelleCIEL when the VinAlc has no DematLibelleCiel. The INAO
        /// variant from the data provider takes priority; without one, the fiscal-label list entry
        /// whose Code matches the VinAlc's fiscal label is used. Errors from either provider call
        /// are merged, and Value then stays at its default.
        /// </summary>
        internal static BusinessResult<string> RecupererLibellePersonnalise(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Value stays null in three cases: a provider call fails, no variant exists and no
            // fiscal label matches, or the list is empty.
            var bResult = new BusinessResult<string>();

            // The variant is looked up with DonnerCodeInao, so a VinAlc whose INAO code is not
            // required is looked up with an empty code.
            var varianteInao = fournisseurDonnees.DonnerInformationVarianteInao(DonnerCodeInao(vinAlc));
            // Merging first means a failed variant lookup stops the method before the fiscal-label
            // list is requested.
            bResult.Merge(varianteInao);
            if (bResult.IsSuccess)
            {
                // A successful lookup that returns no variant sends the method to the fiscal-label
                // list.
                if (varianteInao.Value == null)
                {
                    // The whole fiscal-label list is requested, then filtered in memory.
                    var libellesFiscaux = fournisseurDonnees.DonnerListeLibelleFiscal();
                    // A failure here leaves Value unset even though the variant lookup succeeded.
                    bResult.Merge(libellesFiscaux);
                    // Codes are compared case-insensitively, and FirstOrDefault yields null when
                    // nothing matches; TraiterIterationBALAN then keeps the iteration's current
                    // label.
                    if (bResult.IsSuccess)
                        bResult.Value = libellesFiscaux.Value.Where(libelleFiscal => string.Equals(libelleFiscal.Code, vinAlc.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase))
                                                             .Select(libelleFiscal => libelleFiscal.Libelle).FirstOrDefault();
                }
                else
                {
                    // A found variant wins outright, and its Libelle becomes the label.
                    bResult.Value = varianteInao.Value.Libelle;
                }
            }

            // The caller checks both IsSuccess and Value != null before using the label.
            return bResult;
        }
        /// <summary>
        /// Donner le libellé fiscal selon le contenant
        /// </summary>
        /// <param name="vinAlc">Vin alcool</param>
        /// <param name="typeContenant">Type de contenant</param>
        /// <returns>Libellé fiscal</returns>
        internal static string DonnerLibelleFiscal(VinAlc vinAlc,
                                                   ParametreDeclarationCst.TypeContenant typeContenant)
        {
            // The VinAlc's own fiscal label is the default and is returned unchanged for every
            // container type except Pipe.
            string libelleFiscal = vinAlc.DematLibelleFiscal;

            // Only Pipe containers get the substitute label. TypeContenant is converted to the
            // enum by the callers.
            if (typeContenant == ParametreDeclarationCst.TypeContenant.Pipe)
            {
                // The lookup works from the same fiscal label; when it returns null or an empty
                // string the original label is kept.
                string libelle =
                    VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                if (!string.IsNullOrEmpty(libelle))
                {
                    libelleFiscal = libelle;
                }
            }
            // Used both for the iteration's LibFiscal and for the product's LibelleFiscal when the
            // product has no INAO code.
            return libelleFiscal;
        }

        /// <summary>
        /// Traiter une itération Balan
        /// </summary>
        /// <param name="mouvementsBalances">Mouvement balances</param>
        /// <param name="paramTraitementIterationCielViti">Paramètre traitement iteration cielviti</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaDetailId">Dictionnaire de correspondance entre mvtId et libelle ciel</param>
        /// <param name="dicBalisesIterationsBALAN">Dictionnaire de balises et itérations BALAN</param>
        /// <param name="iterationBALAN">Itération BALAN à traiter</param>
        /// <returns>BusinessResult contenant les éventuelles erreurs</returns>
        private static BusinessResult TraiterIterationBALAN(
            MouvementsBalances mouvementsBalances,
            ParamTraitementIterationCielViti paramTraitementIterationCielViti,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationsBALAN,
            DRMBalanceIterationBALAN iterationBALAN)
        {
            // Collects only the errors of the label lookup; volume and balise problems go to
            // RapportErreur inside the called helpers.
            BusinessResult result = new BusinessResult();

            // The VinAlc is matched by id; object.Equals works on nullable ids. The VinAlc branch
            // below reads vinAlc's properties directly, so a VinAlc-type iteration needs a
            // matching entry in ListeVinAlc. The derived-product branch passes vinAlc on and may
            // pass null.
            VinAlc vinAlc = paramTraitementIterationCielViti.ListeVinAlc.FirstOrDefault(
                                x => object.Equals(x.Id, iterationBALAN.VinAlcId));

            // Si c'est un vin/alcool
            if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreDeclarationCst.MvtComptaMatType.VinAlc.GetDataValue(), StringComparison.Ordinal))
            {
                //LibelleCIEL : reprendre celui saisi en DEM sur le produit CielVitiParametres (sinon le libellé Fiscal du VinAlc/libelleTa à défaut)
                if (!String.IsNullOrEmpty(vinAlc.DematLibelleCiel))
                {
                    // Label priority: the VinAlc's DematLibelleCiel first, then
                    // RecupererLibellePersonnalise, and otherwise the label the iteration already
                    // carried. The chosen label is the key that groups iterations into products.
                    iterationBALAN.LibelleCIEL = vinAlc.DematLibelleCiel;
                }
                else
                {
                    // A failed lookup is merged into the result, but processing continues with the
                    // existing label, so one bad lookup does not stop the other iterations.
                    var resultLibelle = RecupererLibellePersonnalise(vinAlc, fournisseurDonnees);
                    // Merging keeps lookup errors in the result even when the label is left
                    // unchanged.
                    result.Merge(resultLibelle);
                    // A successful lookup that finds no label (Value == null) keeps the current
                    // LibelleCIEL.
                    if (resultLibelle.IsSuccess && resultLibelle.Value != null)
                        iterationBALAN.LibelleCIEL = resultLibelle.Value;
                }

                // LibFiscal is computed for every VinAlc iteration, including those that
                // TraiterVinAlc skips, because the Pipe rule depends on the iteration's own
                // container.
                iterationBALAN.LibFiscal = DonnerLibelleFiscal(vinAlc, iterationBALAN.TypeContenant.GetValueOfEnum<ParametreDeclarationCst.TypeContenant>());

                //Vin/Alcool
                TraiterVinAlc(iterationBALAN, mouvementsBalances, vinAlc,
                            dicBalisesIterationsBALAN, paramTraitementIterationCielViti.EntrepotFiscal,
                            paramTraitementIterationCielViti.NbDecimalTav, paramTraitementIterationCielViti.RapportErreur,
                            paramTraitementIterationCielViti.EstControleParametres);

                // Vérifier les Vin/Alcool
                VerifierVinAlc(paramTraitementIterationCielViti.RapportErreur,
                                iterationBALAN,
                                vinAlc,
                                paramTraitementIterationCielViti.EstControleParametres);

            }
            else if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreDeclarationCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.Ordinal))
            {

                // Produit dérive
                iterationBALAN.LibelleCIEL = iterationBALAN.ProduitDerive;
                // A derived product gets its code as the CIEL label (set just above), so every
                // iteration of the same derived product falls into one suspended-duty product.
                TraiterProduitsDerives(iterationBALAN, mouvementsBalances, dicBalisesIterationsBALAN,
                                       paramTraitementIterationCielViti.RapportErreur,
                                       paramTraitementIterationCielViti.EstControleParametres,
                                       vinAlc);
            }

            // [DES_2587][ComptaMat] Dématérialisation DRM - Correspondance Article CIELVITI et quantitatif à partager ou non
            // Si on est sur une balise mouvement défini et qu'il s'agit d'un achat, alors je stocke un lien entre MvtComptaMatDetailId et LibelléCielVitti (qui a peut être été initialisé ci dessus)
            if (!iterationBALAN.MvtComptaMatDetailId.IsNullOrEmpty() && !string.IsNullOrEmpty(iterationBALAN.NrContratAchat))
            {
                // Je sauvegarde la relation si on n'est incapable de déterminer dans un premier temps si la correspondance va poser problème
                dictionnaireLibelleCielParMvtComptaDetailId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
            }

            // Derived-product and VinAlc volumes, and the CIEL label stored for purchase details,
            // have all been applied to the shared structures by this point; the result carries
            // only label-lookup errors.
            return result;
        }

        /// <summary>
        /// Traiter vin/alcool
        /// </summary>
        /// <param name="iteration">Iteration Balan</param>
        /// <param name="mouvementsBalances">Mouvement balances</param>
        /// <param name="vinAlc">Vinalcool</param>
        /// <param name="dicBalisesIterations">Dictionnaire des iterations BALAN par balise</param>
        /// <param name="entrepotFiscal">Entrepot fiscal</param>
        /// <param name="nbDecimalTav">Nombre de décimal au TAV</param>
        /// <param name="rapportErreur">Rapport d'erreur PC</param>
        /// <param name="estControleParametres">Controle ou traitement</param>
        private static void TraiterVinAlc(
            DRMBalanceIterationBALAN iteration,
            MouvementsBalances mouvementsBalances,
            VinAlc vinAlc,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
            EntrFisc entrepotFiscal,
            int nbDecimalTav,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // Ne pas traiter les balises sans degré
            if ((iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin
                 && DematerialisationRules.EstLibelleFiscalDegreSaisissable(vinAlc.DematLibelleFiscal) && iteration.Degre == 0)
                || iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Automatique
                || iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.NonValeeNonMouvemente
                )
            {
                // Skipped iterations get no product, no CodeBalise and no TAV formatting: stock
                // lines with a zero degree where the fiscal label allows a degree, automatic
                // lines, and non-valued, non-moved lines.
                return;
            }

            // The degree is formatted to the configured number of TAV decimals before the label is
            // filled and before VerifierVinAlc tests it against zero.
            iteration.Degre = DematerialisationRules.FormaterTAV(iteration.Degre, nbDecimalTav);

            // Le libellé personnalisé dépend de la combinaison "code fiscal" et "correspondance ciel-viti du produit" ( code fiscal est en doublon au Niveau ProduitFini)
            DematerialisationRules.RenseignerLibellePersonnalise(iteration);

            // Ordinal, case-sensitive comparison against the two detention codes. An iteration
            // with any other detention code gets neither a product nor a balise.
            if (string.Equals(iteration.DetentionDroit,
                              ParametreDeclarationCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // Acquitted iterations go to a product in DroitsAcquittes, matched by CIEL label.
                AjouterDroitsAcquittes(iteration, mouvementsBalances, vinAlc, dicBalisesIterations,
                                       rapportErreur, estControleParametres);
            }
            else if (string.Equals(iteration.DetentionDroit,
                                   ParametreDeclarationCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal))
            {
                // Suspended iterations also need the fiscal warehouse, because the CRD sale rule
                // asks how its capsules are paid.
                AjouterDroitsSuspendus(iteration, mouvementsBalances, vinAlc, dicBalisesIterations,
                                       entrepotFiscal, rapportErreur, estControleParametres);
            }
        }

        /// <summary>
        /// Traiter produits dérivés
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="mouvementsBalances">Mouvement balances</param>
        /// <param name="dicBalisesIterations">Dictionnaire des iterations BALAN par balise</param>
        /// <param name="rapportErreur">Rapport de controle</param>
        /// <param name="estControleParametres">Controle bloquant</param>
        /// <param name="vinAlc">Vin/Alc</param>
        internal static void TraiterProduitsDerives(
            DRMBalanceIterationBALAN iteration,
            MouvementsBalances mouvementsBalances,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres,
            VinAlc vinAlc)
        {
            // RG_174671_006, RG_174676_012 || RG_174677_005
            if (string.Equals(iteration.ProduitDerive,
                              ParametreDeclarationCst.ProduitDerive.VinansDetenusParDistillateursDaa.GetDataValue(),
                              StringComparison.OrdinalIgnoreCase)
                || string.Equals(
                    iteration.ProduitDerive,
                    ParametreDeclarationCst.ProduitDerive.PrestationPrestationPeriode.GetDataValue(),
                    StringComparison.OrdinalIgnoreCase)
                || string.Equals(
                    iteration.ProduitDerive,
                    ParametreDeclarationCst.ProduitDerive.MarcInteressantEuxAlcooliques.GetDataValue(),
                    StringComparison.OrdinalIgnoreCase))
            {
                // Only the three listed derived products are kept. Each shares one suspended
                // product per CIEL label, compared case-insensitively, like wines.
                ProduitDroitsSuspendus produitDroitsSuspendus =
                    mouvementsBalances.DroitsSuspendus.FirstOrDefault(
                        x => string.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);
                // A new derived product is not passed through InitialiserProduit: it gets no
                // VinAlc, no TAV and no fiscal label, only its label and an INAO code.
                if (produitDroitsSuspendus == null)
                {
                    // On commence par initialiser le détail de produits droits suspendus
                    produitDroitsSuspendus = new ProduitDroitsSuspendus { BalanceStock = new DroitsSuspendus() };

                    // The label equals the derived product code set by TraiterIterationBALAN, so
                    // later lookups find this product again.
                    produitDroitsSuspendus.LibellePersonnalise = iteration.LibelleCIEL;
                    // The INAO code comes from the derived product code rather than from a VinAlc.
                    produitDroitsSuspendus.CodeINAO =
                        DematerialisationRules.DonnerCodeInaoDRAouLie(iteration.ProduitDerive, false);
                    // The code is flagged for output only when DonnerCodeInaoDRAouLie returns a
                    // non-empty value.
                    if (!string.IsNullOrEmpty(produitDroitsSuspendus.CodeINAO))
                    {
                        produitDroitsSuspendus.CodeINAOSpecified = true;
                    }
                    // The product is added before any volume is applied, so the following branches
                    // always have a product to write into.
                    mouvementsBalances.DroitsSuspendus.Add(produitDroitsSuspendus);
                }
                // Movement lines go to VolumeProduit or SortiesDefinitives; an iteration that is
                // neither an entry nor an exit still goes through the post-movement processing.
                if (object.Equals(iteration.NatureLigne,
                                  DeclarationCst.NatureLigneDRMBalance.MvtVin))
                {
                    // The entry test comes first, so an iteration for which both tests are true is
                    // treated as an entry.
                    if (DematerialisationRules.EstEntree(iteration))
                    {
                        AjouterProduitsDerivesDroitsDroitsSuspendusEntrees(iteration,
                                                                           produitDroitsSuspendus.BalanceStock);
                    }
                    else if (DematerialisationRules.EstSortie(iteration))
                    {
                        // Exits of derived products always count as definitive exits, whatever
                        // their nature.
                        AjouterProduitsDerivesDroitsDroitsSuspendusSorties(iteration,
                                                                           produitDroitsSuspendus.BalanceStock);
                    }

                    // This hands the iteration, with the balise just set, to the per-balise
                    // dictionary and to any check there.
                    DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
                }
                else if (object.Equals(iteration.NatureLigne,
                                       DeclarationCst.NatureLigneDRMBalance.StkVin))
                {
                    // Opening stock takes the raw VolEffEntree here; the VinAlc paths go through
                    // DematerialisationRules.DonnerVolumeEntree instead.
                    produitDroitsSuspendus.BalanceStock.StockDebutPeriode += iteration.VolEffEntree;
                    // Stock lines of derived products are tagged as suspended stock, the same
                    // balise used by wines.
                    iteration.CodeBalise = CodeBaliseEnum.CielViti_StockSuspendu;
                }
                // The closing stock is recomputed for every line nature of the three kept derived
                // products, including lines that are neither movement nor stock.
                produitDroitsSuspendus.BalanceStock.StockFinPeriode =
                    DematerialisationRules.MettreAJourStockFin(
                        iteration, produitDroitsSuspendus.BalanceStock.StockFinPeriode, vinAlc);
            }
            else
            {
                // On termine sur ce cas qui génère une erreur selon le besoin
                bool estBloquant = !string.Equals(iteration.ProduitDerive,
                    ParametreDeclarationCst.ProduitDerive.VinansDetenusDansEntrepotsFiscaux.GetDataValue(),
                    StringComparison.OrdinalIgnoreCase);

                // Derived products outside the three kept ones are reported and not added. Only
                // VinansDetenusDansEntrepotsFiscaux is non-blocking (estBloquant is false for it
                // alone).
                if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin)
                {
                    // Stock lines of an unsupported product get the "product not handled" message.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("ProduitNonGere"), estBloquant);
                }
                else
                {
                    // Every other line nature of an unsupported product gets the "movement not
                    // carried to the DRM" message.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("MouvementNonReprisSurDRM"), estBloquant);
                }
            }
        }

        /// <summary>
        /// Traiter la liste des itérations CAPSU
        /// </summary>
        /// <param name="listeIterationCAPSU">Liste iterations CAPSU</param>
        /// <param name="mouvementsBalances">Mouvements balance</param>
        /// <param name="dicBalisesIterationsCAPSUDemat">Dictionnaire d'itération capsu (Dem) par balise</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Controle paramètres</param>
        internal static void TraiterListeIterationCAPSU(
            List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSU,
            MouvementsBalances mouvementsBalances,
            Dictionary<CodeBaliseEnum?,
            List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationsCAPSUDemat,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // Dictionnaire stockant les lignes CRD en fonction du type de capsules
            Dictionary<Tuple<TypeCapsuleEnum, CategorieFiscaleCapsuleEnum>, CompteCRD> dicCompteCrdParTypeCapsule =
                new Dictionary<Tuple<TypeCapsuleEnum, CategorieFiscaleCapsuleEnum>, CompteCRD>();

            // Capsule iterations are grouped into one CompteCRD per (capsule type, fiscal
            // category) pair. Tuple compares by value, so two iterations with the same pair reach
            // the same account.
            foreach (DRMBalanceIterationCAPSUDemat iterationCapsu in listeIterationCAPSU)
            {
                // A null type means the iteration cannot be placed in any account.
                TypeCapsuleEnum? typeCapsule = DematerialisationRules.DonnerTypeCapsule(iterationCapsu);
                // The fiscal category comes from the XML rules, not from DematerialisationRules.
                CategorieFiscaleCapsuleEnum? categorieFiscaleCapsule = DematerialisationXMLRules.DonnerCategorieFiscaleCapsule(iterationCapsu);

                // The iteration is skipped silently: no report entry, no account.
                if (!typeCapsule.HasValue)
                {
                    // RG_177883_007 : sauter l'itération
                    continue;
                }

                // A missing fiscal category is skipped silently, the same way as a missing type.
                if (!categorieFiscaleCapsule.HasValue)
                {
                    // RG_177883_007 : sauter l'itération
                    continue;
                }

                // Capsules held duty-paid are reported, but processing continues, so the iteration
                // is still counted in its account.
                if (string.Equals(ParametreDeclarationCst.DetentionDroitCode.Acquitte, iterationCapsu.DetentionDroit, StringComparison.OrdinalIgnoreCase))
                {
                    // This passes estControleParametres as the blocking flag as it is, where
                    // VerifierVinAlc passes its negation.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationCAPSU(iterationCapsu, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CapsuleCRDEnAcquitte"), estControleParametres);
                }

                //Recherche pour connaître s'il est déjà présent
                CompteCRD compteCrd = null;
                // Built from the two values already checked to be non-null, so .Value cannot throw
                // here.
                Tuple<TypeCapsuleEnum, CategorieFiscaleCapsuleEnum> keyTypeCapsule =
                    new Tuple<TypeCapsuleEnum, CategorieFiscaleCapsuleEnum>(typeCapsule.Value, categorieFiscaleCapsule.Value);

                // TryGetValue avoids a second lookup; on a miss the new account is created and
                // registered before the centilisation is added.
                if (!dicCompteCrdParTypeCapsule.TryGetValue(keyTypeCapsule, out compteCrd))
                {
                    // The account takes its type and category from the key, so every account in
                    // the dictionary matches its key.
                    compteCrd = new CompteCRD { TypeCapsule = typeCapsule.Value, CategorieFiscaleCapsules = categorieFiscaleCapsule.Value};
                    dicCompteCrdParTypeCapsule.Add(keyTypeCapsule, compteCrd);
                }

                // Centilisation lines and the CAPSU balise dictionary are filled by the XML rules
                // with the PROCV DRM type, which also reports centilisation problems.
                DematerialisationXMLRules.AjouterCentilisation(compteCrd, iterationCapsu,
                                                               dicBalisesIterationsCAPSUDemat,
                                                               ParametreDeclarationCst.TypeDRMPortailDemat.PROCV,
                                                               rapportErreur, estControleParametres);
            }
            // Accounts are appended to any already present, not merged with them, and they keep
            // the dictionary's enumeration order.
            mouvementsBalances.CompteCrd.AddRange(dicCompteCrdParTypeCapsule.Values);
        }

        /// <summary>
        /// Traiter les titres mouvements
        /// </summary>
        /// <param name="mouvementsBalances">Mouvement balances</param>
        /// <param name="listeIterationTitreMvt">Liste itération titre</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Controle paramètres</param>
        private static void TraiterTitresMouvements(List<DRMListeTitreIterationTITREMVT> listeIterationTitreMvt,
                                                    MouvementsBalances mouvementsBalances,
                                                    EntrFisc entrFisc,
                                                    RapportErreurDematerialisation rapportErreur,
                                                    bool estControleParametres)
        {
            // The XML rules build the accompanying documents from the titre iterations; they are
            // appended to the existing list.
            mouvementsBalances.DocumentAccompagnement.AddRange(
                DematerialisationXMLRules.AjouterDocumentAccompagnement(
                    listeIterationTitreMvt, entrFisc, rapportErreur, estControleParametres));
        }

        /// <summary>
        /// Traiter les relevés de non apurement
        /// </summary>
        /// <param name="mouvementsBalances">Mouvements balance</param>
        /// <param name="listeIterationNAPUR">Liste itération non apurement</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Controle paramètres</param>
        private static void TraiterReleveNonApurement(List<DRMBalanceIterationNAPUR> listeIterationNAPUR,
                                                      MouvementsBalances mouvementsBalances,
                                                      RapportErreurDematerialisation rapportErreur,
                                                      bool estControleParametres)
        {
            // The non-clearance statements are built the same way and appended; this step adds no
            // business errors to CompleterIteration's result.
            mouvementsBalances.ReleveNonApurement.AddRange(
                DematerialisationXMLRules.AjouterReleverNonApurement(
                    listeIterationNAPUR,
                    rapportErreur,
                    estControleParametres
                    )
                );
        }

        /// <summary>
        /// Ajouter les droits acquittés
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="mouvementsBalances">Mouvements balance</param>
        /// <param name="vinAlc">Vin alcool</param>
        /// <param name="dicBalisesIterations">Dictionnaire d'iterations par balise</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Controle bloquant</param>
        private static void AjouterDroitsAcquittes(
            DRMBalanceIterationBALAN iteration,
            MouvementsBalances mouvementsBalances,
            VinAlc vinAlc,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // The product is found by CIEL label, ignoring case, so "Rouge" and "ROUGE" feed the
            // same acquitted product.
            ProduitDroitsAcquittes produitDroitsAcquittes =
                mouvementsBalances.DroitsAcquittes.FirstOrDefault(
                    x => string.Compare(x.LibellePersonnalise,
                                      iteration.LibelleCIEL,
                                      StringComparison.OrdinalIgnoreCase) == 0);

            // A new product keeps the VinAlc of the iteration that created it; later iterations
            // with the same label but another VinAlc still add to it.
            if (produitDroitsAcquittes == null)
            {
                // BalanceStock starts empty; its entry and exit parts are created only when a
                // movement needs them.
                produitDroitsAcquittes = new ProduitDroitsAcquittes { BalanceStock = new DroitsAcquittes(), VinAlc = vinAlc };
                // The product's INAO code, fiscal label and TAV are set once, from this first
                // iteration.
                InitialiserProduit(iteration, produitDroitsAcquittes, vinAlc, rapportErreur);
                // The product is registered before volumes are applied, so the next iteration with
                // the same label finds it.
                mouvementsBalances.DroitsAcquittes.Add(produitDroitsAcquittes);
            }

            // Each iteration's observations are merged into the product's observations, whatever
            // the line nature.
            produitDroitsAcquittes.Observations =
                DematerialisationRules.CompleterObservations(produitDroitsAcquittes.Observations,
                                                                iteration.Observations);

            // Movement lines are routed by direction; stock lines raise the opening stock. Lines
            // of any other nature only take part in the closing-stock update below.
            if (object.Equals(iteration.NatureLigne,
                              DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                //==== START_CIELVITI_V1.1.2 ====
                if (DematerialisationRules.EstEntree(iteration))
                {
                    // Entries go to Achats or AutresEntrees; the volume goes through
                    // DonnerVolumeEntree with the product's VinAlc.
                    AjouterDroitsAcquittesEntrees(iteration, produitDroitsAcquittes.BalanceStock, vinAlc);
                }
                else
                    //==== END_CIELVITI_V1.1.2 ====
                    if (DematerialisationRules.EstSortie(iteration))
                    {
                        // Exits go to Ventes, AutresSorties or ReplacementSuspension.
                        AjouterDroitsAcquittesSorties(iteration, produitDroitsAcquittes.BalanceStock, vinAlc);
                    }

                // Runs even when the movement is neither an entry nor an exit, so the iteration
                // still reaches the balise dictionary with whatever CodeBalise it holds.
                DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
            }
            else if (object.Equals(iteration.NatureLigne,
                                   DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                // The opening stock accumulates every stock line for the label; two lines of 10
                // and 5 give 15.
                produitDroitsAcquittes.BalanceStock.StockDebutPeriode
                    += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                // The acquitted stock balise tags the stock line for the dictionary checks.
                iteration.CodeBalise = CodeBaliseEnum.CielViti_StockAcquitte;
            }

            // The closing stock is recomputed after every iteration, from its previous value, the
            // iteration and the VinAlc.
            produitDroitsAcquittes.BalanceStock.StockFinPeriode =
                DematerialisationRules.MettreAJourStockFin(
                    iteration, produitDroitsAcquittes.BalanceStock.StockFinPeriode, vinAlc);
        }

        /// <summary>
        /// Ajouter les droits acquittés entrées
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="droitsAcquittes">Droits acquittés</param>
        /// <param name="vinAlc">Vin alcool</param>
        internal static void AjouterDroitsAcquittesEntrees(
            DRMBalanceIterationBALAN iteration,
            DroitsAcquittes droitsAcquittes,
            VinAlc vinAlc
            )
        {
            // The entries part is created on first use, so an acquitted product with no entries
            // keeps it null, and the zero checks treat null as zero.
            if (droitsAcquittes.EntreesPeriode == null)
            {
                droitsAcquittes.EntreesPeriode = new DroitsAcquittesEntrees();
            }

            // This nature code goes to AutresEntrees; every other nature that is not relogement
            // counts as a purchase. Any entry nature without a dedicated rule therefore ends in
            // Achats.
            if (String.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.MvtComptaMatNature.AutreEntreeSansPaiementDroit.GetDataValue(),
                               StringComparison.Ordinal)
                 )
            {
                // The volume goes through DonnerVolumeEntree, so the VinAlc can change what is
                // counted.
                droitsAcquittes.EntreesPeriode.AutresEntrees +=
                    DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsAcquittes.EntreesPeriode.AutresEntreesSpecified = true;
                // The CodeBalise set here is what the dictionary checks and the report later see
                // for this iteration.
                iteration.CodeBalise = CodeBaliseEnum.CielViti_AutresEntreesAquitte;
            }
            else
            {
                // Relogement movements entered as miscellaneous movements get Inconnu and add no
                // volume, so they appear in no acquitted bucket.
                if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
                {
                    // Mantis 8560 - Mouvements liés au relogement à ne pas prendre en compte
                    iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                }
                else
                {
                    // Achats is the catch-all for acquitted entries, and its Specified flag is
                    // raised so the bucket is emitted.
                    droitsAcquittes.EntreesPeriode.Achats +=
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                    droitsAcquittes.EntreesPeriode.AchatsSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.CielViti_Achat;
                }
            }
        }

        /// <summary>
        /// Ajouter les droits acquittés sorties
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="droitsAcquittes">Droits acquittes</param>
        /// <param name="vinAlc">Vin alcool</param>
        internal static void AjouterDroitsAcquittesSorties(
            DRMBalanceIterationBALAN iteration,
            DroitsAcquittes droitsAcquittes,
            VinAlc vinAlc
            )
        {
            // The exits part is created on first use, just like the entries part.
            if (droitsAcquittes.SortiesPeriode == null)
            {
                droitsAcquittes.SortiesPeriode = new DroitsAcquittesSorties();
            }

            // A transfer to acquitted counts as a return to suspension on the acquitted side.
            if (string.Equals(iteration.NatureMvt,
                        ParametreDeclarationCst.MvtComptaMatNature.TransfertAuxAcquitS.GetDataValue(),
                        StringComparison.Ordinal))
            {
                // The exit volume is taken with DonnerVolumeSortie and added to the existing
                // total.
                droitsAcquittes.SortiesPeriode.ReplacementSuspension +=
                    DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                droitsAcquittes.SortiesPeriode.ReplacementSuspensionSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.CielViti_Replacement;
            }
            else
            {
                // The same nature code that marks "other entries" also marks "other exits"; the
                // direction chosen by the caller tells them apart.
                if (String.Equals(
                    iteration.NatureMvt,
                    ParametreDeclarationCst.MvtComptaMatNature.AutreEntreeSansPaiementDroit.GetDataValue(),
                    StringComparison.Ordinal))
                {
                    droitsAcquittes.SortiesPeriode.AutresSorties +=
                        DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    droitsAcquittes.SortiesPeriode.AutresSortiesSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.CielViti_AutresSortiesAcquitte;
                }
                else
                {
                    // Relogement in miscellaneous movements is excluded from exits as well: balise
                    // Inconnu and no volume.
                    if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
                    {
                        // Mantis 8560 - Mouvements liés au relogement à ne pas prendre en compte
                        iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                    }
                    else
                    {
                        // Ventes is the catch-all for acquitted exits without a more specific
                        // rule.
                        droitsAcquittes.SortiesPeriode.Ventes += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                        droitsAcquittes.SortiesPeriode.VentesSpecified = true;
                        iteration.CodeBalise = CodeBaliseEnum.CielViti_Ventes;
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter les droits suspendus
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="dematDouane">Mouvements balances</param>
        /// <param name="vinAlc">Vin alcool</param>
        /// <param name="dicBalisesIterations">Dictionnaire d'iterations par balise</param>
        /// <param name="entrepotFiscal">Entrepot fiscal</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Controle bloquant</param>
        private static void AjouterDroitsSuspendus(DRMBalanceIterationBALAN iteration,
                                                   MouvementsBalances dematDouane,
                                                   VinAlc vinAlc,
                                                   Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
                                                   EntrFisc entrepotFiscal,
                                                   RapportErreurDematerialisation rapportErreur,
                                                   bool estControleParametres)
        {
            // Same label-based lookup as on the acquitted side, but in DroitsSuspendus;
            // dematDouane is the shared MouvementsBalances.
            ProduitDroitsSuspendus produitDroitsSuspendus =
                dematDouane.DroitsSuspendus.FirstOrDefault(
                    x => string.Compare(x.LibellePersonnalise,
                                      iteration.LibelleCIEL,
                                      StringComparison.OrdinalIgnoreCase) == 0);

            // The first iteration for a label sets the product's VinAlc, INAO code, fiscal label
            // and TAV.
            if (produitDroitsSuspendus == null)
            {
                // Later routing reads VinAlc from the product, not from each iteration, so volumes
                // are converted with the creating iteration's VinAlc.
                produitDroitsSuspendus = new ProduitDroitsSuspendus { BalanceStock = new DroitsSuspendus(), VinAlc = vinAlc };
                InitialiserProduit(iteration, produitDroitsSuspendus, vinAlc, rapportErreur);
                dematDouane.DroitsSuspendus.Add(produitDroitsSuspendus);
            }

            // Each iteration's own observations are merged first; the automatic destruction note
            // below is added only when the iteration had none.
            produitDroitsSuspendus.Observations =
                DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations,
                                                             iteration.Observations);

            // (RG740135_007) : Completer observations pour les autres sorties
            if (EstAutreSortie(iteration) && String.IsNullOrEmpty(iteration.Observations) &&
                String.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature.DestructionDeVinSansCirculation.GetDataValue(),
                              StringComparison.Ordinal))
            {
                // The note uses CurrentCulture, so the decimal separator follows the thread
                // culture: a 1.5 exit reads "Destruction VCI (1,5 HL) " under a French culture.
                produitDroitsSuspendus.Observations =
                    DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations,
                                                                 string.Format(CultureInfo.CurrentCulture, "Destruction VCI ({0} HL) ", iteration.VolEffSortie));
            }

            // Movement lines go to the suspended entry or exit routing; stock lines raise the
            // opening stock.
            if (object.Equals(iteration.NatureLigne,
                              DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                // The entry test comes first; an iteration for which both tests are true is
                // handled as an entry.
                if (DematerialisationRules.EstEntree(iteration))
                {
                    AjouterDroitsSuspendusEntrees(iteration, produitDroitsSuspendus);
                }
                else
                    if (DematerialisationRules.EstSortie(iteration))
                    {
                        // Exits need the fiscal warehouse for the rule on how capsules are paid.
                        AjouterDroitsSuspendusSorties(iteration, produitDroitsSuspendus, entrepotFiscal);
                    }

                // Every movement line reaches the balise dictionary, including those whose routing
                // set CodeBalise to Inconnu.
                DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
            }
            else if (object.Equals(iteration.NatureLigne,
                                   DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                // The opening stock goes through DonnerVolumeEntree here, unlike the raw volume
                // used for derived products.
                produitDroitsSuspendus.BalanceStock.StockDebutPeriode
                    += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                iteration.CodeBalise = CodeBaliseEnum.CielViti_StockSuspendu;
            }

            // The closing stock is recomputed from the previous closing value after every
            // iteration that reaches this method.
            produitDroitsSuspendus.BalanceStock.StockFinPeriode =
                DematerialisationRules.MettreAJourStockFin(
                    iteration, produitDroitsSuspendus.BalanceStock.StockFinPeriode, vinAlc);
        }

        /// <summary>
        /// Ajouter les droits suspendus entrées
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="produitDroitsSuspendus">Produit droits suspendus</param>
        internal static void AjouterDroitsSuspendusEntrees(
            DRMBalanceIterationBALAN iteration,
            ProduitDroitsSuspendus produitDroitsSuspendus)
        {
            // The entries part is created on first use; the sub-parts (temporary, internal,
            // replacements) are created only in their own branches.
            if (produitDroitsSuspendus.BalanceStock.EntreesPeriode == null)
            {
                produitDroitsSuspendus.BalanceStock.EntreesPeriode =
                    new DroitsSuspendusEntrees();
            }

            // The branches are tested in order and the first match wins. For example
            // RevendicationAdg and FabricationAvecProductionAlcool are in the produced-volume
            // list, so they never reach the later branches.
            if (EstEntreeVolumeProduit(iteration))
            {
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.VolumeProduit +=
                    DematerialisationRules.DonnerVolumeEntree(iteration,
                                                              produitDroitsSuspendus.
                                                                  VinAlc);
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                    VolumeProduitSpecified = true;
                // The balise comes from a helper, so the same value can be used for matching in
                // ControlerDictionnaireBalisesIterations.
                iteration.CodeBalise = DonnerVolumeProduitDroitsSuspendus();
            }
            else if (EstRachatReintegrations(iteration))
            {
                // Purchases and reintegrations include compensated-free transfers, inventory
                // findings and owner-container shipments that are not relogement returns.
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.AchatsReintegrations +=
                    DematerialisationRules.DonnerVolumeEntree(iteration,
                                                              produitDroitsSuspendus.
                                                                  VinAlc);
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                    AchatsReintegrationsSpecified = true;
                iteration.CodeBalise = DonnerAchatsReintegrationDroitsSuspendus();
            }
            else if (EstRetourEmbouteillage(iteration) ||
                     EstRetourElaborationOuAutreTravailAFacon(iteration) ||
                     EstRetourDistillation(iteration) || EstRetourDAARelogement(iteration))
            {
                // The temporary-movements part must exist before
                // AjouterDroitsSuspendusEntreesTemporaires, which reads it without a null check.
                if (produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        MouvementsTemporaires == null)
                {
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        MouvementsTemporaires = new MouvementsTemporaires();
                }
                // The whole product is passed so that relogement returns can also update its
                // observations.
                AjouterDroitsSuspendusEntreesTemporaires(
                    iteration,
                    produitDroitsSuspendus,
                    produitDroitsSuspendus.VinAlc);
            }
            else if (EstRepliOuDeclassement(iteration) || EstChangementDeCompte(iteration) ||
                     EstMutageOuReductionOuTirageOuManipulation(iteration.NatureMvt) ||
                     EstEntreeIntegrationVCI(iteration))
            {
                // The internal-movements part is created before the helper, which writes into it
                // directly.
                if (produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        MouvementsInternes == null)
                {
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        MouvementsInternes =
                        new DroitsSuspendusEntreesMouvementsInternes();
                }
                // The helper repeats the same tests in its own order, so an iteration matching
                // several of them goes to the first one there.
                AjouterDroitsSuspendusEntreesInternes(
                    iteration,
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.MouvementsInternes,
                    produitDroitsSuspendus.VinAlc);
            }
            else if (EstAutreEntree(iteration))
            {
                // AutresEntrees needs the nature code and an entry direction; the same nature in
                // the exit direction is handled by the exit routing.
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees +=
                    DematerialisationRules.DonnerVolumeEntree(iteration,
                                                              produitDroitsSuspendus.
                                                                  VinAlc);
                produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                    AutresEntreesSpecified = true;
                iteration.CodeBalise = DonnerAutresEntreesDroitsSuspendus();
            }
            else if (EstReplacementSuspension(iteration))
            {
                // Replacements need AvecCompensation, while the same natures without compensation
                // were already taken as purchases above.
                if (produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        Replacements == null)
                {
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        Replacements = new DroitsSuspendusEntreesReplacements();
                }

                // Replacement lines are grouped by the year and month of DateAcquittement, stored
                // as invariant strings without padding (month 3 is "3"). DateAcquittement.Value
                // requires that every compensated replacement has a date.
                Replacement replacement = produitDroitsSuspendus.BalanceStock.EntreesPeriode
                                                                .Replacements.Replacements.FirstOrDefault(
                                                                    x => String.Equals(x.Annee,
                                                                                        iteration.DateAcquittement.
                                                                                            Value.Year.
                                                                                            ToString(
                                                                                                CultureInfo.
                                                                                                    InvariantCulture)
                                                                                     ) &&
                                                                          String.Equals(x.Mois, iteration.DateAcquittement.
                                                                                                            Value.Month.ToString(
                                                                                                                CultureInfo.InvariantCulture)));
                // An existing line for the same month and year accumulates: two replacements of 4
                // and 6 in one month give one line of 10.
                if (replacement != null)
                {
                    // The volume is converted with the product's VinAlc, like every other
                    // suspended entry.
                    replacement.Volume +=
                        DematerialisationRules.DonnerVolumeEntree(iteration,
                                                                    produitDroitsSuspendus.VinAlc);
                }
                else
                {
                    // A new line is created for a month and year not seen yet for this product.
                    Replacement repla = new Replacement
                    {
                        Annee =
                            iteration.DateAcquittement.Value.Year.ToString(
                                CultureInfo.InvariantCulture),
                        Mois =
                            iteration.DateAcquittement.Value.Month.
                                ToString(CultureInfo.InvariantCulture),
                        Volume = DematerialisationRules.DonnerVolumeEntree(iteration,
                                                                           produitDroitsSuspendus.VinAlc)
                    };
                    // The new line is added to the replacement list of this product only.
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.
                        Replacements.Replacements.Add(repla);
                }
                // The balise is set whether the line was created or reused.
                iteration.CodeBalise = DonnerReplacementDroitsSuspendus();
            }
            else
            {
                // Ne doit pas avoir de code balise, considéré comme commentaire
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        /// <summary>
        /// Ajouter les droits suspendus entrées internes
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="mouvementsInternes">Mouvements internes</param>
        /// <param name="vinAlc">Vin alcool</param>
        private static void AjouterDroitsSuspendusEntreesInternes(
            DRMBalanceIterationBALAN iteration,
            DroitsSuspendusEntreesMouvementsInternes mouvementsInternes,
            VinAlc vinAlc)
        {
            // Repli and déclassement add to the total and to a detail line. The detail type
            // depends on whether the classification change came with payment (ChAfPro) or not
            // (ChAfSp).
            if (EstRepliOuDeclassement(iteration))
            {
                mouvementsInternes.RepliDeclassementTransfertChangementAppellation +=
                    DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                mouvementsInternes.RepliDeclassementTransfertChangementAppellationSpecified
                    = true;

                // Ordinal comparison; any repli that is not the paid variant is recorded as
                // ChAfSp.
                if (String.Equals(iteration.NatureMvt,
                             ParametreDeclarationCst.MvtComptaMatNature.
                                 TransfertChangementClassificationPaiementProduit.GetDataValue(),
                             StringComparison.Ordinal))
                {
                    // Each detail volume equals the amount added to the total, so the detail lines
                    // add up to the total for these entries.
                    AjouterReplisDeclassementTransfertChangementAppellationDetail(
                        mouvementsInternes,
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc),
                        TypeMvtRepDecTraType.ChAfPro);
                }
                else
                {
                    // Repli without payment gets the ChAfSp detail type.
                    AjouterReplisDeclassementTransfertChangementAppellationDetail(
                        mouvementsInternes,
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc),
                        TypeMvtRepDecTraType.ChAfSp);
                }

                // This sets the flag set a few lines above again, with no further effect.
                mouvementsInternes.RepliDeclassementTransfertChangementAppellationSpecified
                    = true;
                iteration.CodeBalise = DonnerRepliDeclassementDroitsSuspendus();
            }
            else
            {
                // An account change goes into the same total and balise as a repli, with a
                // ChCompte detail line. That balise is the one whose entry and exit totals
                // ControlerDictionnaireBalisesIterations compares.
                if (EstChangementDeCompte(iteration))
                {
                    mouvementsInternes.RepliDeclassementTransfertChangementAppellation +=
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                    mouvementsInternes.RepliDeclassementTransfertChangementAppellationSpecified
                        = true;

                    // The detail for an account change is kept apart from the repli details
                    // through its TypeMvt.
                    AjouterReplisDeclassementTransfertChangementAppellationDetail(
                        mouvementsInternes,
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc),
                        TypeMvtRepDecTraType.ChCompte);
                    mouvementsInternes.RepliDeclassementTransfertChangementAppellationSpecified
                        = true;

                    iteration.CodeBalise = DonnerRepliDeclassementDroitsSuspendus();
                }
                else
                {
                    // Mutage, reduction, tirage and manipulation natures all go to Manipulations.
                    if (EstMutageOuReductionOuTirageOuManipulation(iteration.NatureMvt))
                    {
                        mouvementsInternes.Manipulations +=
                            DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                        mouvementsInternes.ManipulationsSpecified = true;
                        iteration.CodeBalise = DonnerManipulationsDroitsSuspendus();
                    }
                    else
                    {
                        // When none of the four tests match, nothing is written and CodeBalise
                        // keeps its previous value; the caller only calls this method after one of
                        // them has matched.
                        if (EstEntreeIntegrationVCI(iteration))
                        {
                            mouvementsInternes.IntegrationVCIAgree +=
                                DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                            mouvementsInternes.IntegrationVCIAgreeSpecified = true;
                            iteration.CodeBalise = DonnerIntegrationVCIDroitsSuspendus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter les droits suspendus entrées temporaires
        /// </summary>
        /// <param name="iteration">Itération Balan</param>
        /// <param name="produitDroitsSuspendus">Produit droits suspendus</param>
        /// <param name="vinAlc">VinAlc</param>
        private static void AjouterDroitsSuspendusEntreesTemporaires(
            DRMBalanceIterationBALAN iteration,
            ProduitDroitsSuspendus produitDroitsSuspendus,
            VinAlc vinAlc
            )
        {
            // The caller has already created this part, so it is not null here.
            MouvementsTemporaires mouvementsTemporaires
                = produitDroitsSuspendus.BalanceStock.EntreesPeriode.MouvementsTemporaires;

            // Four mutually exclusive nature tests, each with its own bucket and balise.
            if (EstRetourEmbouteillage(iteration))
            {
                mouvementsTemporaires.Embouteillage +=
                    DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                mouvementsTemporaires.EmbouteillageSpecified = true;
                iteration.CodeBalise = DonnerEmbouteillageEntreesDroitsSuspendus();
            }
            else if (EstRetourElaborationOuAutreTravailAFacon(iteration))
                {
                    mouvementsTemporaires.TravailAFacon +=
                        DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                    mouvementsTemporaires.TravailAFaconSpecified = true;
                    iteration.CodeBalise = DonnerTravailAFaconDroitsSuspendus();
                }
                else if (EstRetourDistillation(iteration))
                    {
                        mouvementsTemporaires.DistillationAFacon +=
                            DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                        mouvementsTemporaires.DistillationAFaconSpecified = true;
                        iteration.CodeBalise = DonnerDistillationAFaconDroitsSuspendus();
                    }
                    else if (EstRetourDAARelogement(iteration))
                        {
                            mouvementsTemporaires.Relogement +=
                                DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                            mouvementsTemporaires.RelogementSpecified = true;
                            iteration.CodeBalise = DonnerRelogementEntreesDroitsSuspendus();
                            // Relogement returns also pass the iteration's observations into the
                            // product's observations, in addition to the merge done in
                            // AjouterDroitsSuspendus.
                            produitDroitsSuspendus.Observations = DematerialisationRules
                                .CompleterObservations(produitDroitsSuspendus.Observations,
                                                       iteration.Observations);
                        }
        }

        /// <summary>
        /// Ajouter les droits suspendus sorties
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="produitDroitsSuspendus">Produit droits suspendus</param>
        /// <param name="entrepotFiscal">Entrepôt fiscal</param>
        internal static void AjouterDroitsSuspendusSorties(
            DRMBalanceIterationBALAN iteration,
            ProduitDroitsSuspendus produitDroitsSuspendus,
            EntrFisc entrepotFiscal)
        {
            // The exits part is created on first use; the branches below are tested in order and
            // the first match wins.
            if (produitDroitsSuspendus.BalanceStock.SortiesPeriode == null)
            {
                produitDroitsSuspendus.BalanceStock.SortiesPeriode =
                    new DroitsSuspendusSorties();
            }

            // Duty-free exits (tasting, temporary, internal, other and definitive exits) are
            // checked before the taxable CRD cases.
            if (EstSortieSansPaiementDeDroits(iteration))
            {
                if (produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                        SortiesSansPaiementDroits == null)
                {
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                        SortiesSansPaiementDroits =
                        new DroitsSuspendusSortiesSansPaiementDroits();
                }
                // The product's VinAlc is passed, so every exit volume of the product is converted
                // the same way.
                AjouterDroitsSuspendusSortiesSansPaiementDeDroits(
                    iteration,
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                        SortiesSansPaiementDroits,
                    produitDroitsSuspendus.VinAlc);
            }
            // RG_172112_008 1ere possibilité
            else if (string.Compare(iteration.SortieTaxable, CommonCst.CODE_OUI,
                                    StringComparison.OrdinalIgnoreCase) == 0
                     && ((string.Compare(iteration.EtatFiscal,
                                         ParametreCst.EtatFiscalLogeCode
                                                     .SousCRD,
                                         StringComparison.OrdinalIgnoreCase) == 0
                          && object.Equals(iteration.ModeCircu,
                                           ParametreDeclarationCst.ModeCirculation
                                                                  .MiseAConsommationEnFR))
                         || object.Equals(iteration.ModeCircu,
                                          ParametreDeclarationCst.ModeCirculation
                                                                 .CommercialisationRistourneFR)
                         || object.Equals(iteration.ModeCircu,
                                          ParametreDeclarationCst.ModeCirculation
                                                                 .CommercialisationRemunerationFR)))
            {
                // This branch needs SortieTaxable = OUI, plus either an SousCRD put on the French
                // market, or one of the two French commercialisation modes with rebate or payment.
                if (produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                        VentesFranceCRDSuspendus == null)
                {
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                        VentesFranceCRDSuspendus = new SortiesAnnualisees();
                }

                // Only AnneeCourante is incremented; this method never touches AnneePrecedente and
                // sets no Specified flag for the bucket.
                produitDroitsSuspendus.BalanceStock.SortiesPeriode.
                    VentesFranceCRDSuspendus.AnneeCourante +=
                    DonnerVolumeSortie(iteration, produitDroitsSuspendus.VinAlc);
                // Tagged as a suspended CRD sale for the dictionary checks.
                iteration.CodeBalise = DonnerVenteFranceCRDDroitsSuspendus();
            }
            // RG_172112_008 autres cas
            else if (((string.Equals(iteration.EtatFiscal,
                                     ParametreCst.EtatFiscalLogeCode.SousCRD,
                                     StringComparison.OrdinalIgnoreCase)
                       && object.Equals(iteration.ModeCircu,
                                        ParametreDeclarationCst.ModeCirculation
                                                               .MiseAConsommationEnFR)
                       && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON,
                                        StringComparison.OrdinalIgnoreCase)
                       && iteration.TypeCapsule.HasValue
                       && EntrFiscRules.PaiementCapsule(iteration.TypeCapsule.Value, entrepotFiscal) ==
                       ParametreCst.ModePaieCapsEnum.Commercialisation)
                      || DematerialisationRules.EstDSAAvecCRDAcquittes(iteration))
                     && MvtComptaMatRules.EstDocSortie(iteration.NatureMvt, iteration.Sens))
            {
                // Reached when the exit is a document exit and either an SousCRD non-taxable
                // French release has capsules paid at commercialisation for this warehouse, or
                // EstDSAAvecCRDAcquittes holds.
                produitDroitsSuspendus.BalanceStock.SortiesPeriode.VentesFranceCRDAcquittes +=
                    DonnerVolumeSortie(iteration, produitDroitsSuspendus.VinAlc);
                produitDroitsSuspendus.BalanceStock.SortiesPeriode.VentesFranceCRDAcquittesSpecified = true;
                // Exits matching none of the branches are tagged Inconnu below and add no volume.
                iteration.CodeBalise = DonnerVentesFranceCRDDroitsAcquittes();
            }
            else
            {
                // Ne doit pas avoir de code balise, considéré comme commentaire
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        /// <summary>
        /// Ajouter les droits suspendus sorties sans palement
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="droitsSuspendusSortiesSansPaiementDroits">Droits suspendus sorties</param>
        /// <param name="vinAlc">Vin alcool</param>
        private static void AjouterDroitsSuspendusSortiesSansPaiementDeDroits(
            DRMBalanceIterationBALAN iteration,
            DroitsSuspendusSortiesSansPaiementDroits droitsSuspendusSortiesSansPaiementDroits,
            VinAlc vinAlc)
        {
            // The tests follow the same set as EstSortieSansPaiementDeDroits, so every iteration
            // accepted there lands in one of these buckets; the first match wins.
            if (EstDegustationConsomationFamiliale(iteration))
            {
                droitsSuspendusSortiesSansPaiementDroits.ConsommationFamilialeDegustation +=
                    DonnerVolumeSortie(iteration, vinAlc);
                droitsSuspendusSortiesSansPaiementDroits
                    .ConsommationFamilialeDegustationSpecified = true;
                iteration.CodeBalise = DonnerConsoFamilialeDegustationDroitsSuspendus();
            }
            else if (EstEnvoiEmbouteillage(iteration) || EstEnvoiTravailAFacon(iteration) ||
                     EstEnvoiDistillation(iteration) || EstEnvoiRelogement(iteration))
            {
                // The temporary part is created before its helper, which does not check for null.
                if (droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires == null)
                {
                    droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires =
                        new MouvementsTemporaires();
                }
                AjouterDroitsSuspendusSansPaiementDroitsSortiesTemporaires(
                    iteration,
                    droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires,
                    vinAlc);
            }
            else if (EstRepliOuDeclassement(iteration) ||
                     EstChangementDeCompteOuRevendication(iteration) ||
                     EstMutageOuFabrication(iteration) || EstSortieRevendicationVCI(iteration) ||
                     EstAutresMouvementsInternes(iteration.NatureMvt))
            {
                // The internal part is created before AjouterDroitsSuspendusSortiesInternes; that
                // public method ignores a null part.
                if (droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes == null)
                {
                    droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes
                        = new DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes();
                }
                AjouterDroitsSuspendusSortiesInternes(
                    iteration,
                    droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes,
                    vinAlc);
            }
            else if (EstAutreSortie(iteration))
            {
                // AutresSorties also takes the "other entry" nature when the movement is an exit,
                // along with missing volumes and destruction without circulation.
                droitsSuspendusSortiesSansPaiementDroits.AutresSorties +=
                    DonnerVolumeSortie(iteration, vinAlc);
                droitsSuspendusSortiesSansPaiementDroits.AutresSortiesSpecified = true;
                iteration.CodeBalise = DonnerAutresSortiesDroitsSuspendus();
            }
            else if (EstDroitsSuspendusSortieDefinitive(iteration))
            {
                // Definitive exits are tested last: French or non-French commercialisation with
                // relogement empty or NON.
                droitsSuspendusSortiesSansPaiementDroits.SortiesDefinitives +=
                    DonnerVolumeSortie(iteration, vinAlc);
                droitsSuspendusSortiesSansPaiementDroits.SortiesDefinitivesSpecified = true;
                iteration.CodeBalise = DonnerSortiesDefinitiveDroitsSuspendus();
            }
        }
        /// <summary>
        /// Ajouter les droits suspendus sorties temporaires
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="mouvementsTemporaires">Mouvements temporaires</param>
        /// <param name="vinAlc">Vin alcool</param>
        private static void AjouterDroitsSuspendusSansPaiementDroitsSortiesTemporaires(
            DRMBalanceIterationBALAN iteration,
            MouvementsTemporaires mouvementsTemporaires,
            VinAlc vinAlc)
        {
            // Four mutually exclusive nature tests that mirror the temporary returns on the entry
            // side.
            if (EstEnvoiEmbouteillage(iteration))
            {
                mouvementsTemporaires.Embouteillage +=
                    DonnerVolumeSortie(iteration, vinAlc);
                mouvementsTemporaires.EmbouteillageSpecified = true;
                iteration.CodeBalise = DonnerEmbouteillageSortiesDroitsSuspendus();
            }
            else if (EstEnvoiTravailAFacon(iteration))
            {
                mouvementsTemporaires.TravailAFacon +=
                    DonnerVolumeSortie(iteration, vinAlc);
                mouvementsTemporaires.TravailAFaconSpecified = true;
                iteration.CodeBalise = DonnerTravailAFaconSortiesDroitsSuspendus();
            }
            else if (EstEnvoiDistillation(iteration))
            {
                mouvementsTemporaires.DistillationAFacon +=
                    DonnerVolumeSortie(iteration, vinAlc);
                mouvementsTemporaires.DistillationAFaconSpecified = true;
                iteration.CodeBalise = DonnerDistillationAFaconSortiesDroitsSuspendus();
            }
            else if (EstEnvoiRelogement(iteration))
            {
                mouvementsTemporaires.Relogement +=
                    DonnerVolumeSortie(iteration, vinAlc);
                mouvementsTemporaires.RelogementSpecified = true;

                iteration.CodeBalise = DonnerRelogementSortiesDroitsSuspendus();
            }
        }
        /// <summary>
        /// Ajouter les droits suspendus sorties internes
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="mouvementsInternes">Mouvements internes</param>
        /// <param name="vinAlc">Vin alcool</param>
        public static void AjouterDroitsSuspendusSortiesInternes(
            DRMBalanceIterationBALAN iteration,
            DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes mouvementsInternes,
            VinAlc vinAlc)
        {
            // Being public, the method guards both arguments: when either is null, nothing is
            // recorded and CodeBalise is left unchanged.
            if ((mouvementsInternes != null) && (iteration != null))
            {
                // RG_177991_007 (CR 04/10/2012)
                if (EstRepliOuDeclassement(iteration) || EstChangementDeCompteOuRevendication(iteration))
                {
                    // Repli, account change and claim exits share one total and the exit repli
                    // balise, whose total ControlerDictionnaireBalisesIterations compares with the
                    // entry side.
                    mouvementsInternes.ReplisDeclassementTransfertChangementAppellation +=
                        DonnerVolumeSortie(iteration, vinAlc);

                    mouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified =
                        true;
                    iteration.CodeBalise = DonnerReplisDeclassementSortiesDroitsSuspendus();
                }
                else
                {
                    // Mutage of sweet wines and both kinds of fabrication go to
                    // FabricationAutreProduit.
                    if (EstMutageOuFabrication(iteration))
                    {
                        mouvementsInternes.FabricationAutreProduit +=
                            DonnerVolumeSortie(iteration, vinAlc);
                        mouvementsInternes.FabricationAutreProduitSpecified =
                            true;
                        iteration.CodeBalise =
                            DonnerFabricationAutresProduitsDroitsSuspendus();
                    }
                    else
                    {
                        // VCI claims tested here are the exit side; the same nature is an entry in
                        // EstEntreeIntegrationVCI.
                        if (EstSortieRevendicationVCI(iteration))
                        {
                            mouvementsInternes.RevendicationVCI +=
                                DonnerVolumeSortie(iteration, vinAlc);
                            mouvementsInternes.RevendicationVCISpecified = true;
                            iteration.CodeBalise =
                                DonnerRevendicationVCIDroitsSuspendus();
                        }
                        else
                        {
                            // The remaining internal natures, including miscellaneous
                            // manipulations, go to AutresMouvementsInternes. An iteration matching
                            // none of the tests keeps its balise.
                            if (EstAutresMouvementsInternes(iteration.NatureMvt))
                            {
                                mouvementsInternes.AutresMouvementsInternes +=
                                    DonnerVolumeSortie(iteration, vinAlc);
                                mouvementsInternes.AutresMouvementsInternesSpecified
                                    = true;
                                iteration.CodeBalise =
                                    DonnerAutresMouvementsInternesDroitsSuspendus();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter les produits dérivés droits suspendus entrées
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="droitsSuspendus">Droits suspendus</param>
        private static void AjouterProduitsDerivesDroitsDroitsSuspendusEntrees(
            DRMBalanceIterationBALAN iteration, DroitsSuspendus droitsSuspendus)
        {
            // Derived products use the raw VolEffEntree, with no VinAlc conversion, because they
            // have no VinAlc.
            if (droitsSuspendus.EntreesPeriode == null)
            {
                droitsSuspendus.EntreesPeriode = new DroitsSuspendusEntrees();
            }

            // RG_177991_012
            droitsSuspendus.EntreesPeriode.VolumeProduit += iteration.VolEffEntree;
            // The flag makes sure the bucket is emitted even when the added volume is zero.
            droitsSuspendus.EntreesPeriode.VolumeProduitSpecified = true;
            // Derived entries share the produced-volume balise with wine production entries.
            iteration.CodeBalise = CodeBaliseEnum.CielViti_VolumeProduit;
        }

        /// <summary>
        /// Ajouter les produits dérivés droits suspendus sorties
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="droitsSuspendus">Droits suspendus</param>
        private static void AjouterProduitsDerivesDroitsDroitsSuspendusSorties(
            DRMBalanceIterationBALAN iteration, DroitsSuspendus droitsSuspendus)
        {
            // The exit part and its duty-free part are both created on demand, because derived
            // exits always go to definitive exits.
            if (droitsSuspendus.SortiesPeriode == null)
            {
                droitsSuspendus.SortiesPeriode = new DroitsSuspendusSorties();
            }

            // The duty-free part is created separately because the exit part may already exist
            // without it.
            if (droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits == null)
            {
                droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits =
                    new DroitsSuspendusSortiesSansPaiementDroits();
            }

            // RG_177991_008
            droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives
                += iteration.VolEffSortie;
            droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits
                                            .SortiesDefinitivesSpecified = true;
            // Derived exits are tagged as definitive exits for the dictionary checks.
            iteration.CodeBalise = CodeBaliseEnum.CielViti_SortieDefinitive;
        }

        /// <summary>
        /// The union of every test in AjouterDroitsSuspendusSortiesSansPaiementDeDroits. If a test
        /// is added to one list and not the other, iterations can pass here and get no bucket, or
        /// miss this branch.
        /// </summary>
        private static bool EstSortieSansPaiementDeDroits(DRMBalanceIterationBALAN iteration)
        {
            return EstDegustationConsomationFamiliale(iteration) || EstAutreSortie(iteration) ||
                   EstDroitsSuspendusSortieDefinitive(iteration) ||
                   EstEnvoiEmbouteillage(iteration) || EstEnvoiTravailAFacon(iteration) ||
                   EstEnvoiDistillation(iteration) || EstEnvoiRelogement(iteration) ||
                   EstRepliOuDeclassement(iteration) ||
                   EstChangementDeCompteOuRevendication(iteration) ||
                   EstMutageOuFabrication(iteration) || EstSortieRevendicationVCI(iteration) ||
                   EstAutresMouvementsInternes(iteration.NatureMvt);
        }

        /// <summary>
        /// Est degustation ou consommation familiale
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstDegustationConsomationFamiliale(
            DRMBalanceIterationBALAN iteration)
        {
            // The nature must be on-site tasting or family consumption (ordinal) and SortieTaxable
            // must be NON (ignoring case); a taxable tasting fails this test.
            return (string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .DegustationSurPlace.GetDataValue(),
                                  StringComparison.Ordinal) ||
                    string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .ConsommationFamiliale.GetDataValue(),
                                  StringComparison.Ordinal)) &&
                   string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON,
                                 StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Est envoi embouteillage
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEnvoiEmbouteillage(DRMBalanceIterationBALAN iteration)
        {
            // Only the waiting-for-bottling nature counts as sending out for bottling.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .AttenteMiseEnBouteille.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est droits suspendus sortie
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstDroitsSuspendusSortieDefinitive(
            DRMBalanceIterationBALAN iteration)
        {
            // Based on ModeCircu rather than nature: French or non-French commercialisation, with
            // no relogement (Relogement empty, whitespace or NON).
            return (iteration.ModeCircu ==
                    ParametreDeclarationCst.
                        ModeCirculation.
                        CommercialisationFR
                    ||
                    iteration.ModeCircu ==
                    ParametreDeclarationCst.ModeCirculation
                                           .CommercialisationHorsFR
                   )
                   &&
                   (string.IsNullOrWhiteSpace(iteration.Relogement) ||
                    string.Equals(iteration.Relogement, CommonCst.CODE_NON,
                                  StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Est envoi travail à façon
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEnvoiTravailAFacon(DRMBalanceIterationBALAN iteration)
        {
            // Both processing-transfer and shipper-transfer shipments count as contract-work
            // exits.
            return
                (string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.MvtComptaMatNature
                                                      .ExpeditionTransfertTransfo.GetDataValue(),
                               StringComparison.Ordinal)
                 ||
                 string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.MvtComptaMatNature
                                                      .ExpeditionTransfertExpediteur.GetDataValue(),
                               StringComparison.Ordinal));
        }

        /// <summary>
        /// Est envoi distillation
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEnvoiDistillation(DRMBalanceIterationBALAN iteration)
        {
            // Only still shipments count as distillation exits.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .ExpeditionAlambic.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est envoi relogement
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrai</returns>
        private static bool EstEnvoiRelogement(DRMBalanceIterationBALAN iteration)
        {
            // Owner-container shipments count only on the French commercialisation mode with
            // Relogement = OUI; that nature comparison ignores case, the others are ordinal.
            // Conditioning in another presentation always counts.
            return
                (string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.MvtComptaMatNature
                                                      .ExpeditionLogementOuContenantProprietaireSans
                                                      .GetDataValue(), StringComparison.OrdinalIgnoreCase) &&
                 object.Equals(iteration.ModeCircu,
                               ParametreDeclarationCst.ModeCirculation.CommercialisationFR) &&
                 string.Equals(iteration.Relogement, CommonCst.CODE_OUI,
                               StringComparison.OrdinalIgnoreCase))
                ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .ConditionnementPresentationDifferente.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est mutage ou fabrication
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstMutageOuFabrication(DRMBalanceIterationBALAN iteration)
        {
            // MutageVinsDoux also appears in the entry-side manipulation test; the direction of
            // the routing decides which bucket it reaches.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .MutageVinsDoux.GetDataValue(),
                              StringComparison.Ordinal)
                ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .FabricationAvecProductionAlcool.GetDataValue(),
                              StringComparison.Ordinal)
                ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .FabricationSansProductionAlcool.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est changement de compte
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstChangementDeCompteOuRevendication(
            DRMBalanceIterationBALAN iteration)
        {
            // Used on the exit side and in the dictionary check, where entries and exits of these
            // kinds are compared by volume.
            return EstChangementDeCompte(iteration) || EstRevendication(iteration);
        }

        /// <summary>
        /// Est revendication
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRevendication(DRMBalanceIterationBALAN iteration)
        {
            // Only the RevendicationAdg nature counts; on the entry side this nature is taken
            // earlier as produced volume.
            return string.Equals(iteration.NatureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .RevendicationAdg.GetDataValue(),
                                 StringComparison.Ordinal);
        }

        /// <summary>
        /// Est autres mouvements internes
        /// </summary>
        /// <param name="natureMvt">Nature du mouvement</param>
        /// <returns>Faux vrais</returns>
        private static bool EstAutresMouvementsInternes(string natureMvt)
        {
            // A fixed list of nature codes compared ordinally, plus whatever
            // MvtComptaMatNatureRules classes as a miscellaneous manipulation.
            return string.Equals(natureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .PrestationDeServices.GetDataValue(),
                                 StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .CoupageOuvrageDestructionDVC.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature.
                                                           DetruitE.GetDataValue(), StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .CreationCheptel.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RegularisationCheptel.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .ElevageTaxeSurAlcool.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature.
                                                           ManqueALiberer.GetDataValue(), StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature.MouvementsDivers.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .MouvementsDiversAcquittes.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .MouvementsDiversSuspendus.GetDataValue(),
                                    StringComparison.Ordinal)
                   || MvtComptaMatNatureRules.EstMouvementDiversManipulation(natureMvt);
        }

        /// <summary>
        /// Est sortie revandicationVCI
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstSortieRevendicationVCI(DRMBalanceIterationBALAN iteration)
        {
            // The same nature as EstEntreeIntegrationVCI; only the entry or exit routing tells
            // them apart.
            return string.Equals(iteration.NatureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .RevendicationVCI.GetDataValue(),
                                 StringComparison.Ordinal);
        }

        /// <summary>
        /// Est autres entrées
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstAutreEntree(DRMBalanceIterationBALAN iteration)
        {
            // Needs both the nature and an entry direction; EstAutreSortie uses the same nature
            // with an exit direction.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .AutreEntreeSansPaiementDroit.GetDataValue(),
                              StringComparison.Ordinal)
                &&
                DematerialisationRules.EstEntree(iteration);
        }

        /// <summary>
        /// Est remplacement de suspension
        /// </summary>
        /// <param name="iteration">Iteration Balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstReplacementSuspension(DRMBalanceIterationBALAN iteration)
        {
            // Three natures count as replacements only with AvecCompensation; without it,
            // EstRachatReintegrations takes them.
            return (string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .TransfertAuxAcquitS.GetDataValue(),
                                  StringComparison.Ordinal) ||

             string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .ConstatInventaireStockPhysique.GetDataValue(),
                                  StringComparison.Ordinal) ||
                                  string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .ExpeditionLogementOuContenantProprietaireSans.GetDataValue(),
                                  StringComparison.Ordinal))
                   && iteration.AvecCompensation;
        }

        /// <summary>
        /// Est entrée integrationVCI
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEntreeIntegrationVCI(DRMBalanceIterationBALAN iteration)
        {
            // The same test as EstSortieRevendicationVCI; kept separate so each routing reads with
            // its own name.
            return string.Equals(iteration.NatureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .RevendicationVCI.GetDataValue(),
                                 StringComparison.Ordinal);
        }
        
        /// <summary>
        /// Est mutage ou réduction ou tirage ou manipulation
        /// </summary>
        /// <param name="natureMvt">Nature mouvement</param>
        /// <returns>Faux vrais</returns>
        private static bool EstMutageOuReductionOuTirageOuManipulation(string natureMvt)
        {
            // Also includes the miscellaneous-manipulation rule, as EstAutresMouvementsInternes
            // does on the exit side.
            return string.Equals(natureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature.MutageVinsDoux.GetDataValue(),
                                 StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .ReductionTirageTransformation.GetDataValue(),
                                    StringComparison.Ordinal)

                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .GestionManipulationsCommercialisation.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(natureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .GestionManipulationsProgresVins.GetDataValue(),
                                    StringComparison.Ordinal)
                   || MvtComptaMatNatureRules.EstMouvementDiversManipulation(natureMvt);
        }

        /// <summary>
        /// Est changement de compte
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstChangementDeCompte(DRMBalanceIterationBALAN iteration)
        {
            // Only the account-attribution transfer nature counts, compared ordinally.
            return string.Equals(iteration.NatureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .TransfertChangementAttributionCompte.
                                                        GetDataValue(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Est repli ou déclassement
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRepliOuDeclassement(DRMBalanceIterationBALAN iteration)
        {
            // Classification changes with and without payment both count;
            // AjouterDroitsSuspendusEntreesInternes uses the paid variant to choose the detail
            // type.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .TransfertChangementClassificationPaiementProduit
                                                     .GetDataValue(), StringComparison.Ordinal)
                ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .TransfertChangementClassificationPasDePaiement
                                                     .GetDataValue(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Est retour distillation
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRetourDistillation(DRMBalanceIterationBALAN iteration)
        {
            // Returns from the still count as distillation entries.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.
                                  MvtComptaMatNature.RetourAlambic.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est retour élaboration ou autre travail à façon
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRetourElaborationOuAutreTravailAFacon(
            DRMBalanceIterationBALAN iteration)
        {
            // Returns from processing transfer and from the elaborator both count as contract-work
            // entries.
            return
                (string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.
                                   MvtComptaMatNature.RetourTransfertTransfo
                                                     .GetDataValue(), StringComparison.Ordinal) ||
                 string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.
                                   MvtComptaMatNature.RetourTransfertElaborateur
                                                     .GetDataValue(), StringComparison.Ordinal));
        }

        /// <summary>
        /// Est retour embouteillage
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRetourEmbouteillage(DRMBalanceIterationBALAN iteration)
        {
            // Returns from bottling count as bottling entries.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.
                                  MvtComptaMatNature.RetourMiseEnBouteille.GetDataValue(),
                              StringComparison.Ordinal);
        }

        /// <summary>
        /// Est achat ou réintégration
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRachatReintegrations(DRMBalanceIterationBALAN iteration)
        {
            // Vinangue receptions and purchase receptions always count. The three natures shared
            // with EstReplacementSuspension count only without compensation and when they are not
            // relogement returns.
            return
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature.ReceptionVinangue.
                                                     GetDataValue(), StringComparison.Ordinal) ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature.ReceptionAchat.
                                                     GetDataValue(), StringComparison.Ordinal) ||

                ((string.Equals(iteration.NatureMvt,
                                ParametreDeclarationCst.MvtComptaMatNature.
                                                        TransfertAuxAcquitS.GetDataValue(),
                                StringComparison.Ordinal)
                  ||
                  string.Equals(iteration.NatureMvt,
                                ParametreDeclarationCst.MvtComptaMatNature
                                                       .ConstatInventaireStockPhysique.
                                                       GetDataValue(), StringComparison.Ordinal)
                  ||
                  string.Equals(iteration.NatureMvt,
                                ParametreDeclarationCst.MvtComptaMatNature
                                                       .ExpeditionLogementOuContenantProprietaireSans.
                                                       GetDataValue(), StringComparison.Ordinal))
                 && !EstRetourDAARelogement(iteration) && !iteration.AvecCompensation);
        }

        /// <summary>
        /// Est retour dda relogement
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstRetourDAARelogement(DRMBalanceIterationBALAN iteration)
        {
            // Inventory findings count as relogement returns only on the French commercialisation
            // mode with Relogement = OUI; conditioning in another presentation always counts.
            return
                (string.Equals(iteration.NatureMvt,
                               ParametreDeclarationCst.MvtComptaMatNature
                                                      .ConstatInventaireStockPhysique
                                                      .GetDataValue(), StringComparison.Ordinal)
                 &&
                 object.Equals(iteration.ModeCircu, ParametreDeclarationCst
                                                        .ModeCirculation.CommercialisationFR)
                 && string.Equals(iteration.Relogement, CommonCst.CODE_OUI,
                                  StringComparison.OrdinalIgnoreCase)) ||
                string.Equals(iteration.NatureMvt,
                              ParametreDeclarationCst.MvtComptaMatNature
                                                     .ConditionnementPresentationDifferente.
                                                     GetDataValue(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Est autre sortie
        /// </summary>
        /// <param name="iteration">Iteration Balan</param>
        /// <returns>Faux vrais</returns>
        internal static bool EstAutreSortie(DRMBalanceIterationBALAN iteration)
        {
            // Other exits: the "other entry" nature in an exit direction, missing volumes, or
            // destruction without circulation, whatever the direction.
            return
                (
                    (
                        string.Equals(iteration.NatureMvt,
                                      ParametreDeclarationCst.MvtComptaMatNature
                                                             .AutreEntreeSansPaiementDroit
                                                             .GetDataValue(), StringComparison.Ordinal)
                            && DematerialisationRules.EstSortie(iteration)
                    )
                    ||
                    string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .Manquant.GetDataValue(),
                                  StringComparison.Ordinal)
                    ||
                    string.Equals(iteration.NatureMvt,
                                  ParametreDeclarationCst.MvtComptaMatNature
                                                         .DestructionDeVinSansCirculation.GetDataValue(),
                                  StringComparison.Ordinal)
                );
        }

        /// <summary>
        /// Est entrée volume produit
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEntreeVolumeProduit(DRMBalanceIterationBALAN iteration)
        {
            // The natures listed here take priority over every other entry branch, because
            // AjouterDroitsSuspendusEntrees tests this list first.
            return string.Equals(iteration.NatureMvt,
                                 ParametreDeclarationCst.MvtComptaMatNature
                                                        .ProductionRaisonDesExcedents.GetDataValue(),
                                 StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RecepRetourDegustationWeb.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .FabricationAvecProductionAlcool.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature.
                                                           PiedDeCuve.GetDataValue(), StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RecepDegustationDirecteWeb.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RecepLotsSontInvendable.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .MouvementsDiversAcquittes.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .MouvementsDiversSuspendus.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RevendicationAdg.GetDataValue(),
                                    StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .RecepLotsPertesAlcoolFortInferieure3Degres
                                                           .GetDataValue(), StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature.
                                                           CompensationAuthentique.GetDataValue(),
                                 StringComparison.Ordinal)
                   || string.Equals(iteration.NatureMvt,
                                    ParametreDeclarationCst.MvtComptaMatNature
                                                           .ExemptionDroitsTabour.GetDataValue(),
                                    StringComparison.Ordinal);
        }
        /// <summary>
        /// Donner code balise sorties définitives
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerSortiesDefinitiveDroitsSuspendus()
        {
            // Balise for definitive duty-free exits; derived-product exits use the same value
            // directly.
            return CodeBaliseEnum.CielViti_SortieDefinitive;
        }

        /// <summary>
        /// Donner code balise consommation famille degustation
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerConsoFamilialeDegustationDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_ConsoDegustation;
        }

        /// <summary>
        /// Donner code balise autres sorties
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerAutresSortiesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_AutresSortiesSuspendu;
        }

        /// <summary>
        /// Donner code balise embouteillage sortie
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerEmbouteillageSortiesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_EmbouteillageSortie;
        }

        /// <summary>
        /// Donner code balise relogement sortie
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerRelogementSortiesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_RelogementSortie;
        }

        /// <summary>
        /// Donner code balise travail a facon sortie
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerTravailAFaconSortiesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_TravailAFaconSortie;
        }

        /// <summary>
        /// Donner code balise distillation a facon sortie
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerDistillationAFaconSortiesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_DistillationSortie;
        }

        /// <summary>
        /// Donner code balise replis declassement sorties
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerReplisDeclassementSortiesDroitsSuspendus()
        {
            // Exit repli balise; ControlerDictionnaireBalisesIterations adds up the account-change
            // and claim volumes found under this key.
            return CodeBaliseEnum.CielViti_RepliSortie;
        }

        /// <summary>
        /// Donner code balise fabrication autre produit
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerFabricationAutresProduitsDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_Fabrication;
        }

        /// <summary>
        /// Donner code balise revendication VCI
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerRevendicationVCIDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_RevendicationVCI;
        }

        /// <summary>
        /// Donner code balise autres mouvements internes
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerAutresMouvementsInternesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_MouvementInterne;
        }

        /// <summary>
        /// Donner code balise vente france CRD
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerVenteFranceCRDDroitsSuspendus()
        {
            // Value names are used as the enum declares them.
            return CodeBaliseEnum.CielViti_VentreFranceCRDSuspendu;
        }

        /// <summary>
        /// Donner code balise vente france CRDAcquittes
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum DonnerVentesFranceCRDDroitsAcquittes()
        {
            return CodeBaliseEnum.CielViti_VentreFranceCDRAcquitte;
        }

        /// <summary>
        /// Donner code balise autres entrées
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerAutresEntreesDroitsSuspendus()
        {
            // The helpers from here on return nullable values, which are assigned to CodeBalise
            // and compared with the nullable dictionary keys.
            return CodeBaliseEnum.CielViti_AutresEntreesSuspendu;
        }

        /// <summary>
        /// Donner code balise replacement
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerReplacementDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_ReplacementSuspension;
        }

        /// <summary>
        /// Donner code balise manipulation
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerManipulationsDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_Manipulation;
        }

        /// <summary>
        /// Donner code balise intégration VCI
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerIntegrationVCIDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_IntégrationVCI;
        }

        /// <summary>
        /// Donner code balise repli déclassement
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerRepliDeclassementDroitsSuspendus()
        {
            // Entry repli balise; its account-change and claim volumes are compared with the exit
            // repli total in ControlerDictionnaireBalisesIterations.
            return CodeBaliseEnum.CielViti_RepliEntree;
        }
        /// <summary>
        /// Donner code balise relogement
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerRelogementEntreesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_RelogementEntree;
        }
        /// <summary>
        /// Donner code balise Distilation a facon
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerDistillationAFaconDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_DistillationEntree;
        }
        /// <summary>
        /// Donner code balise travail a facon
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerTravailAFaconDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_TravailAFaconEntree;
        }

        /// <summary>
        /// Donner code balise embouteillage
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerEmbouteillageEntreesDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_EmbouteillageEntree;
        }

        /// <summary>
        /// Donner code balise achats réintégrations
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerAchatsReintegrationDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_AchatReintegration;
        }

        /// <summary>
        /// Donner code balise volume produit
        /// </summary>
        /// <returns>Code balise</returns>
        private static CodeBaliseEnum? DonnerVolumeProduitDroitsSuspendus()
        {
            return CodeBaliseEnum.CielViti_VolumeProduit;
        }

        /// <summary>
        /// Vérifier vin alc
        /// </summary>
        /// <param name="rapportErreur">Rapport erreur</param>
        /// <param name="iterationBALAN">Itération balan</param>
        /// <param name="vinEtAlcool">Vin alcool</param>
        /// <param name="estControleParametres">Flag controle parametres</param>
        internal static void VerifierVinAlc(
            RapportErreurDematerialisation rapportErreur,
            DRMBalanceIterationBALAN iterationBALAN,
            VinAlc vinEtAlcool,
            bool estControleParametres)
        {
            // Valide si le vin/alcool à le LibelleFiscal Bca et qu'ils possèdent un degrés = 0, alors l'XML ne valide pas...
            if (string.Equals(vinEtAlcool.DematLibelleFiscal,
                             VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase) &&
                 object.Equals(iterationBALAN.NatureLigne,
                               DeclarationCst.NatureLigneDRMBalance.MvtVin) &&
                 iterationBALAN.Degre == 0)
            {
                // The blocking flag is the negation of estControleParametres: findings are
                // non-blocking during a parameter check and blocking during flow generation. This
                // check also sees iterations that TraiterVinAlc skipped, with the degree as
                // formatted there.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                                                                                  rapportErreur,
                                                                                  DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BoissonsFermenteesPremixDoitAvoirDegre"),
                                                                                  !estControleParametres);
            }

            // [DES_2392][ComptaMat] Dématérialisation DRM - Balise 604_Observations passée à "JPA" au lieu de "Prélèvement..."
            // Vérification des observations obligatoires sur certains code balise génère un rapport d'erreur KO générique
            if (EstReplacementSuspension(iterationBALAN) && string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                // Compensated replacements need an observation, whatever the detention code;
                // whitespace counts as empty.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                                                                                  rapportErreur,
                                                                                  DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BaliseObservationObligatoire"),
                                                                                  !estControleParametres);
            }

            // Acquitted "other entries" need an observation; the suspended ones are not checked
            // here.
            if (EstAutreEntree(iterationBALAN) &&
                string.Equals(iterationBALAN.DetentionDroit,
                               ParametreDeclarationCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal) &&
                string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                // Each check writes its own entry, so one iteration can add up to four entries to
                // the report.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                                                                                  rapportErreur,
                                                                                  DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BaliseObservationObligatoire"),
                                                                                  !estControleParametres);
            }

            // Acquitted "other exits", including destructions without circulation and missing
            // volumes, need an observation.
            if (EstAutreSortie(iterationBALAN) &&
                string.Equals(iterationBALAN.DetentionDroit,
                               ParametreDeclarationCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal) &&
                string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                                                                        rapportErreur,
                                                                        DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BaliseObservationObligatoire"),
                                                                        !estControleParametres);
            }
        }

        /// <summary>
        /// Controler statut de l'entrepot fiscal en négoce
        /// </summary>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <returns>Business result</returns>
        public static BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
        {
            // Requires.NotNull stops the method when no warehouse is given.
            Requires.NotNull(entrFisc, "entrFisc");
            // For a warehouse whose status is not Negociant, an empty result is returned.
            BusinessResult bResult = new BusinessResult();

            // Si l'entrepot est en négoce alors on renvoi une erreur bloquante
            if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant)
            {
                // The message is a resource key; it is passed as it stands, not resolved here.
                bResult.AddError(
                    Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.DRMDematerialisee.
                                                                   DematerialisationImpossible,
                    "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireDRMNegociant");
            }

            return bResult;
        }

        /// <summary>
        /// Controler cohérence des données liées à la balise libellé CIEL
        /// </summary>
        /// <param name="listeVinAlc">Liste des vins</param>
        /// <returns>BusinessResult contenant les erreurs sur la cohérence</returns>
        public static BusinessResult<HashSet<Guid>> ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(IEnumerable<VinAlc> listeVinAlc)
        {
            // VinAlc items that share a DematLibelleCiel must agree on INAO code and fiscal label.
            // Each new item is compared only with the first item of its group, and the ids of the
            // items involved are returned in Value.
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            BusinessResult<HashSet<Guid>> bResult = new BusinessResult<HashSet<Guid>>();
            // A HashSet, so an item reported more than once is listed only once.
            bResult.Value = new HashSet<Guid>();

            // On récupérer la liste des VinAlc par libellé CIEL
            Dictionary<string, List<VinAlc>> dictVinAlcParLibelleCIEL =
                new Dictionary<string, List<VinAlc>>();

            // Items with an empty CIEL label are ignored; the dictionary compares labels with the
            // default, case-sensitive comparer.
            foreach (VinAlc vinAlc in listeVinAlc)
            {
                // Grouping key is the exact label text.
                if (!String.IsNullOrEmpty(vinAlc.DematLibelleCiel))
                {
                    List<VinAlc> liste;

                    // Si le dictionnaire ne contient pas de libelle ciel
                    if (!dictVinAlcParLibelleCIEL.TryGetValue(vinAlc.DematLibelleCiel, out liste))
                    {
                        // The first item with a label founds the group and becomes the reference
                        // for every later comparison.
                        dictVinAlcParLibelleCIEL.Add(vinAlc.DematLibelleCiel,
                                                        new List<VinAlc>() { vinAlc });
                    }
                    else
                    {
                        // Si les valeurs de codes INAO sont différents lorsqu'ils sont saisies
                        if (!string.IsNullOrEmpty(vinAlc.DematCodeINAO) &&
                            !string.Equals(liste[0].DematCodeINAO, vinAlc.DematCodeINAO,
                                            StringComparison.OrdinalIgnoreCase))
                        {
                            // The reference item is reported only when the conflict comes from the
                            // second member of the group. With A, B and C all holding different
                            // INAO codes, B reports A and B, and C reports only C; the ids are {A,
                            // B, C}.
                            if (liste.Count == 1)
                            {
                                // Copied into a local so the error's property expression refers to
                                // that reference item.
                                VinAlc familleVA = liste[0];
                                // The message arguments put the new item's code first, so the
                                // message is read from the reference item's side.
                                bResult.AddError(() => familleVA.DematLibelleCiel, BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible,
                                    "ComptaMat.Declarations.Erreur.DRMDematerialisee.CodeINAODifferentsSurLibelleCiel", vinAlc.Code, liste[0].Code, vinAlc.DematLibelleCiel);
                                // The reference item's id is collected along with the new item's.
                                bResult.Value.Add(liste[0].Id);

                            }

                            // A new item with an empty INAO code is never compared. A filled code
                            // conflicts even when the reference item's code is empty.
                            bResult.AddError(() => vinAlc.DematLibelleCiel, BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible,
                                "ComptaMat.Declarations.Erreur.DRMDematerialisee.CodeINAODifferentsSurLibelleCiel", liste[0].Code, vinAlc.Code, vinAlc.DematLibelleCiel);
                            bResult.Value.Add(vinAlc.Id);
                        }
                        else
                        if (!string.IsNullOrEmpty(vinAlc.DematLibelleFiscal) &&
                            !string.Equals(liste[0].DematLibelleFiscal, vinAlc.DematLibelleFiscal,
                                           StringComparison.OrdinalIgnoreCase))
                        {
                            // The fiscal label is compared only when the INAO codes do not
                            // conflict, so one item adds at most one kind of error.
                            if (liste.Count == 1)
                            {
                                VinAlc familleVA = liste[0];
                                bResult.AddError(() => familleVA.DematLibelleCiel, BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible,
                                        "ComptaMat.Declarations.Erreur.DRMDematerialisee.LibelleFiscalDifferentsSurLibelleCiel", vinAlc.Code, liste[0].Code, vinAlc.DematLibelleCiel);
                                bResult.Value.Add(liste[0].Id);
                            }

                            bResult.AddError(() => vinAlc.DematLibelleCiel, BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible,
                                "ComptaMat.Declarations.Erreur.DRMDematerialisee.LibelleFiscalDifferentsSurLibelleCiel", liste[0].Code, vinAlc.Code, vinAlc.DematLibelleCiel);
                            bResult.Value.Add(vinAlc.Id);
                        }

                        // Every item joins its group whether or not it conflicted, so Count grows
                        // and later items do not report the reference item again.
                        liste.Add(vinAlc);
                    }
                }
            }

            return bResult;
        }

        #region ControlerDictionnaireBalisesIterations
        /// <summary>
        /// Contrôler le dictionnaire des itérations par balise.
        /// </summary>
        /// <param name="dicBalisesIterationsBALAN">Dictionnaire des iterations BALAN par balise</param>
        /// <param name="listeVinAlc">Liste des vins/alcool</param>
        /// <param name="rapportErreur">Rapport d'erreur PC</param>
        /// <param name="estControleParametres">Controle ou traitement</param>
        /// <returns>Vrai ou faux selon la check DRM</returns>
        internal static BusinessResult ControlerDictionnaireBalisesIterations(
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationsBALAN,
            List<VinAlc> listeVinAlc,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // Findings go to rapportErreur; nothing in this method adds an error to bResult.
            BusinessResult bResult = new BusinessResult();

            // Entry and exit totals of account changes and claims; they must match, otherwise
            // every iteration involved is reported.
            decimal volumeEntreesRepliDeclassement = 0;
            decimal volumeSortiesRepliDeclassement = 0;
            // Errors are buffered because they are only worth reporting when the two totals
            // differ, and that is known only after the loop.
            List<ErreurDematerialisation> listeBuffer = new List<ErreurDematerialisation>();

            // Each balise is visited once; the two repli balises feed the totals, and every balise
            // goes through the negative-volume check.
            foreach (KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> kvp in dicBalisesIterationsBALAN)
            {
                // Balise contenant "Replis déclassement, Transfert, Changement d'appellation"
                if (kvp.Key == DonnerRepliDeclassementDroitsSuspendus())
                {
                    foreach (DRMBalanceIterationBALAN iteration in kvp.Value)
                    {
                        if (EstChangementDeCompteOuRevendication(iteration))
                        {
                            // The VinAlc is found by id for the volume conversion; Find returns
                            // null when no item matches.
                            VinAlc vinAlc = listeVinAlc.Find(v => object.Equals(v.Id, iteration.VinAlcId));
                            volumeEntreesRepliDeclassement
                                += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);

                            // On complete le rapport d'erreur avec les itérations
                            listeBuffer.Add(new ErreurDematerialisation
                            {
                                Bloquant = !estControleParametres,
                                CodeArticle = iteration.ProduitCode,
                                DateMouvement = iteration.Dt,
                                RaisonRejet = DonnerRaisonRejetChangementDeCompteOuRevendication(
                                    iteration),
                                Reference = iteration.ReferencePiece,
                                Volume =
                                    DematerialisationRules.DonnerVolumeEntree(
                                        iteration, vinAlc),
                                Sens = iteration.Sens
                            });
                        }
                    }
                }
                else if (kvp.Key == DonnerReplisDeclassementSortiesDroitsSuspendus())
                {
                    // Exit side of the same comparison. Entries of 10 and 5 against exits of 15
                    // report nothing; against exits of 12, all three iterations are reported.
                    foreach (DRMBalanceIterationBALAN iteration in kvp.Value)
                    {
                        if (EstChangementDeCompteOuRevendication(iteration))
                        {
                            VinAlc vinAlc = listeVinAlc.Find(v => object.Equals(v.Id, iteration.VinAlcId));
                            volumeSortiesRepliDeclassement
                                += DonnerVolumeSortie(iteration, vinAlc);

                            // On complete le rapport d'erreur avec les itérations
                            listeBuffer.Add(new ErreurDematerialisation
                                                {
                                                    Bloquant = !estControleParametres,
                                                    CodeArticle = iteration.ProduitCode,
                                                    DateMouvement = iteration.Dt,
                                                    RaisonRejet = DonnerRaisonRejetChangementDeCompteOuRevendication(
                                                        iteration),
                                                    Reference = iteration.ReferencePiece,
                                                    Volume =
                                                        DonnerVolumeSortie(
                                                            iteration, vinAlc),
                                                    Sens = iteration.Sens
                                                });
                        }
                    }
                }

                // Runs for every balise, including the two repli balises handled above.
                DematerialisationRules.ControlerVolumesNegatifs(rapportErreur, kvp, estControleParametres);
            }

            // Exact decimal comparison, so any difference, however small, reports the buffered
            // iterations.
            if (volumeEntreesRepliDeclassement != volumeSortiesRepliDeclassement)
            {
                foreach (ErreurDematerialisation erreur in listeBuffer)
                {
                    // The buffered entries are copied one by one; their blocking flag was fixed by
                    // estControleParametres when they were created.
                    rapportErreur.Erreurs.Add(erreur);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Donner raison rejet attribution compte
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Raison du rejet</returns>
        private static string DonnerRaisonRejetChangementDeCompteOuRevendication(
    DRMBalanceIterationBALAN iteration)
        {
            // Stays empty when the iteration is neither an account change nor a claim; the caller
            // only passes iterations that are one of the two.
            string raisonRejet = string.Empty;

            // The account-change test comes first; an iteration cannot be both, because each test
            // checks a single nature.
            if (EstChangementDeCompte(iteration))
            {
                raisonRejet =
                    ObtenirRessourceDRMDematerialisee("ChangementDeCompteVolumeDifferents");
            }
            else if (EstRevendication(iteration))
            {
                raisonRejet =
                    ObtenirRessourceDRMDematerialisee("RevendicationVolumeDifferents");
            }

            return raisonRejet;
        }
        private static string ObtenirRessourceDRMDematerialisee(string ressourceId)
        {
            // Resource ids are built by appending the suffix to this fixed prefix.
            return ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee." + ressourceId);
        }
        #endregion //ControlerDictionnaireBalisesIterations
        #region Méthodes pour ComptaMat.Batch.ExporterDRMDematerialisationCIELViti
        /// <summary>
        /// Contrôle le respect des règles de gestion sur la DRM CIEL VITI
        /// </summary>
        /// <param name="mouvementsBalance">Mouvements balance</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration</param>
        /// <param name="rapportErreur">Le rapport d'erreur de la génération des flux</param>
        /// <param name="estControleParametres">Vrai si seul le contrôle des paramètres est issu ;
        /// faux pour la generation des flux</param>
        /// <returns>Le résultat de la validation de la déclaration</returns>
        internal static BusinessResult ControlerDeclaration(
            MouvementsBalances mouvementsBalance,
            DateTime dtFinDeclaration,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres
        )
        {
            // A warning is added only during a parameter check. During generation the balance
            // checks still write into the report, but bResult stays empty.
            BusinessResult bResult = new BusinessResult();

            // The || operators short-circuit: once the CRD check finds a problem, the acquitted
            // and suspended balances are not checked, so their report entries are not written.
            if ((ControlerBalanceCRD(mouvementsBalance.CompteCrd, dtFinDeclaration,
                                      rapportErreur)
                 || ControlerBalanceAcquitte(mouvementsBalance.DroitsAcquittes, dtFinDeclaration, rapportErreur)
                 || ControlerBalanceSuspendu(mouvementsBalance.DroitsSuspendus, dtFinDeclaration, rapportErreur)
                )
                && estControleParametres)
            {
                // A warning, not an error, so the parameter check can go on.
                bResult.AddWarning(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif,
                                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee.StockNegatifEtInventaire"));
            }

            return bResult;
        }

        #region Contrôle CAPSU
        /// <summary>
        /// Controler la balance CRD
        /// </summary>
        /// <param name="balanceCRD">Balance CRD</param>
        /// <param name="dtFinDeclaration">Date fin déclaration</param>
        /// <param name="rapportErreur">Rapport d'erreur PC</param>
        /// <returns>Vrai ou faux selon la check DRM</returns>
        private static bool ControlerBalanceCRD(
            List<CompteCRD> balanceCRD,
            DateTime dtFinDeclaration,
            RapportErreurDematerialisation rapportErreur
            )
        {
            // Becomes true when at least one centilisation fails ControlerStock; every line is
            // still checked, so each failure reaches the report.
            bool ctrlPaOk = false;

            // Each capsule account can hold several centilisation lines, each checked on its own.
            foreach (CompteCRD crd in balanceCRD)
            {
                foreach (CompteCRDCentilisation centilisation in crd.Centilisation)
                {
                    // The label passed is built from the account and the line; the last argument
                    // is true for capsules and false for the wine balances.
                    if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, centilisation.StockDebutPeriode,
                        centilisation.StockFinPeriode, DematerialisationXMLRules.ConstruireLibelleCapsule(crd, centilisation), true))
                    {
                        // The flag is raised without breaking the loop, so every failing line is
                        // still checked.
                        ctrlPaOk = true;
                    }
                }
            }

            return ctrlPaOk;
        }
    #endregion //Contrôle CAPSU

        /// <summary>
        /// Contrôler la balance acquittée
        /// </summary>
        /// <param name="droitsAcquittes">Droits acquittes</param>
        /// <param name="dtFinDeclaration">Date fin déclaration</param>
        /// <param name="rapportErreur">Rapport d'erreur PC</param>
        /// <returns>Vrai ou faux selon la check DRM</returns>
        private static bool ControlerBalanceAcquitte(
            List<ProduitDroitsAcquittes> droitsAcquittes,
            DateTime dtFinDeclaration,
            RapportErreurDematerialisation rapportErreur
            )
        {
            // The same pattern as the CRD check, applied to each acquitted product's opening and
            // closing stock.
            bool ctrlPaOk = false;

            foreach (ProduitDroitsAcquittes produitDroitsAcquittes in droitsAcquittes)
            {
                // The product label identifies the failing product in the report.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, produitDroitsAcquittes.BalanceStock.StockDebutPeriode,
                    produitDroitsAcquittes.BalanceStock.StockFinPeriode, produitDroitsAcquittes.LibellePersonnalise,false))
                {
                    ctrlPaOk = true;
                }
            }

            return ctrlPaOk;
        }

        /// <summary>
        /// Contrôler la balance suspendue
        /// </summary>
        /// <param name="droitsSuspendus">Droits suspendus</param>
        /// <param name="dtFinDeclaration">Date fin déclaration</param>
        /// <param name="rapportErreur">Rapport d'erreur PC</param>
        /// <returns>Vrai ou faux selon la check DRM</returns>
        private static bool ControlerBalanceSuspendu(
            List<ProduitDroitsSuspendus> droitsSuspendus,
            DateTime dtFinDeclaration,
            RapportErreurDematerialisation rapportErreur
            )
        {
            // The same pattern for suspended products.
            bool ctrlPaOk = false;

            foreach (ProduitDroitsSuspendus produitDroitsSuspendus in droitsSuspendus)
            {
                // Every suspended product is checked, even after a failure.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, produitDroitsSuspendus.BalanceStock.StockDebutPeriode,
                    produitDroitsSuspendus.BalanceStock.StockFinPeriode, produitDroitsSuspendus.LibellePersonnalise,false))
                {
                    ctrlPaOk = true;
                }
            }

            return ctrlPaOk;
        }

        /// <summary>
        /// Traiter la liste des itérations balan en prenant en considération qu'il y a peut-être des écarts de stocks à la suite de l'utilisation du décimal dans les calculs OLD
        /// </summary>
        /// <param name="iterationsBALAN">Itérations balan</param>
        /// <param name="mouvementsBalances">Mouvements balances</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimales au volume</param>
        /// <param name="entrFisc">Entrepot Fiscal</param>
        internal static void TraiterDematCielVitiApresCompletion(List<DRMBalanceIterationBALAN> iterationsBALAN,
                                                                 MouvementsBalances mouvementsBalances,
                                                                 EntrFisc entrFisc,
                                                                 int nbDecimalesVolumes)
        {
            // Acquitted products are formatted before suspended ones; each method may append
            // balancing iterations to iterationsBALAN.
            FormaterVolumesDroitsAcquittes(mouvementsBalances.DroitsAcquittes, iterationsBALAN, nbDecimalesVolumes);
            // The warehouse is needed because a suspended exit gap goes through the suspended exit
            // routing.
            FormaterVolumesDroitsSuspendus(mouvementsBalances.DroitsSuspendus, iterationsBALAN, nbDecimalesVolumes, entrFisc);
            // Zero pruning comes last, so products whose volumes all become zero after formatting
            // are removed too.
            SupprimerStockAZero(mouvementsBalances);
        }

        /// <summary>
        /// Formater les volumes des droits acquittés
        /// </summary>
        /// <param name="droitsAcquittes">Les droits acquittés</param>
        /// <param name="iterationsBALAN">Ajout des iterations a traiter</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimales au volume</param>
        private static void FormaterVolumesDroitsAcquittes(List<ProduitDroitsAcquittes> droitsAcquittes, List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes)
        {
            // For each product, the formatted opening stock plus the formatted entries, minus the
            // formatted exits, is compared with the formatted real closing stock. A gap iteration
            // covers any difference.
            foreach (ProduitDroitsAcquittes produitAcquitte in droitsAcquittes)
            {
                // Sauvegarde du stock fin de période
                decimal stockFinReel = produitAcquitte.BalanceStock.StockFinPeriode;
                // The unformatted closing stock was saved just above, because the balancing check
                // needs the real value, not one rebuilt from the buckets.
                decimal stockFinCalculeViaBalises = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);

                // On applique les formats aux balises indiquées et on recum les volumes formatés
                if (produitAcquitte.BalanceStock.EntreesPeriode != null)
                {
                    // Each bucket is formatted in place before it is added, so the computed
                    // closing stock uses exactly the values that will be emitted.
                    produitAcquitte.BalanceStock.EntreesPeriode.Achats = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.EntreesPeriode.Achats, nbDecimalesVolumes);
                    produitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees, nbDecimalesVolumes);
                    stockFinCalculeViaBalises += produitAcquitte.BalanceStock.EntreesPeriode.Achats;
                    stockFinCalculeViaBalises += produitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees;
                }

                if (produitAcquitte.BalanceStock.SortiesPeriode != null)
                {
                    produitAcquitte.BalanceStock.SortiesPeriode.AutresSorties = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.SortiesPeriode.AutresSorties, nbDecimalesVolumes);
                    produitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension, nbDecimalesVolumes);
                    produitAcquitte.BalanceStock.SortiesPeriode.Ventes = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.SortiesPeriode.Ventes, nbDecimalesVolumes);

                    // Exits are subtracted after their own formatting, in the same way as entries
                    // are added.
                    stockFinCalculeViaBalises -= produitAcquitte.BalanceStock.SortiesPeriode.AutresSorties;
                    stockFinCalculeViaBalises -= produitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension;
                    stockFinCalculeViaBalises -= produitAcquitte.BalanceStock.SortiesPeriode.Ventes;
                }

                // Runs before the opening and closing stocks are formatted, with the saved real
                // closing value. A gap adds to a bucket but does not change the closing stock.
                GenererEcartDroitsAcquites(iterationsBALAN, nbDecimalesVolumes, produitAcquitte, stockFinReel, stockFinCalculeViaBalises);
                // The opening stock is formatted last; the computed figure already used its
                // formatted value.
                produitAcquitte.BalanceStock.StockDebutPeriode = DematerialisationRules.FormaterVolumes(produitAcquitte.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);
                // The closing stock is set from the saved real value, formatted, so the gap
                // iteration and the emitted closing stock agree.
                produitAcquitte.BalanceStock.StockFinPeriode = DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes);
            }
        }

        /// <summary>
        /// Formater les volumes des droits suspendus
        /// </summary>
        /// <param name="droitsSuspendus">Les droits suspendus</param>
        /// <param name="iterationsBALAN">Ajout des iterations a traiter</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale au volume à traiter</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        private static void FormaterVolumesDroitsSuspendus(List<ProduitDroitsSuspendus> droitsSuspendus, List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes, EntrFisc entrFisc)
        {
            // The same balancing as on the acquitted side, with the inventory offset first and
            // more buckets.
            foreach (ProduitDroitsSuspendus produitSuspendu in droitsSuspendus)
            {
                // Sauvegarde du stock fin de période
                decimal stockFinReel = produitSuspendu.BalanceStock.StockFinPeriode;
                // For example, a formatted opening stock of 10.00 plus entries of 5.01, minus
                // exits of 3.00, gives 12.01; a formatted real closing stock of 12.02 then
                // produces a 0.01 entry gap.
                decimal stockFinCalculeViaBalises = DematerialisationRules.FormaterVolumes(produitSuspendu.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);

                // Other entries and other exits are netted before the totals, which keeps the
                // balance: entries of 5 and exits of 2 become 3 and 0.
                TraiterMouvementsInventaire(produitSuspendu);

                if (produitSuspendu.BalanceStock.EntreesPeriode != null)
                {
                    // The entry total covers every suspended entry bucket, including replacements
                    // and temporary and internal movements.
                    stockFinCalculeViaBalises += FormaterVolumesDroitsSuspendusEntrees(produitSuspendu.BalanceStock.EntreesPeriode, nbDecimalesVolumes);
                }

                if (produitSuspendu.BalanceStock.SortiesPeriode != null)
                {
                    // The exit total covers every exit bucket, including both years of suspended
                    // CRD sales.
                    stockFinCalculeViaBalises -= FormaterVolumesDroitsSuspendusSorties(produitSuspendu.BalanceStock.SortiesPeriode, nbDecimalesVolumes);
                }

                // The gap is computed before the stocks are formatted, using the saved real
                // closing value.
                GenererEcartDroitsSuspendus(iterationsBALAN, nbDecimalesVolumes, produitSuspendu, stockFinReel, stockFinCalculeViaBalises, entrFisc);
                produitSuspendu.BalanceStock.StockDebutPeriode = DematerialisationRules.FormaterVolumes(produitSuspendu.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);
                // The closing stock is formatted from its current value; the gap iteration did not
                // change it.
                produitSuspendu.BalanceStock.StockFinPeriode = DematerialisationRules.FormaterVolumes(produitSuspendu.BalanceStock.StockFinPeriode, nbDecimalesVolumes);
            }
        }

        /// <summary>
        /// Formater les volumes des droits suspendus entrées
        /// </summary>
        /// <param name="entreesDroitsSuspendus">Les entrees droits suspendus</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale au volume à traiter</param>
        /// <returns>Le stock Fin Calculé</returns>
        private static decimal FormaterVolumesDroitsSuspendusEntrees(DroitsSuspendusEntrees entreesDroitsSuspendus, int nbDecimalesVolumes)
        {
            // Returns the formatted sum of every entry bucket; each bucket is formatted in place.
            decimal stockFinCalculeViaBalises = 0;

            entreesDroitsSuspendus.AutresEntrees = DematerialisationRules.FormaterVolumes(entreesDroitsSuspendus.AutresEntrees, nbDecimalesVolumes);
            entreesDroitsSuspendus.AchatsReintegrations = DematerialisationRules.FormaterVolumes(entreesDroitsSuspendus.AchatsReintegrations, nbDecimalesVolumes);
            entreesDroitsSuspendus.VolumeProduit = DematerialisationRules.FormaterVolumes(entreesDroitsSuspendus.VolumeProduit, nbDecimalesVolumes);
            stockFinCalculeViaBalises += entreesDroitsSuspendus.AutresEntrees;
            stockFinCalculeViaBalises += entreesDroitsSuspendus.AchatsReintegrations;
            stockFinCalculeViaBalises += entreesDroitsSuspendus.VolumeProduit;

            // Replacement lines are formatted one by one, so their sum matches the emitted lines.
            if (entreesDroitsSuspendus.Replacements != null)
            {
                foreach (Replacement repla in entreesDroitsSuspendus.Replacements.Replacements)
                {
                    repla.Volume = DematerialisationRules.FormaterVolumes(repla.Volume, nbDecimalesVolumes);
                    stockFinCalculeViaBalises += repla.Volume;
                }
            }

            // Temporary movements are formatted and added up by a shared helper that the exit side
            // also uses.
            if (entreesDroitsSuspendus.MouvementsTemporaires != null)
            {
                stockFinCalculeViaBalises += FormaterVolumesMouvementsTemporaires(entreesDroitsSuspendus.MouvementsTemporaires, nbDecimalesVolumes);
            }

            // Only the totals of the internal movements are formatted and added up here.
            DroitsSuspendusEntreesMouvementsInternes mvtInternes = entreesDroitsSuspendus.MouvementsInternes;
            if (mvtInternes != null)
            {
                mvtInternes.IntegrationVCIAgree = DematerialisationRules.FormaterVolumes(mvtInternes.IntegrationVCIAgree, nbDecimalesVolumes);
                mvtInternes.Manipulations = DematerialisationRules.FormaterVolumes(mvtInternes.Manipulations, nbDecimalesVolumes);
                mvtInternes.RepliDeclassementTransfertChangementAppellation = DematerialisationRules.FormaterVolumes(mvtInternes.RepliDeclassementTransfertChangementAppellation, nbDecimalesVolumes);

                stockFinCalculeViaBalises += mvtInternes.IntegrationVCIAgree;
                stockFinCalculeViaBalises += mvtInternes.Manipulations;
                stockFinCalculeViaBalises += mvtInternes.RepliDeclassementTransfertChangementAppellation;
            }

            return stockFinCalculeViaBalises;
        }

        /// <summary>
        /// Formater les volumes des droits suspendus sorties
        /// </summary>
        /// <param name="droitsSuspendusSorties">Droits suspendus sorties</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale au volume à traiter</param>
        /// <returns>Le stock Fin Calculé</returns>
        private static decimal FormaterVolumesDroitsSuspendusSorties(DroitsSuspendusSorties droitsSuspendusSorties, int nbDecimalesVolumes)
        {
            // Returns the formatted sum of every exit bucket.
            decimal stockFinCalculeViaBalises = 0;

            droitsSuspendusSorties.VentesFranceCRDAcquittes = DematerialisationRules.FormaterVolumes(droitsSuspendusSorties.VentesFranceCRDAcquittes, nbDecimalesVolumes);
            // Assignment rather than addition, because this is the first bucket and the sum starts
            // at zero.
            stockFinCalculeViaBalises = droitsSuspendusSorties.VentesFranceCRDAcquittes;

            // The duty-free part may be null when no such exit occurred.
            if (droitsSuspendusSorties.SortiesSansPaiementDroits != null)
            {
                droitsSuspendusSorties.SortiesSansPaiementDroits.AutresSorties = DematerialisationRules.FormaterVolumes(droitsSuspendusSorties.SortiesSansPaiementDroits.AutresSorties, nbDecimalesVolumes);
                droitsSuspendusSorties.SortiesSansPaiementDroits.ConsommationFamilialeDegustation = DematerialisationRules.FormaterVolumes(droitsSuspendusSorties.SortiesSansPaiementDroits.ConsommationFamilialeDegustation, nbDecimalesVolumes);
                droitsSuspendusSorties.SortiesSansPaiementDroits.SortiesDefinitives = DematerialisationRules.FormaterVolumes(droitsSuspendusSorties.SortiesSansPaiementDroits.SortiesDefinitives, nbDecimalesVolumes);
                stockFinCalculeViaBalises += droitsSuspendusSorties.SortiesSansPaiementDroits.AutresSorties;
                stockFinCalculeViaBalises += droitsSuspendusSorties.SortiesSansPaiementDroits.ConsommationFamilialeDegustation;
                stockFinCalculeViaBalises += droitsSuspendusSorties.SortiesSansPaiementDroits.SortiesDefinitives;

                DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes mvtInternes = droitsSuspendusSorties.SortiesSansPaiementDroits.MouvementsInternes;
                if (mvtInternes != null)
                {
                    mvtInternes.AutresMouvementsInternes = DematerialisationRules.FormaterVolumes(mvtInternes.AutresMouvementsInternes, nbDecimalesVolumes);
                    mvtInternes.FabricationAutreProduit = DematerialisationRules.FormaterVolumes(mvtInternes.FabricationAutreProduit, nbDecimalesVolumes);
                    mvtInternes.ReplisDeclassementTransfertChangementAppellation = DematerialisationRules.FormaterVolumes(mvtInternes.ReplisDeclassementTransfertChangementAppellation, nbDecimalesVolumes);
                    mvtInternes.RevendicationVCI = DematerialisationRules.FormaterVolumes(mvtInternes.RevendicationVCI, nbDecimalesVolumes);
                    stockFinCalculeViaBalises += mvtInternes.AutresMouvementsInternes;
                    stockFinCalculeViaBalises += mvtInternes.FabricationAutreProduit;
                    stockFinCalculeViaBalises += mvtInternes.ReplisDeclassementTransfertChangementAppellation;
                    stockFinCalculeViaBalises += mvtInternes.RevendicationVCI;
                }

                MouvementsTemporaires mvtsTemp = droitsSuspendusSorties.SortiesSansPaiementDroits.MouvementsTemporaires;
                if (mvtsTemp != null)
                {
                    stockFinCalculeViaBalises += FormaterVolumesMouvementsTemporaires(mvtsTemp, nbDecimalesVolumes);
                }
            }

            // Both the current and the previous year of suspended CRD sales count as exits.
            SortiesAnnualisees ventesFranceCRDSuspendus = droitsSuspendusSorties.VentesFranceCRDSuspendus;
            if (ventesFranceCRDSuspendus != null)
            {
                ventesFranceCRDSuspendus.AnneeCourante = DematerialisationRules.FormaterVolumes(ventesFranceCRDSuspendus.AnneeCourante, nbDecimalesVolumes);
                ventesFranceCRDSuspendus.AnneePrecedente = DematerialisationRules.FormaterVolumes(ventesFranceCRDSuspendus.AnneePrecedente, nbDecimalesVolumes);
                stockFinCalculeViaBalises += ventesFranceCRDSuspendus.AnneeCourante;
                stockFinCalculeViaBalises += ventesFranceCRDSuspendus.AnneePrecedente;
            }

            return stockFinCalculeViaBalises;
        }

        /// <summary>
        /// Formater les volumes des droits suspendus mouvements temporaires
        /// </summary>
        /// <param name="mvtsTemp">Mouvements temporaires</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale au volume à traiter</param>
        /// <returns>Mouvement temporaire</returns>
        private static decimal FormaterVolumesMouvementsTemporaires(MouvementsTemporaires mvtsTemp, int nbDecimalesVolumes)
        {
            // Formats the four temporary buckets in place and returns their sum; entries and exits
            // both use it.
            decimal stockFinCalculeViaBalises = decimal.Zero;

            mvtsTemp.DistillationAFacon = DematerialisationRules.FormaterVolumes(mvtsTemp.DistillationAFacon, nbDecimalesVolumes);
            mvtsTemp.Embouteillage = DematerialisationRules.FormaterVolumes(mvtsTemp.Embouteillage, nbDecimalesVolumes);
            mvtsTemp.Relogement = DematerialisationRules.FormaterVolumes(mvtsTemp.Relogement, nbDecimalesVolumes);
            mvtsTemp.TravailAFacon = DematerialisationRules.FormaterVolumes(mvtsTemp.TravailAFacon, nbDecimalesVolumes);

            // The sum is taken after formatting, so it matches what is emitted.
            return stockFinCalculeViaBalises + mvtsTemp.DistillationAFacon + mvtsTemp.Embouteillage + mvtsTemp.Relogement + mvtsTemp.TravailAFacon;
        }

        /// <summary>
        /// Générer écart droits Acquites
        /// </summary>
        /// <param name="iterationsBALAN">Ajout des iterations a traiter</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale.</param>
        /// <param name="produitDroitsAcquites">Produit droits acquités</param>
        /// <param name="stockFinReel">Stock fin réel</param>
        /// <param name="stockFinCalculeViaBalises">Stock fin calculé via balises</param>
        private static void GenererEcartDroitsAcquites(List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes, ProduitDroitsAcquittes produitDroitsAcquites, decimal stockFinReel, decimal stockFinCalculeViaBalises)
        {
            // The formatted real closing stock is compared with the rebuilt one; when they are
            // equal no gap iteration is created.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
            {
                // The gap uses the "other entry" nature, so it lands in AutresEntrees or
                // AutresSorties through the normal acquitted routing.
                var iterationEcart = new DRMBalanceIterationBALAN { NatureMvt = ParametreDeclarationCst.MvtComptaMatNature.AutreEntreeSansPaiementDroit.GetDataValue() };
                // A real closing stock above the rebuilt one needs an extra entry.
                if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
                {
                    iterationEcart.Sens = ParametreDeclarationCst.MvtComptaMatSens.Entree.GetDataValue();
                    // The gap volume is formatted from the unformatted real value minus the
                    // rebuilt one.
                    iterationEcart.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalises, nbDecimalesVolumes);
                    // The observation text is a resource formatted with the gap volume.
                    iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffEntree);
                    // The gap is added with the product's own VinAlc, like any entry of that
                    // product.
                    AjouterDroitsAcquittesEntrees(iterationEcart, produitDroitsAcquites.BalanceStock, produitDroitsAcquites.VinAlc);
                    produitDroitsAcquites.Observations = DematerialisationRules.CompleterObservations(produitDroitsAcquites.Observations, iterationEcart.Observations);
                }
                else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
                {
                    iterationEcart.Sens = ParametreDeclarationCst.MvtComptaMatSens.Sortie.GetDataValue();
                    iterationEcart.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalises - stockFinReel, nbDecimalesVolumes);
                    iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffSortie);
                    AjouterDroitsAcquittesSorties(iterationEcart, produitDroitsAcquites.BalanceStock, produitDroitsAcquites.VinAlc);
                    produitDroitsAcquites.Observations = DematerialisationRules.CompleterObservations(produitDroitsAcquites.Observations, iterationEcart.Observations);
                }

                // The gap iteration is appended to the BALAN list, so later steps working on that
                // list also see it.
                iterationsBALAN.Add(iterationEcart);
            }
        }

        /// <summary>
        /// Générer écart droits suspendus
        /// </summary>
        /// <param name="iterationsBALAN">Ajout des iterations a traiter</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimale.</param>
        /// <param name="produitDroitsSuspendus">Produit droits suspendus</param>
        /// <param name="stockFinReel">Stock fin réel</param>
        /// <param name="stockFinCalculeViaBalises">Stock fin calculé via balises</param>
        /// <param name="entrFisc">Entrepot Fiscal</param>
        private static void GenererEcartDroitsSuspendus(List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes, ProduitDroitsSuspendus produitDroitsSuspendus, decimal stockFinReel, decimal stockFinCalculeViaBalises, EntrFisc entrFisc)
        {
            // The same balancing as for acquitted products, with the suspended routing.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
            {
                // The gap carries the product's label and container type and SortieTaxable NON, so
                // the suspended routing sees it as a duty-free movement of that product.
                var iterationEcart = new DRMBalanceIterationBALAN { NatureMvt = ParametreDeclarationCst.MvtComptaMatNature.AutreEntreeSansPaiementDroit.GetDataValue(), SortieTaxable = CommonCst.CODE_NON, LibelleCIEL = produitDroitsSuspendus.LibellePersonnalise, TypeContenant = produitDroitsSuspendus.TypeContenant };
                if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
                {
                    iterationEcart.Sens = ParametreDeclarationCst.MvtComptaMatSens.Entree.GetDataValue();
                    iterationEcart.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalises, nbDecimalesVolumes);
                    iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffEntree);
                    // The gap goes through the full entry routing, so the nature and Sens choose
                    // its bucket and balise, as for a real iteration.
                    AjouterDroitsSuspendusEntrees(iterationEcart, produitDroitsSuspendus);
                    produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, iterationEcart.Observations);
                }
                else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
                {
                    iterationEcart.Sens = ParametreDeclarationCst.MvtComptaMatSens.Sortie.GetDataValue();
                    iterationEcart.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalises - stockFinReel, nbDecimalesVolumes);
                    iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffSortie);
                    // Exit gaps go through the full exit routing, which is why the warehouse is
                    // needed.
                    AjouterDroitsSuspendusSorties(iterationEcart, produitDroitsSuspendus, entrFisc);
                    produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, iterationEcart.Observations);
                }

                // The suspended gap is also appended to the BALAN list.
                iterationsBALAN.Add(iterationEcart);
            }
        }

        /// <summary>
        /// Traiter les mouvements d'inventaire avant le formatage.
        /// </summary>
        /// <param name="produitDroitsSuspendus">Produit droits suspendus</param>
        private static void TraiterMouvementsInventaire(ProduitDroitsSuspendus produitDroitsSuspendus)
        {
            // The offset needs both sides; when any part is missing, the buckets are left as they
            // are.
            if (produitDroitsSuspendus.BalanceStock.EntreesPeriode != null && produitDroitsSuspendus.BalanceStock.SortiesPeriode != null && produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits != null)
            {
                decimal entreesPeriode = produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees;
                decimal sortiesPeriode = produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties;

                // More entries than exits: only the net entry is kept and the exit bucket is reset
                // and hidden.
                if (entreesPeriode > sortiesPeriode)
                {
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = entreesPeriode - sortiesPeriode;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
                }
                else if (entreesPeriode < sortiesPeriode)
                {
                    // More exits than entries: only the net exit is kept.
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = sortiesPeriode - entreesPeriode;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntreesSpecified = false;
                }
                else
                {
                    // When both are equal they cancel out, and both buckets are reset and hidden.
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntreesSpecified = false;
                }
            }
        }

        /// <summary>
        /// Supprimer les stocks à zero.
        /// </summary>
        /// <param name="mouvementsBalances">Les mouvements balances</param>
        internal static void SupprimerStockAZero(MouvementsBalances mouvementsBalances)
        {
            // Null product lists are skipped; the capsule list is passed on without a null check.
            if (mouvementsBalances.DroitsSuspendus != null)
                SupprimerStockAZeroEnSuspension(mouvementsBalances.DroitsSuspendus);

            if (mouvementsBalances.DroitsAcquittes != null)
                SupprimerStockAZeroEnAcquitte(mouvementsBalances.DroitsAcquittes);

            // Capsule lines at zero are removed, then any account left with no line.
            SupprimerStockAZeroCapsule(mouvementsBalances.CompteCrd);
        }

        /// <summary>
        /// Supprimer les stock à zero en suspension
        /// </summary>
        /// <param name="listeProduitDroitsSuspendus">Liste des produits des droits suspendus</param>
        private static void SupprimerStockAZeroEnSuspension(List<ProduitDroitsSuspendus> listeProduitDroitsSuspendus)
        {
            // Products are removed in a second pass, because removing during the foreach would
            // throw InvalidOperationException.
            if (!listeProduitDroitsSuspendus.IsNullOrEmpty())
            {
                List<ProduitDroitsSuspendus> listeProduitsASupprimer = new List<ProduitDroitsSuspendus>();

                foreach (ProduitDroitsSuspendus produitSuspendu in listeProduitDroitsSuspendus)
                {
                    // A product is removed unless something is non-zero; a product with no
                    // BalanceStock is always removed.
                    bool estASupp = true;

                    // Stocks and every entry and exit bucket must all be zero for the product to
                    // be removed.
                    if (produitSuspendu.BalanceStock != null)
                    {
                        if (produitSuspendu.BalanceStock.StockDebutPeriode != decimal.Zero ||
                            produitSuspendu.BalanceStock.StockFinPeriode != decimal.Zero ||
                            !EstEntreeSuspenduePeriodeAZero(produitSuspendu.BalanceStock.EntreesPeriode) ||
                            !EstSortiePeriodeAZero(produitSuspendu.BalanceStock.SortiesPeriode))
                        {
                            estASupp = false;
                        }
                    }

                    if (estASupp)
                    {
                        listeProduitsASupprimer.Add(produitSuspendu);
                    }
                }

                // The collected products are removed from the same list the caller holds.
                if (listeProduitsASupprimer.Count != 0)
                {
                    foreach (ProduitDroitsSuspendus produit in listeProduitsASupprimer)
                    {
                        listeProduitDroitsSuspendus.Remove(produit);
                    }
                }
            }
        }

        /// <summary>
        /// Est entrée suspendue période à zero
        /// </summary>
        /// <param name="droitsSuspendusEntrees">Droits suspendus entrée</param>
        /// <returns>Faux vrai</returns>
        private static bool EstEntreeSuspenduePeriodeAZero(DroitsSuspendusEntrees droitsSuspendusEntrees)
        {
            // A null entries part counts as all zero.
            bool estASupp = true;

            if (droitsSuspendusEntrees != null)
            {
                if (droitsSuspendusEntrees.VolumeProduit != decimal.Zero ||
                    droitsSuspendusEntrees.AchatsReintegrations != decimal.Zero ||
                    droitsSuspendusEntrees.AutresEntrees != decimal.Zero ||
                    !EstMouvementsTemporairesAZero(droitsSuspendusEntrees.MouvementsTemporaires) ||
                    !EstReplacementAZero(droitsSuspendusEntrees.Replacements) ||
                    !EstMouvementInterneAZero(droitsSuspendusEntrees.MouvementsInternes))
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est mouvements temporaires à zero
        /// </summary>
        /// <param name="mouvementsTemporaires">Mouvements temporaires</param>
        /// <returns>Faux vrai</returns>
        private static bool EstMouvementsTemporairesAZero(MouvementsTemporaires mouvementsTemporaires)
        {
            // A null part counts as zero; otherwise all four buckets must be zero.
            bool estASupp = true;

            if (mouvementsTemporaires != null)
            {
                if (mouvementsTemporaires.DistillationAFacon != decimal.Zero ||
                    mouvementsTemporaires.Embouteillage != decimal.Zero ||
                    mouvementsTemporaires.Relogement != decimal.Zero ||
                    mouvementsTemporaires.TravailAFacon != decimal.Zero)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est réplacement à zero
        /// </summary>
        /// <param name="replacements">Réplacements des droits suspendus</param>
        /// <returns>Faux vrai</returns>
        private static bool EstReplacementAZero(DroitsSuspendusEntreesReplacements replacements)
        {
            // A replacement list with lines counts as non-zero even when every line's volume is
            // zero.
            return replacements == null || replacements.Replacements.IsNullOrEmpty();
        }

        /// <summary>
        /// Est mouvement internes à zero
        /// </summary>
        /// <param name="mvtInterne">mouvement interne</param>
        /// <returns>Faux vrai</returns>
        private static bool EstMouvementInterneAZero(
            DroitsSuspendusEntreesMouvementsInternes mvtInterne)
        {
            // Null counts as zero.
            bool estASupp = true;

            if (mvtInterne != null)
            {
                // Detail lines count as non-zero even if their volumes add up to zero.
                if (mvtInterne.IntegrationVCIAgree != decimal.Zero ||
                    mvtInterne.Manipulations != decimal.Zero ||
                    mvtInterne.RepliDeclaTransfChgtAppellationDetail.Count != 0 ||
                    mvtInterne.RepliDeclassementTransfertChangementAppellation !=
                    decimal.Zero)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est sortie période à zero
        /// </summary>
        /// <param name="sortiesPeriode">Sorties période</param>
        /// <returns>Est sortie période à zero </returns>
        private static bool EstSortiePeriodeAZero(DroitsSuspendusSorties sortiesPeriode)
        {
            // Null counts as zero; CRD sales, duty-free exits and annualised sales must all be
            // zero.
            bool estASupp = true;

            if (sortiesPeriode != null)
            {
                if (sortiesPeriode.VentesFranceCRDAcquittes != decimal.Zero ||
                    !EstSortiesSansPaiementDroitsAZero(
                        sortiesPeriode.SortiesSansPaiementDroits) ||
                    !EstSortiesAnnualiseesAZero(
                        sortiesPeriode.VentesFranceCRDSuspendus))
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est sorties sans paiement droits à zero
        /// </summary>
        /// <param name="sortiesSansPaiementDroits">Sorties sans paiement droits</param>
        /// <returns>Faux vrais</returns>
        private static bool EstSortiesSansPaiementDroitsAZero(
            DroitsSuspendusSortiesSansPaiementDroits sortiesSansPaiementDroits)
        {
            // Every duty-free bucket and both sub-parts must be zero.
            bool estASupp = true;

            if (sortiesSansPaiementDroits != null)
            {
                if (sortiesSansPaiementDroits.SortiesDefinitives != decimal.Zero ||
                    sortiesSansPaiementDroits.ConsommationFamilialeDegustation !=
                    decimal.Zero ||
                    sortiesSansPaiementDroits.AutresSorties != decimal.Zero ||
                    !EstSortieMouvementsinternesAZero(
                        sortiesSansPaiementDroits.MouvementsInternes) ||
                    !EstMouvementsTemporairesAZero(
                        sortiesSansPaiementDroits.MouvementsTemporaires))
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est sorties annualisées à zéro
        /// </summary>
        /// <param name="sortiesAnnualisees">Sorties annualisées</param>
        /// <returns>Faux vrais</returns>
        private static bool EstSortiesAnnualiseesAZero(SortiesAnnualisees sortiesAnnualisees)
        {
            // Null or zero in both years counts as zero.
            return sortiesAnnualisees == null || (sortiesAnnualisees.AnneeCourante == decimal.Zero && sortiesAnnualisees.AnneePrecedente == decimal.Zero);
        }

        /// <summary>
        /// Est sorties mouvements internes à zero
        /// </summary>
        /// <param name="mvtInterne">Mouvement internes</param>
        /// <returns>Faux vrais</returns>
        private static bool EstSortieMouvementsinternesAZero(
            DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes mvtInterne)
        {
            // All four internal exit buckets must be zero.
            bool estASupp = true;

            if (mvtInterne != null)
            {
                if (mvtInterne.ReplisDeclassementTransfertChangementAppellation !=
                        decimal.Zero ||
                    mvtInterne.FabricationAutreProduit != decimal.Zero ||
                    mvtInterne.AutresMouvementsInternes != decimal.Zero ||
                    mvtInterne.RevendicationVCI != decimal.Zero)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Supprimer les stocks à zero en acquitté
        /// </summary>
        /// <param name="droitsAcquittes">Droits acquittes</param>
        private static void SupprimerStockAZeroEnAcquitte(List<ProduitDroitsAcquittes> droitsAcquittes)
        {
            // The same two-pass removal as for suspended products, with the acquitted buckets.
            if (droitsAcquittes != null)
            {
                bool estASupp;
                List<ProduitDroitsAcquittes> listeProduitsASupprimer = new List<ProduitDroitsAcquittes>();

                foreach (ProduitDroitsAcquittes produitDroitsAcquittes in droitsAcquittes)
                {
                    estASupp = true;

                    if (produitDroitsAcquittes.BalanceStock != null)
                    {
                        // Stocks, purchases, other entries, other exits, replacements and sales
                        // must all be zero for removal.
                        if (produitDroitsAcquittes.BalanceStock.StockDebutPeriode != decimal.Zero ||
                            produitDroitsAcquittes.BalanceStock.StockFinPeriode != decimal.Zero ||
                            !EstEntreesPeriodeAcquitteAZero(produitDroitsAcquittes.BalanceStock.EntreesPeriode) ||
                            !EstSortiesPeriodeAcquitteAZero(produitDroitsAcquittes.BalanceStock.SortiesPeriode))
                        {
                            estASupp = false;
                        }
                    }

                    if (estASupp)
                    {
                        listeProduitsASupprimer.Add(produitDroitsAcquittes);
                    }
                }

                // The products are removed after the scan.
                if (listeProduitsASupprimer.Count != 0)
                {
                    foreach (ProduitDroitsAcquittes produitDroitAcquitte in listeProduitsASupprimer)
                    {
                        droitsAcquittes.Remove(produitDroitAcquitte);
                    }
                }
            }
        }

        /// <summary>
        /// Est entrées période acquitté à zero
        /// </summary>
        /// <param name="entreePeriode">Entrée période</param>
        /// <returns>Faux vrais</returns>
        private static bool EstEntreesPeriodeAcquitteAZero(DroitsAcquittesEntrees entreePeriode)
        {
            // A null entries part counts as zero.
            bool estASupp = true;

            if (entreePeriode != null)
            {
                if (entreePeriode.Achats != decimal.Zero || entreePeriode.AutresEntrees != decimal.Zero)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Est sorties période acquitté à zero
        /// </summary>
        /// <param name="sortiePeriode">Sortie période</param>
        /// <returns>Faux vrais</returns>
        private static bool EstSortiesPeriodeAcquitteAZero(DroitsAcquittesSorties sortiePeriode)
        {
            // A null exits part counts as zero.
            bool estASupp = true;

            if (sortiePeriode != null)
            {
                if (sortiePeriode.AutresSorties != decimal.Zero ||
                    sortiePeriode.ReplacementSuspension != decimal.Zero ||
                    sortiePeriode.Ventes != decimal.Zero)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Supprimer les stocks capsule à zero
        /// </summary>
        /// <param name="listeCompteCrd">Liste des comptes crd</param>
        private static void SupprimerStockAZeroCapsule(List<CompteCRD> listeCompteCrd)
        {
            // One buffer list is reused for every account and cleared at the start of each one.
            bool estASupp;
            List<CompteCRDCentilisation> listeCentilisationsASupprimer = new List<CompteCRDCentilisation>();

            foreach (CompteCRD crd in listeCompteCrd)
            {
                // Cleared for each account, so lines from one account are never removed from
                // another.
                listeCentilisationsASupprimer.Clear();

                foreach (CompteCRDCentilisation centilisation in crd.Centilisation)
                {
                    estASupp = true;

                    // A line is kept when either stock or any capsule entry or exit is non-zero.
                    if (centilisation.StockDebutPeriode != 0 || centilisation.StockFinPeriode != 0 ||
                        !EstStockAZeroEntreeCapsule(centilisation.EntreesCapsules) || !EstStockAZeroSortieCapsule(centilisation.SortiesCapsules))
                    {
                        estASupp = false;
                    }

                    if (estASupp)
                    {
                        listeCentilisationsASupprimer.Add(centilisation);
                    }
                }

                foreach (CompteCRDCentilisation centilisation in listeCentilisationsASupprimer)
                {
                    crd.Centilisation.Remove(centilisation);
                }
            }

            // Accounts left with no line are removed, including those that had none from the
            // start.
            listeCompteCrd.RemoveAll(crd => crd.Centilisation.Count == 0);
        }

        /// <summary>
        /// Est stock à zero entrée capsule
        /// </summary>
        /// <param name="entreeCapsule">Entrée capsule</param>
        /// <returns>Faux vrais</returns>
        private static bool EstStockAZeroEntreeCapsule(Entreescapsules entreeCapsule)
        {
            // A null entry part counts as zero; purchases, surpluses and returns must all be zero.
            bool estASuprr = true;

            if (entreeCapsule != null)
            {
                if (entreeCapsule.Achats != 0 || entreeCapsule.Excedents != 0 || entreeCapsule.Retours != 0)
                {
                    estASuprr = false;
                }
            }

            return estASuprr;
        }

        /// <summary>
        /// Est stock à zéro sortie capsule
        /// </summary>
        /// <param name="sortieCapsule">Sortie capsule</param>
        /// <returns>Faux vrais</returns>
        private static bool EstStockAZeroSortieCapsule(Sortiescapsules sortieCapsule)
        {
            // A null exit part counts as zero; destructions, missing items and uses must all be
            // zero.
            bool estASupp = true;

            if (sortieCapsule != null)
            {
                if (sortieCapsule.Destructions != 0 || sortieCapsule.Manquants != 0 || sortieCapsule.Utilisations != 0)
                {
                    estASupp = false;
                }
            }

            return estASupp;
        }

        /// <summary>
        /// Donner le volume sorti sens mouvement + mouvement partage
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="vinAlc">Vin alcool</param>
        /// <returns>Volume sortie sans partage ou avec partage</returns>
        private static decimal DonnerVolumeSortie(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
        {
            // Forwards to DematerialisationRules, so the exit volume is computed the same way
            // everywhere in this class.
            return DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
        }

        /// <summary>
        /// Ajouter ReplisDeclassementTransfertChangementAppellation Détail
        /// </summary>
        /// <param name="mouvementsInternes">Mouvements internes</param>
        /// <param name="volume">Volume en entrée</param>
        /// <param name="typeMvt">Type de mouvement d'entrée (valeurs de TypeMvtRepDecTraType codées en DRM-XML)</param>
        private static void AjouterReplisDeclassementTransfertChangementAppellationDetail(DroitsSuspendusEntreesMouvementsInternes mouvementsInternes,
                                                                                         decimal volume,
                                                                                         TypeMvtRepDecTraType typeMvt)
        {
            // There is one detail line per TypeMvt; later volumes of the same type accumulate on
            // it.
            var repli =
                mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Find(
                    x => x.TypeMvt == typeMvt);
            // The first volume of a type creates and registers its line.
            if (repli == null)
            {
                repli = new RepliDeclaTransfChgtAppellationDetail { TypeMvt = typeMvt };
                mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Add(repli);
            }
            // Two ChAfSp entries of 4 and 6 give one ChAfSp line of 10.
            repli.Volume += volume;
        }
        #endregion
        #endregion
        #endregion

    }
}
