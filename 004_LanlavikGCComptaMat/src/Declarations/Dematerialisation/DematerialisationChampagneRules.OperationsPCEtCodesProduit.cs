using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe des règles métiers dématérialisation Champagne
    /// </summary>
    public static partial class DematerialisationChampagneRules
    {
        /// <summary>
        /// Donnes le code de destination de ventilation d'une itération selon les règles de destination de ventilation
        /// </summary>
        /// <param name="iteration">Itération BALAN en cours de traitement</param>
        /// <param name="codeOperation">Code opération à tester</param>
        /// <returns>Code de destination de ventilation</returns>
        private static DRMDematChampagneCst.DestinationVentilationEnum DonnerDestinationVentilation(DRMBalanceIterationBALAN iteration, String codeOperation, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Operations ending with the exposure-for-control or circle general-channel suffix are
            // never split by destination, whatever the movement nature is.
            if (codeOperation.EndsWith(DRMDematChampagneCst.OperationSuffixe.MiseExpositionControle.GetDataValue(), StringComparison.OrdinalIgnoreCase) || codeOperation.EndsWith(DRMDematChampagneCst.OperationSuffixe.ExpedientCircuitGeneCercleChampagne.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematChampagneCst.DestinationVentilationEnum.Aucune;
            }

            // On applique le même traitement que pour la ventilation des mouvements de vol unitaire
            if (MvtComptaMatRules.EstVenteRCA(iteration.NatureMvt))
            {
                switch (EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatNature>(iteration.NatureMvt))
                {
                    case ParametreCst.MvtComptaMatNature.VenteSurMarcheFranceConsommationInterne:
                    case ParametreCst.MvtComptaMatNature.VenteSurMarcheFranceDegustationsGratuites:
                    case ParametreCst.MvtComptaMatNature.VenteSurMarcheFranceEchantillons:
                    case ParametreCst.MvtComptaMatNature.VenteCaveACaveFR:
                        return DRMDematChampagneCst.DestinationVentilationEnum.France;
                    case ParametreCst.MvtComptaMatNature.VenteHorsCEEFret:
                    case ParametreCst.MvtComptaMatNature.VentePaysTiersHorsAchatLocal:
                        return DRMDematChampagneCst.DestinationVentilationEnum.HorsUE;
                    case ParametreCst.MvtComptaMatNature.VenteAlIntracommunautaireFret:
                    case ParametreCst.MvtComptaMatNature.VenteCaveACaveCEE:
                        return DRMDematChampagneCst.DestinationVentilationEnum.UE;
                    default:
                        break;
                }

                return DRMDematChampagneCst.DestinationVentilationEnum.Aucune;
            }
            else
            {
                // On détermine le type de vente pour le départ et le déclassement.
                // Si le pays de taxation est la France, c'est une VENTE ou CONSOMMATION INTERNE. Sinon si l'union européenne on utilise la rubrique export UE, sinon on utilise la rubrique PAYS TIERS.
                if (String.IsNullOrWhiteSpace(iteration.PaysTaxation))
                {
                    return DRMDematChampagneCst.DestinationVentilationEnum.France;
                }

                // If the country cannot be loaded, the movement is left unsplit (Aucune) rather
                // than guessed.
                var paysTaxation = fournisseurDonnees.DonnerPays(iteration.PaysTaxation);
                if (!paysTaxation.IsSuccess)
                {
                    return DRMDematChampagneCst.DestinationVentilationEnum.Aucune;
                }

                if (PaysRules.EstCodeIsoFrance(paysTaxation.Value.Id))
                {
                    return DRMDematChampagneCst.DestinationVentilationEnum.France;
                }

                // EU membership is checked at the movement date, so a country that joined or left
                // the EU is classed by its status on that date.
                if (PaysRules.EstPaysUE(paysTaxation.Value, iteration.Dt))
                {
                    return DRMDematChampagneCst.DestinationVentilationEnum.UE;
                }

                return DRMDematChampagneCst.DestinationVentilationEnum.HorsUE;
            }
        }

        /// <summary>
        /// Traiter la ligne du gère PC dans la balance des stocks
        /// </summary>
        /// <param name="produitChampagne">Produit Champagne courant</param>
        /// <param name="iteration">Mvt balan à traiter</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Indique si on est dans la procédure du contrôle du paramétrage</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult TraiterLignePC(DRMProduitChampagne produitChampagne, DRMBalanceIterationBALAN iteration, RapportErreurDematerialisation rapportErreur, Boolean estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            Requires.NotNull(produitChampagne, "produitChampagne");

            BusinessResult operation = new BusinessResult();
            // The stock balance is created on first use, so the handlers below can assume it
            // exists.
            if (produitChampagne.BalanceStocks == null)
            {
                produitChampagne.BalanceStocks = CreerBalancesStockPC();
            }

            // Only stock lines and movement lines are added to the balance. Other line natures
            // still get their input/output register tag set below.
            if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin)
            {
                operation.Merge(TraiterLignePCStock(produitChampagne, iteration));
            }
            else if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin)
            {
                operation.Merge(TraiterLignePCMvt(produitChampagne, iteration, rapportErreur, estControleParametres, fournisseurDonnees));
            }

            // This runs for every line nature and after the balance handling.
            RenseignerBaliseRegistreES(iteration);

            return operation;
        }

        /// <summary>
        /// Déterminer si un opération est à traiter avec observation
        /// </summary>
        /// <param name="operationSuffixe">Suffixe d'opération</param>
        /// <returns>False / Vrai</returns>
        private static Boolean EstOperationAvecObservation(DRMDematChampagneCst.OperationSuffixe operationSuffixe)
        {
            // These suffixes are the operations that carry an observation.
            switch (operationSuffixe)
            {
                // Champagne sortie de production, expédient circuit géné bouteille
                case DRMDematChampagneCst.OperationSuffixe.ExpedientCircuitGeneBouteilleChampagne:
                // Champagne sortie de production, expédient circuit géné magnom
                case DRMDematChampagneCst.OperationSuffixe.ExpedientCircuitGeneMagnumChampagne:
                // Champagne sortie de production, expédient circuit géné autres contenants
                case DRMDematChampagneCst.OperationSuffixe.ExpedientCircuitGeneAutreContenantChampagne:
                // Champagne sortie de production, expédient circuit géné cercle
                case DRMDematChampagneCst.OperationSuffixe.ExpedientCircuitGeneCercleChampagne:
                // Mise à exposition pour contrôle
                case DRMDematChampagneCst.OperationSuffixe.MiseExpositionControle:
                // Champagne entrée circuit général autre, CD acquittés origine de France
                case DRMDematChampagneCst.OperationSuffixe.AcquisitionControleRammanageAutreContenant:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Donnes la ligne CodeBaliseEnum d'un mouvement de balance des stocks
        /// </summary>
        /// <param name="iteration">Mvt en cours d'identification</param>
        /// <returns>CodeBaliseEnum</returns>
        private static CodeBaliseEnum? DonnerCodeBaliseStock(DRMBalanceIterationBALAN iteration)
        {
            // Balise des droits suspendus si la détention des droits est suspendue
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_SUSPENDUS;
            }

            return CodeBaliseEnum.BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_ACQUITTES;
        }

        /// <summary>
        /// Créer une ligne opérazation
        /// </summary>
        /// <param name="balanceStocks">Balance des stocks</param>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="codeProduit">Code produit</param>
        /// <param name="codeOperation">Code de l'opération</param>
        /// <returns>Résultat métier</returns>
        [SuppressMessage("Design", "CA1062: Validate can't be null", Justification = "Validé dans la méthode")]
        internal static BusinessResult<DRMOperation> CreerLigneOperationPC(DRMProduitChampagneBalanceStocks balanceStocks, DRMBalanceIterationBALAN iteration, string codeProduit, DRMDematChampagneCst.OperationSuffixe codeOperation)
        {
            BusinessResult<DRMOperation> operation = new BusinessResult<DRMOperation>();

            var nouvelleOperation = new DRMOperation()
            {
                CodeOperation = DonnerCodeOperation(codeProduit, codeOperation),
            };
            operation.Value = nouvelleOperation;

            // Ajout de l'opération à la liste des entrées / sorties en cours
            if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                if (balanceStocks.EntreesPeriode == null)
                {
                    balanceStocks.EntreesPeriode = new List<DRMOperation>();
                }
                // Only this suffix records the acquittal month and year on the entry.
                // RechercherOperationPCReplacement relies on these fields to keep one line per
                // taxation month for the same code.
                if (codeOperation == DRMDematChampagneCst.OperationSuffixe.AcquisitionControleRammanageAutreContenant)
                {
                    if (iteration.DateAcquittement.HasValue)
                    {
                        nouvelleOperation.MoisTaxation = iteration.DateAcquittement.Value.Month;
                        nouvelleOperation.AnneeTaxation = iteration.DateAcquittement.Value.Year;
                    }
                }
                balanceStocks.EntreesPeriode.Add(operation.Value);
            }
            else
            {
                if (balanceStocks.SortiesPeriode == null)
                {
                    balanceStocks.SortiesPeriode = new List<DRMOperation>();
                }
                balanceStocks.SortiesPeriode.Add(operation.Value);
            }

            return operation;
        }

        /// <summary>
        /// Créer un objet balance des stocks
        /// </summary>
        /// <returns>Nouvel objet balance des stocks</returns>
        internal static DRMProduitChampagneBalanceStocks CreerBalancesStockPC()
        {
            return new DRMProduitChampagneBalanceStocks();
        }

        /// <summary>
        /// Rechercher une ligne d'opération dans la balance des stocks
        /// </summary>
        /// <param name="balanceStocks">Balance des stocks</param>
        /// <param name="sens">Sens du mouvement</param>
        /// <param name="codeOperation">Code de l'opération</param>
        /// <returns>Opération trouvée</returns>
        internal static DRMOperation RechercherOperationPC(DRMProduitChampagneBalanceStocks balanceStocks, ParametreCst.MvtComptaMatSens sens, string codeOperation)
        {
            // Any direction other than an entry searches the exits list. A list that was never
            // created means nothing has been recorded yet, so null is returned.
            if (sens == ParametreCst.MvtComptaMatSens.Entree)
            {
                if (balanceStocks.EntreesPeriode == null)
                {
                    return null;
                }

                return balanceStocks.EntreesPeriode.FirstOrDefault((x) =>
                {
                    return string.Equals(x.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase);
                });
            }
            else
            {
                if (balanceStocks.SortiesPeriode == null)
                {
                    return null;
                }

                return balanceStocks.SortiesPeriode.FirstOrDefault((x) =>
                {
                    return string.Equals(x.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase);
                });
            }
        }

        /// <summary>
        /// Rechercher une ligne d'opération dans la balance des stocks
        /// </summary>
        /// <param name="produitChampagne">Produit champagne</param>
        /// <param name="operationSuffixe">Suffixe</param>
        /// <returns>Opération trouvée</returns>
        internal static DRMOperation RechercherOperationPCDepuisIteration(DRMProduitChampagne produitChampagne, DRMBalanceIterationBALAN iteration, DRMDematChampagneCst.OperationSuffixe suffixeOperation)
        {
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(produitChampagne, "produitChampagne");

            // The direction comes from the iteration's Sens text, so it has to convert to a
            // MvtComptaMatSens value.
            ParametreCst.MvtComptaMatSens sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(iteration.Sens);

            var codeOperation = DonnerCodeOperation(produitChampagne.CodeChampagne, suffixeOperation);

            // For this suffix, lines are looked up by code and by taxation month, matching how
            // CreerLigneOperationPC stores them. Other suffixes are looked up by code and
            // direction only.
            if (suffixeOperation == DRMDematChampagneCst.OperationSuffixe.AcquisitionControleRammanageAutreContenant)
            {
                return RechercherOperationPCReplacement(produitChampagne.BalanceStocks, iteration, suffixeOperation, codeOperation);
            }

            return RechercherOperationPC(produitChampagne.BalanceStocks, sens, codeOperation);
        }

        /// <summary>
        /// Rechercher une ligne d'opération dans la balance des stocks pour une opération de replacement
        /// </summary>
        /// <param name="balanceStocks">Balance des stocks</param>
        /// <param name="iteration">Iteration balan</param>
        /// <param name="operationSuffixe">Suffixe de l'opération</param>
        /// <param name="codeOperation">Code à rechercher</param>
        /// <returns>Opération trouvée</returns>
        internal static DRMOperation RechercherOperationPCReplacement(DRMProduitChampagneBalanceStocks balanceStocks, DRMBalanceIterationBALAN iteration, DRMDematChampagneCst.OperationSuffixe suffixeOperation, string codeOperation)
        {
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(balanceStocks, "balanceStocks");

            if (suffixeOperation == DRMDematChampagneCst.OperationSuffixe.AcquisitionControleRammanageAutreContenant)
            {
                if (balanceStocks.EntreesPeriode == null)
                {
                    return null;
                }

                // Without an acquittal date there is no month and year to compare, so no existing
                // line can be matched.
                if (!iteration.DateAcquittement.HasValue)
                {
                    return null;
                }

                // The match needs the same operation code plus the same month and year of
                // taxation. An entry stored without taxation month or year never matches here, so
                // a movement with an acquittal date then opens a new line instead of adding to
                // that entry.
                return balanceStocks.EntreesPeriode.FirstOrDefault((x) =>
                {
                    if (string.Equals(x.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase))
                    {
                        if (x.MoisTaxation.HasValue)
                        {
                            if (x.MoisTaxation.Value == iteration.DateAcquittement.Value.Month)
                            {
                                if (x.AnneeTaxation.HasValue)
                                {
                                    return x.AnneeTaxation.Value == iteration.DateAcquittement.Value.Year;
                                }
                            }
                        }
                    }

                    return false;
                });
            }

            return null;
        }

        /// <summary>
        /// Donnes le code produit du produit Champenois en fonction de l'itération dans la balan
        /// </summary>
        /// <param name="iteration">Itération</param>
        /// <param name="rapportErreur">Rapport d'erreur pour les erreurs non critiques</param>
        /// <returns>Référence non trouvée</returns>
        internal static BusinessResult<string> DonnerCodeProduitProduitChampenois(DRMBalanceIterationBALAN iteration, RapportErreurDematerialisation rapportErreur, Dictionary<string, decimal> dicoProduitChampenoisNonGere)
        {
            Requires.NotNull(iteration, "iteration");
            BusinessResult<string> operation = new BusinessResult<string>();

            string code = "";
            // Wine or alcohol is tested first, so a line that is both wine or alcohol and derived
            // product is coded as wine.
            if (EstVinAlc(iteration))
            {
                code = DonnerCodeProduitVinAlcool(iteration);
            }
            else if (iteration.TypeMvtProduit.Equals(ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.Ordinal))
            {
                code = DonnerCodeProduitDerive(iteration);
            }
            // Stock lines with no product code are not reported as errors; their quantity is added
            // per product into dicoProduitChampenoisNonGere. Only movement lines get a blocking
            // error entry.
            if (String.IsNullOrWhiteSpace(code))
            {
                // The key used for reporting is the derived product for derived movements and the
                // product code otherwise, so a derived product and a wine sharing a code stay
                // separate.
                string produit = iteration.TypeMvtProduit.Equals(ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.Ordinal) ? iteration.ProduitDerive : iteration.ProduitCode;
                if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin)
                {
                    ErreurDematerialisation erreurDematerialisation = new ErreurDematerialisation();
                    erreurDematerialisation.Bloquant = true;
                    erreurDematerialisation.CodeArticle = produit;
                    erreurDematerialisation.DateMouvement = iteration.Dt;
                    erreurDematerialisation.RaisonRejet = ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.ErreurGenerationCodeProduit, erreurDematerialisation.CodeArticle, iteration.ReferencePiece);
                    erreurDematerialisation.Sens = iteration.Sens;
                    erreurDematerialisation.Reference = iteration.ReferencePiece;
                    rapportErreur.Erreurs.Add(erreurDematerialisation);
                }
                else
                {
                    if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin)
                    {
                        // The quantity is merged into the result before it is added, so a failed
                        // quantity calculation still shows up in the returned result.
                        var quantiteNonGere = DonnerPCQuantite(iteration.VolEffEntree, Convert.ToDecimal(iteration.Quantite), iteration.TypeMvtProduit.GetValueOfEnum<ParametreCst.MvtComptaMatType>(), iteration.TypeContenant.GetValueOfEnum<ParametreCst.TypeContenant>(), iteration.Centilisation);
                        operation.Merge(quantiteNonGere);

                        // The quantity is added into the existing entry, so several stock lines
                        // for one uncoded product give a single total, e.g. 120 and 30 give 150.
                        if (dicoProduitChampenoisNonGere.ContainsKey(produit))
                        {
                            dicoProduitChampenoisNonGere[produit] += quantiteNonGere.Value;
                        }
                        else
                        {
                            dicoProduitChampenoisNonGere.Add(produit, quantiteNonGere.Value);
                        }
                    }
                }
            }
            else
            { operation.Value = code; }

            return operation;
        }

        /// <summary>
        /// Donnes le code produit d'un produit dérivé à partir d'une itération balan
        /// </summary>
        /// <param name="iteration">Iteration balan</param>
        /// <returns>Code dérivé inconnu</returns>
        private static string DonnerCodeProduitDerive(DRMBalanceIterationBALAN iteration)
        {
            // Every derived-product code starts with this prefix, except liqueur, which uses the
            // circle wine prefix.
            string code = DRMDematChampagneCst.CodesProduitsDerives.ProduitDerivePrefixe;

            // Two different derived products share the yield-overrun suffix.
            if (iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.ProduitDeposeEliminationTirage.GetDataValue(), StringComparison.Ordinal) || iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.ProduitDeposePriseMousse.GetDataValue(), StringComparison.Ordinal))
            {
                return code + DRMDematChampagneCst.CodesProduitsDerives.SuffixeDepassementRendement;
            }
            else if (iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.ProduitDeposePriseMousseDemiMuselet.GetDataValue(), StringComparison.Ordinal))
            {
                return code + DRMDematChampagneCst.CodesProduitsDerives.SuffixeBVD;
            }
            else if (iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.ProduitFlotage.GetDataValue(), StringComparison.Ordinal))
            {
                return code + DRMDematChampagneCst.CodesProduitsDerives.SuffixeLies;
            }
            else if (iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.ProduitRemueuseVolee.GetDataValue(), StringComparison.Ordinal))
            {
                return code + DRMDematChampagneCst.CodesProduitsDerives.SuffixeRebeches;
            }
            else if (EstProduitDeriveLiqueur(iteration))
            {
                return DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.CodesProduitsDerives.SuffixeLiqueur;
            }

            return string.Empty;
        }
        /// <summary>
        /// fonction permettant de récupérer le code produit à affecter
        /// </summary>
        /// <param name="iteration">itération courante de la boucle balan</param>
        /// <returns>le code produit pour ce mouvement</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static string DonnerCodeProduitVinAlcool(DRMBalanceIterationBALAN iteration)
        {
            // Wine for Champagne production or reserve gets a code only when it is in bulk.
            // Otherwise the result is empty, which becomes an uncoded product.
            if (EstVinPourElaborationChampagneOuReserve(iteration))
            {
                if (EstVrac(iteration))
                {
                    return DonnerCodeProduitCercleChampagne(iteration);
                }
            }
            else
            {
                if (EstChampagneLoge(iteration))
                {
                    return DonnerCodeProduitChampagneLoge(iteration);
                }
                else if (EstAutreAppellationChampenoise(iteration))
                {
                    return DonnerCodeAutresAppellationsChampenoises(iteration);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// fonction permettant de générer un code produit à partir d'un premier code (celui du produit), des fonctions de sélection et d'une iteration
        /// </summary>
        /// <param name="listeMethodes">Liste des méthodes de calcul du code produit selon les caractéristiques de l'iteration</param>
        /// <param name="code">le code représentant le produit champenois</param>
        /// <param name="iteration">l'itération actuelle du balan</param>
        /// <returns>le code produit (par exemple : V_DD) à partir d'une fonction de calcul</returns>
        [SuppressMessage("Design", "CA1062: Validate arguments of public methods", Justification = "Valeurs nulles traitées")]
        private static string CreerCodeProduit(List<MethodeCodeSelection> listeMethodes, String code, DRMBalanceIterationBALAN iteration)
        {
            // Alloue une chaîne suffisante pour contenir les suffixes possibles sans redimensionnement
            // A modifier si des codes produits plus longs apparaissent
            StringBuilder codeComposite = new StringBuilder(11);

            // Ajoute le préfixe
            codeComposite.Append(code);

            // Pour chaque méthode
            foreach (MethodeCodeSelection methode in listeMethodes)
            {
                // Invoque la méthode avec l'itération
                string suffixe = methode(iteration);

                // Suffixe impossible à déterminer ?
                if (String.IsNullOrEmpty(suffixe))
                {
                    return String.Empty;
                }

                // Ajoute le suffixe
                codeComposite.Append(suffixe);
            }

            // Retourne le résultat
            return codeComposite.ToString();
        }

        private static string DonnerCodeAutresAppellationsChampenoises(DRMBalanceIterationBALAN iteration)
        {
            // The suffix order sets the code layout: duty status with underscore, container,
            // colour, appellation.
            return CreerCodeProduit(new List<MethodeCodeSelection>
            {
                DonnerSuffixeDetentionDroit,
                DonnerSuffixeContenantAutresAppellations,
                DonnerSuffixeCouleurAutresAppellations,
                DonnerSuffixeAutresAppellations
            }, DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.AutresAppellationsChampenoises, iteration);
        }

        private static string DonnerSuffixeAutresAppellations(DRMBalanceIterationBALAN iteration)
        {
            if (Object.Equals(iteration.InaoAppellationCode, ParametreCst.InaoAppellation.AOP_ROSE_DE_RICEYS))
            {
                return DRMDematChampagneCst.SuffixeAutresAppellationsVinAlcool.RoseRiceys;
            }

            if (Object.Equals(iteration.InaoAppellationCode, ParametreCst.InaoAppellation.AOP_COTEAUX_CHAMPENOIS))
            {
                return DRMDematChampagneCst.SuffixeAutresAppellationsVinAlcool.CoteauxChamp;
            }

            return String.Empty;
        }

        private static string DonnerSuffixeCouleurAutresAppellations(DRMBalanceIterationBALAN iteration)
        {
            // Rosé des Riceys must be rosé. Any other colour leaves it without a code.
            if (Object.Equals(iteration.InaoAppellationCode, ParametreCst.InaoAppellation.AOP_ROSE_DE_RICEYS) && !String.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
            {
                return String.Empty;
            }

            if (String.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rouge, StringComparison.Ordinal))
            {
                return DRMDematChampagneCst.CouleurAutresAppellation.Rouge;
            }

            if (String.Equals(iteration.Couleur, ParametreCst.CouleurCode.Rose, StringComparison.Ordinal))
            {
                return DRMDematChampagneCst.CouleurAutresAppellation.Rose;
            }

            if (String.Equals(iteration.Couleur, ParametreCst.CouleurCode.Blanc, StringComparison.Ordinal))
            {
                return DRMDematChampagneCst.CouleurAutresAppellation.Blanc;
            }

            return String.Empty;
        }

        private static string DonnerSuffixeContenantAutresAppellations(DRMBalanceIterationBALAN iteration)
        {
            // Duty-paid wine in casks has no code among the other appellations.
            if (String.Equals(iteration.TypeContenant, ParametreCst.TypeContenant.CERCLE.GetDataValue(), StringComparison.Ordinal) && String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                return String.Empty;
            }

            if (String.Equals(iteration.TypeContenant, ParametreCst.TypeContenant.CERCLE.GetDataValue(), StringComparison.Ordinal))
            {
                return DRMDematChampagneCst.ContenantAutresAppellation.Cercle;
            }

            // The centilisation is compared exactly against the known sizes. Any other size,
            // including unset, falls to "other containers".
            if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Demie)
            {
                return DRMDematChampagneCst.ContenantAutresAppellation.Demies;
            }

            if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Bouteille)
            {
                return DRMDematChampagneCst.ContenantAutresAppellation.Bouteilles;
            }

            if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Magnum)
            {
                return DRMDematChampagneCst.ContenantAutresAppellation.Magnum;
            }

            if (iteration.Centilisation == DRMDematChampagneCst.ContenantCentilisation.Quart)
            {
                return DRMDematChampagneCst.ContenantAutresAppellation.Quart;
            }

            return DRMDematChampagneCst.ContenantAutresAppellation.AutresContenants;
        }

        private static string DonnerSuffixeDetentionDroit(DRMBalanceIterationBALAN iteration)
        {
            if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // The underscore separates the duty status from the container suffix that follows.
                return DRMDematChampagneCst.SuffixeDetentionDroit.Acquittes + "_";
            }

            if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal))
            {
                return DRMDematChampagneCst.SuffixeDetentionDroit.Suspendus + "_";
            }

            // An unknown duty status leaves the product without a code.
            return String.Empty;
        }
    }
}
