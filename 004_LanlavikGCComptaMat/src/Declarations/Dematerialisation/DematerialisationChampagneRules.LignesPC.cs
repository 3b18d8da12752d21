/*
 * Maps champagne balance iterations (BALAN stock or movement lines and CAPSU capsule lines) to
 * operation suffixes and tag codes, keeps a list of per-product lines, and adds each iteration's
 * quantities into that product's BalanceStocks totals and DRMOperation entries. RechercherLignePC
 * and CreerLignePC provide the product line. TraiterLignePCStock feeds the opening stock.
 * TraiterLignePCMvt either sends inventory gaps to CumulerEcartInventairePC or finds or creates
 * the matching operation, tags the iteration and adds its quantity; outgoing lines are also split
 * into geographic buckets. Rule breaches go to a shared RapportErreurDematerialisation; helper
 * failures travel back as merged BusinessResult values, and the iteration itself is changed by
 * having CodeBalise and VentilationChampagne written to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Regroupement des règles de dématérialisation pour le champagne.
    /// </summary>
    public static partial class DematerialisationChampagneRules
    {
        /// <summary>
        /// Donne le suffixe opération CRD et la balise CRD pour une iteration du balan d'entrée.<br/>
        /// Balise CRD entrée :
        /// <list type="bullet">
        /// <item><description>Capsules d'achat : 723</description></item>
        /// <item><description>Capsules Réintégration : 725</description></item>
        /// <item><description>Inventaire : 724</description></item>
        /// </list>
        /// </summary>
        /// <param name="iteration">Iteration du balan d'entrée.</param>
        /// <returns>Le suffixe opération et la balise CRD pour cette iteration.</returns>
        internal static BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> DonnerSuffixeOperationEtBaliseCRDEntree(DRMBalanceIterationCAPSUDemat iteration)
        {
            // The checks run in order and the first match wins, so an iteration that counts as a
            // purchase is never tested for reintegration or inventory. Unlike the other two
            // predicates, this one receives the whole iteration rather than only NatureMvt.
            if (EstCapsuleAchat(iteration))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleAchat, CodeBaliseEnum.CapsulesAchatChampagne)
                };
            }
            if (EstCapsuleReintegration(iteration.NatureMvt))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleReintegration, CodeBaliseEnum.CapsulesReintegrationChampagne)
                };
            }
            if (EstCapsuleIventaire(iteration.NatureMvt))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleInventaire, CodeBaliseEnum.CapsulesInventaireChampagne)
                };
            }
            // An iteration that matches none of the three kinds is not rejected here. It comes
            // back as the Inconnu suffix and Inconnu tag, and no error is added to the result.
            return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
            {
                Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu, CodeBaliseEnum.Inconnu)
            };
        }

        /// <summary>
        /// Donne le suffixe opération CRD et la balise CRD pour une iteration du balan de sortie.<br/>
        /// Balise CRD sortie :
        /// <list type="bullet">
        /// <item><description>Capsules d'utilisation : 728</description></item>
        /// <item><description>Capsules Destruction : 726</description></item>
        /// <item><description>Inventaire : 727</description></item>
        /// </list>
        /// </summary>
        /// <param name="iteration">Iteration du balan de sortie.</param>
        /// <returns>Le suffixe opération et la balise CRD pour cette iteration.</returns>
        internal static BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> DonnerSuffixeOperationEtBaliseCRDSortie(DRMBalanceIterationCAPSUDemat iteration)
        {
            // These are the same first-match-wins checks as on the entry side, but they apply to
            // outgoing capsule kinds (use and destruction).
            if (EstCapsuleUtilisation(iteration.NatureMvt))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleUtilisation, CodeBaliseEnum.CapsulesUtilisationChampagne)
                };
            }
            if (EstCapsuleDestruction(iteration.NatureMvt))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleDestruction, CodeBaliseEnum.CapsulesDestructionChampagne)
                };
            }
            // This uses the same inventory predicate as the entry side. On the output side,
            // however, an inventory line maps to the CapsuleDestock suffix and tag rather than
            // CapsuleInventaire, so the method that is called decides which of the two applies.
            if (EstCapsuleIventaire(iteration.NatureMvt))
            {
                return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
                {
                    Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.CapsuleDestock, CodeBaliseEnum.CapsulesDestockChampagne)
                };
            }
            return new BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>>
            {
                Value = new Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>(DRMDematChampagneCst.OperationSuffixe.Inconnu, CodeBaliseEnum.Inconnu)
            };
        }

        /// <summary>
        /// Permet de créer une ligne de stock dans la liste des produits champenois.
        /// </summary>
        /// <param name="listeProduitsChampagne">Liste contenant les produits Champenois.</param>
        /// <param name="codeProduitCivc">Code produit Civc.</param>
        /// <param name="typeMvtId">Type du mouvement (Bouteille ou capsule).</param>
        /// <param name="typeContenantId">Type du contenant Champenois.</param>
        /// <param name="centilisation">Centilisation du contenant.</param>
        /// <returns>Une ligne du produit champenois.</returns>
        internal static BusinessResult<DRMProduitChampagne> CreerLignePC(List<DRMProduitChampagne> listeProduitsChampagne, string codeProduitCivc, MvtComptaMatType typeMvtId, TypeContenant typeContenantId, decimal centilisation)
        {
            // The product is filled in before its stock unit is known. If DonnerUniteStock fails,
            // the returned Value is a partly filled product that was never added to the list.
            BusinessResult<DRMProduitChampagne> result = new BusinessResult<DRMProduitChampagne>();
            result.Value = new DRMProduitChampagne();
            result.Value.CodeChampagne = codeProduitCivc;
            result.Value.TypeMvtId = typeMvtId;
            result.Value.TypeContenantId = typeContenantId;
            result.Value.Centilisation = centilisation;

            // The stock unit comes from the movement type, container type and centilisation
            // together, so a combination that DonnerUniteStock rejects stops the creation here.
            BusinessResult<UniteStock> uniteStockResult = DematerialisationChampagneRules.DonnerUniteStock(typeMvtId, typeContenantId, centilisation);
            result.Merge(uniteStockResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.UniteStock = uniteStockResult.Value;
            // The product is added only after every step has succeeded. No check is made for an
            // existing product with the same code, so calling this twice adds two lines.
            listeProduitsChampagne.Add(result.Value);
            return result;
        }

        /// <summary>
        /// Recherche d'une ligne de stock dans les produits champenois.
        /// </summary>
        /// <param name="produitsChampagne">Produits Champenois dans lequel rechercher.</param>
        /// <param name="codeProduit">Code article à rechercher.</param>
        /// <returns>Le produit champenois recherché.</returns>
        internal static BusinessResult<DRMProduitChampagne> RechercherLignePC(List<DRMProduitChampagne> produitsChampagne, string codeProduit)
        {
            // The comparison ignores case and returns the first match only. When nothing matches,
            // Value is null and the result carries no error, so callers tell "not found" apart by
            // the null.
            return new BusinessResult<DRMProduitChampagne>
            {
                Value = produitsChampagne.FirstOrDefault(x => string.Equals(x.CodeChampagne, codeProduit, StringComparison.OrdinalIgnoreCase))
            };
        }

        /// <summary>
        /// Traite une ligne PC pour la partie balance de stock.
        /// </summary>
        /// <param name="produitChampagne">Produit Champenois.</param>
        /// <param name="iteration">Ligne BALAN.</param>
        internal static BusinessResult TraiterLignePCStock(DRMProduitChampagne produitChampagne, DRMBalanceIterationBALAN iteration)
        {
            BusinessResult result = new BusinessResult();

            // The opening-stock line is always treated as incoming: only VolEffEntree is read and
            // converted. DonnerPCQuantite turns the volume and count into the product's unit,
            // using the movement type, container type and centilisation.
            BusinessResult<decimal> quantiteResult = DematerialisationChampagneRules.DonnerPCQuantite(iteration.VolEffEntree, System.Convert.ToDecimal(iteration.Quantite), iteration.TypeMvtProduit.GetValueOfEnum<MvtComptaMatType>(), iteration.TypeContenant.GetValueOfEnum<TypeContenant>(), iteration.Centilisation);
            result.Merge(quantiteResult);
            if (!result.IsSuccess)
            {
                return result;
            }
            // The tag is set before the totals change. If the quantity conversion above fails, the
            // iteration keeps no tag and the totals stay as they were.
            iteration.CodeBalise = DonnerCodeBaliseStock(iteration);
            // Two scales are kept side by side. StockDebutPeriode receives the converted quantity,
            // while the two Isavigne totals receive the raw effective volume and raw count.
            produitChampagne.BalanceStocks.StockDebutPeriode += quantiteResult.Value;
            produitChampagne.BalanceStocks.CumulVolumeEffIsavigne += iteration.VolEffEntree;
            produitChampagne.BalanceStocks.CumulQuantiteIsavigne += Convert.ToDecimal(iteration.Quantite);
            return result;
        }

        /// <summary>
        /// Traite une ligne PC pour la partie balance des mouvements.
        /// </summary>
        /// <param name="produitChampagne">Produit champenois.</param>
        /// <param name="iteration">Ligne BALAN.</param>
        /// <param name="rapportErreur">Rapport d'erreur dans lequel ajouter les erreurs.</param>
        /// <param name="estControleParametres">true pour le mode parametres, false pour le mode transmission.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        internal static BusinessResult TraiterLignePCMvt(DRMProduitChampagne produitChampagne, DRMBalanceIterationBALAN iteration, RapportErreurDematerialisation rapportErreur, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult result = new BusinessResult();

            // Sens is compared to the Entree data value without regard to case. Any other value,
            // including null, takes the else branch and is subtracted as an output.
            if (string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue<MvtComptaMatSens>(), StringComparison.OrdinalIgnoreCase))
            {
                // These raw totals are updated before any check that can fail. An iteration that
                // is later rejected, for example by a quantity conversion error, has already moved
                // them.
                produitChampagne.BalanceStocks.CumulVolumeEffIsavigne += iteration.VolEffEntree;
                produitChampagne.BalanceStocks.CumulQuantiteIsavigne += Convert.ToDecimal(iteration.Quantite);
            }
            else
            {
                produitChampagne.BalanceStocks.CumulVolumeEffIsavigne -= iteration.VolEffSortie;
                produitChampagne.BalanceStocks.CumulQuantiteIsavigne -= Convert.ToDecimal(iteration.Quantite);
            }

            // An inventory gap never creates or touches a DRMOperation. It is added only to the
            // product-level gap total, and the method returns whatever that step returns.
            if (EstEcartInventaire(iteration.NatureMvt))
            {
                result.Merge(DematerialisationChampagneRules.CumulerEcartInventairePC(iteration, produitChampagne, rapportErreur, estControleParametres));
                return result;
            }

            // Item1 of the tuple is the operation suffix and Item2 is the tag. Both depend on the
            // iteration and on the product.
            BusinessResult<Tuple<DRMDematChampagneCst.OperationSuffixe, CodeBaliseEnum>> suffixeOpResult = DematerialisationChampagneRules.DonnerSuffixeOperationEtBalise(iteration, produitChampagne);
            result.Merge(suffixeOpResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // The lookup uses the product, the iteration and the suffix. Several iterations with
            // the same key are therefore added into one operation instead of each getting its own.
            DRMOperation operationDrmChampagne = DematerialisationChampagneRules.RechercherOperationPCDepuisIteration(produitChampagne, iteration, suffixeOpResult.Value.Item1);
            if (operationDrmChampagne == null)
            {
                // Reporting an unknown operation does not stop processing. The code goes on to
                // create an operation with the Inconnu suffix and adds this iteration's quantity
                // to it.
                if (suffixeOpResult.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.Inconnu)
                {
                    AjouterErreurRapport(rapportErreur, !estControleParametres, iteration.Dt, iteration.ReferencePiece, iteration.ProduitCode, iteration.Sens.GetValueOfEnum<MvtComptaMatSens>(), ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.OperationInconnue));
                }
                // The acquittal date is checked only inside the "not found" branch. It is
                // therefore checked only for the iteration that creates the operation; later
                // iterations that join an existing operation are not checked.
                if (suffixeOpResult.Value.Item1 == DRMDematChampagneCst.OperationSuffixe.AlcoolisationAvecAcquittement)
                {
                    if (iteration.DateAcquittement == null)
                    {
                        AjouterErreurRapport(rapportErreur, !estControleParametres, iteration.Dt, iteration.ReferencePiece, iteration.ProduitCode, iteration.Sens.GetValueOfEnum<MvtComptaMatSens>(), ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.DateAcquittementNonRenseignee));
                    }
                }

                // The new operation is built from the product's BalanceStocks, the iteration, the
                // product code and the suffix. If it cannot be built, nothing below runs, and the
                // raw totals changed above stay changed.
                BusinessResult<DRMOperation> operationResult = DematerialisationChampagneRules.CreerLigneOperationPC(produitChampagne.BalanceStocks, iteration, produitChampagne.CodeChampagne, suffixeOpResult.Value.Item1);
                result.Merge(operationResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
                operationDrmChampagne = operationResult.Value;
            }

            // The tag is written whether the operation was found or newly created, so every
            // iteration that reaches this point ends up tagged.
            iteration.CodeBalise = suffixeOpResult.Value.Item2;

            // For suffixes that require an observation, a blank text only adds a report entry and
            // processing continues. A text that is present has XML special characters replaced and
            // is then appended to the operation's comment.
            if (EstOperationAvecObservation(suffixeOpResult.Value.Item1))
            {
                if (string.IsNullOrWhiteSpace(iteration.Observations))
                {
                    AjouterErreurRapport(rapportErreur, !estControleParametres, iteration.Dt, iteration.ReferencePiece, iteration.ProduitCode, iteration.Sens.GetValueOfEnum<MvtComptaMatSens>(), ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialisee.ObservationObligatoire));
                }
                else
                {
                    operationDrmChampagne.Commentaire = DematerialisationRules.CompleterObservations(operationDrmChampagne.Commentaire, DematerialisationChampagneRules.RemplacerCaracteresSpeciauxXML(iteration.Observations));
                }
            }

            MvtComptaMatType typeMvt = iteration.TypeMvtProduit.GetValueOfEnum<MvtComptaMatType>();
            TypeContenant typeContenant = iteration.TypeContenant.GetValueOfEnum<TypeContenant>();
            // The volume used follows the direction, with the same case-insensitive test as above:
            // VolEffEntree for an entry, VolEffSortie otherwise.
            BusinessResult<decimal> quantiteResult = DematerialisationChampagneRules.DonnerPCQuantite(string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue<MvtComptaMatSens>(), StringComparison.OrdinalIgnoreCase) ? iteration.VolEffEntree : iteration.VolEffSortie, Convert.ToDecimal(iteration.Quantite), typeMvt, typeContenant, iteration.Centilisation);
            result.Merge(quantiteResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Quantities add up across iterations. For example, two outgoing lines of 10 and 5
            // units that map to the same operation leave Quantite at 15.
            operationDrmChampagne.Quantite += quantiteResult.Value;

            // Here the test is made against Sortie explicitly. A Sens that is neither Entree nor
            // Sortie was subtracted as an output above, but it is skipped here and never assigned
            // a ventilation.
            if (string.Equals(iteration.Sens, MvtComptaMatSens.Sortie.GetDataValue<MvtComptaMatSens>(), StringComparison.OrdinalIgnoreCase))
            {
                DematerialisationChampagneRules.CumulerVentilationOperation(operationDrmChampagne, iteration, fournisseurDonnees);
            }

            return result;
        }

        /// <summary>
        /// Calcul les cumuls spécifiques aux écarts d'inventaire.
        /// </summary>
        /// <param name="iteration">Ligne BALAN.</param>
        /// <param name="produitChampagne">Produit Champenois.</param>
        /// <param name="rapportErreur">Rapport d'erreur.</param>
        /// <param name="estControleParametres">True si dans le mode paramètres, false dans le mode dématérialisation.</param>
        /// <returns>True si tout s'est bien passé.</returns>
        private static BusinessResult CumulerEcartInventairePC(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // The volume is chosen by direction, and the count, movement type, container type and
            // centilisation all come from the iteration. If the conversion fails, that failed
            // result is returned and no gap total changes.
            BusinessResult<decimal> quantiteResult = DematerialisationChampagneRules.DonnerPCQuantite(string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue<MvtComptaMatSens>(), StringComparison.OrdinalIgnoreCase) ? iteration.VolEffEntree : iteration.VolEffSortie, Convert.ToDecimal(iteration.Quantite), iteration.TypeMvtProduit.GetValueOfEnum<MvtComptaMatType>(), iteration.TypeContenant.GetValueOfEnum<TypeContenant>(), iteration.Centilisation);
            if (!quantiteResult.IsSuccess)
            {
                return quantiteResult;
            }

            // Sens is parsed into the enum here, instead of being compared as a string the way
            // TraiterLignePCMvt does.
            MvtComptaMatSens sensIteration = iteration.Sens.GetValueOfEnum<MvtComptaMatSens>();
            // The gap total is signed. For example, an incoming gap of 12 followed by an outgoing
            // gap of 5 leaves CumulEcartInventaire at 7.
            produitChampagne.BalanceStocks.CumulEcartInventaire += sensIteration == MvtComptaMatSens.Entree ? quantiteResult.Value : -quantiteResult.Value;
            // Observations are handled only for bottle movements. Capsule gaps change the total
            // and get a tag but keep no comment.
            if (iteration.TypeMvtProduit.GetValueOfEnum<MvtComptaMatType>() == MvtComptaMatType.Bottle)
            {
                // The direction picks which shortage suffix is asked whether an observation is
                // required. The else branch covers two cases: an observation that is present, and
                // one that is not required at all.
                if (DematerialisationChampagneRules.EstOperationAvecObservation((sensIteration == MvtComptaMatSens.Entree) ? DRMDematChampagneCst.OperationSuffixe.InventaireManquantEntree : DRMDematChampagneCst.OperationSuffixe.InventaireManquantSortie) && string.IsNullOrWhiteSpace(iteration.Observations))
                {
                    // When the iteration has no product code, the report falls back to the
                    // product's own code, so the entry still names an article.
                    AjouterErreurRapport(rapportErreur, !estControleParametres, iteration.Dt, iteration.ReferencePiece, string.IsNullOrWhiteSpace(iteration.ProduitCode) ? produitChampagne.CodeChampagne : iteration.ProduitCode, iteration.Sens.GetValueOfEnum<MvtComptaMatSens>(), ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialisee.ObservationObligatoire));
                }
                else
                {
                    // Unlike the operation comment in TraiterLignePCMvt, this text is appended
                    // without going through RemplacerCaracteresSpeciauxXML.
                    produitChampagne.BalanceStocks.CumulEcartInventaireCommentaires = DematerialisationRules.CompleterObservations(produitChampagne.BalanceStocks.CumulEcartInventaireCommentaires, iteration.Observations);
                }
            }

            // The tag is worked out after the gap total has been updated, so the BalanceStocks
            // passed on already include this iteration. This call can throw rather than return an
            // error.
            iteration.CodeBalise = DonnerCodeBalisePourLigneInventaire(iteration, produitChampagne);
            // The success result of the quantity conversion is returned. Report entries added
            // above do not make it fail.
            return quantiteResult;
        }

        /// <summary>
        /// Retourne la balise CRD pour l'enregistrement inventaire.
        /// </summary>
        /// <param name="iteration">Iteration du balan.</param>
        /// <param name="produitChampagne">Produit champenois.</param>
        /// <returns>Balise de l'inventaire.</returns>
        private static CodeBaliseEnum DonnerCodeBalisePourLigneInventaire(DRMBalanceIterationBALAN iteration, DRMProduitChampagne produitChampagne)
        {
            CodeBaliseEnum result = CodeBaliseEnum.Inconnu;

            // Only the suffix (Item1) is used here. It is derived from the product's current
            // balance, the direction and the product code.
            DRMDematChampagneCst.OperationSuffixe suffixeOperation = DematerialisationChampagneRules.DonnerOperationSuffixeInventaireEtObservation(produitChampagne.BalanceStocks, iteration.Sens.GetValueOfEnum<MvtComptaMatSens>(), produitChampagne.CodeChampagne).Item1;

            // The override to a reserve entry needs all four conditions at once: a shortage-entry
            // suffix, a reserve line, a product code that starts with the Cercle prefix (ignoring
            // case), and an incoming direction.
            if (suffixeOperation == DRMDematChampagneCst.OperationSuffixe.InventaireManquantEntree && iteration.EstReserve && produitChampagne.CodeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle, StringComparison.OrdinalIgnoreCase) && (iteration.Sens.GetValueOfEnum<MvtComptaMatSens>() == MvtComptaMatSens.Entree))
            {
                suffixeOperation = DRMDematChampagneCst.OperationSuffixe.InventaireReserveEntree;
            }

            // The rights status is tri-state: true for acquitted, false for suspended, and null
            // for any other value, including an empty one.
            bool? acquitte = null;
            if (string.Equals(iteration.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                acquitte = true;
            }
            else if (string.Equals(iteration.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                acquitte = false;
            }

            switch (suffixeOperation)
            {
                case DRMDematChampagneCst.OperationSuffixe.CapsuleInventaire:
                    result = CodeBaliseEnum.CapsulesInventaireChampagne;
                    break;

                case DRMDematChampagneCst.OperationSuffixe.CapsuleDestock:
                    result = CodeBaliseEnum.CapsulesDestockChampagne;
                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireNonRepertorieSortie:
                    result = CodeBaliseEnum.StocksInventaireOuvertureChampagneSortie;
                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireSupCEE:
                    result = CodeBaliseEnum.StocksChampagneSupCEEEntree;
                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireSupHUE:
                    result = CodeBaliseEnum.StocksChampagneSupHUEEntree;
                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireReservePartielle:
                    result = CodeBaliseEnum.CapsulesInventaireReserve;
                    break;

                // A shortage gets a tag only when the rights status is known. With a null status
                // the result stays Inconnu, which leads to the exception below.
                case DRMDematChampagneCst.OperationSuffixe.InventaireManquantEntree:
                    if (acquitte != null)
                    {
                        result = (bool)acquitte ? CodeBaliseEnum.StocksChampagneDetenuAcquittesSortie : CodeBaliseEnum.StocksChampagneDetenuSuspendusSortie;
                    }

                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireManquantSortie:
                    if (acquitte != null)
                    {
                        result = (bool)acquitte ? CodeBaliseEnum.StocksChampagneInventaireAcquittesSortie : CodeBaliseEnum.StocksChampagneInventaireSuspendusSortie;
                    }

                    break;

                case DRMDematChampagneCst.OperationSuffixe.InventaireReserveEntree:
                    result = CodeBaliseEnum.CapsulesReserveEntree;
                    break;
            }

            // Any suffix that has no case above, or a shortage with unknown rights status, ends
            // here. The error is thrown as an exception rather than added to the report, so it
            // passes up through CumulerEcartInventairePC and TraiterLignePCMvt.
            if (result == CodeBaliseEnum.Inconnu)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Pas de code balise correspondant pour l'opération sur le produit champenois {0} dans la pièce {1}", produitChampagne.CodeChampagne, iteration.ReferencePiece));
            }

            return result;
        }

        /// <summary>
        /// Ajoute une erreur au rapport d'erreurs.
        /// </summary>
        /// <param name="rapportErreurs">Le rapport d'erreurs dans lequel ajouter l'erreur.</param>
        /// <param name="estBloquant">True pour le mode paramètres, false pour le mode dématérialisation.</param>
        /// <param name="dateMouvement">La date du mouvement.</param>
        /// <param name="referenceMouvement">La référence du mouvement.</param>
        /// <param name="codeProduit">Le code produit concerné.</param>
        /// <param name="sensMouvement">Le sens du mouvement.</param>
        /// <param name="raisonRejet">La raison du rejet de l'iteration.</param>
        private static void AjouterErreurRapport(RapportErreurDematerialisation rapportErreurs, bool estBloquant, DateTime dateMouvement, string referenceMouvement, string codeProduit, MvtComptaMatSens sensMouvement, string raisonRejet)
        {
            // Every call above passes !estControleParametres as estBloquant. Entries are therefore
            // blocking in transmission mode and non-blocking in parameter mode.
            ErreurDematerialisation erreurMouvement = new ErreurDematerialisation();
            erreurMouvement.Bloquant = estBloquant;
            erreurMouvement.RaisonRejet = raisonRejet;
            erreurMouvement.DateMouvement = dateMouvement;
            erreurMouvement.Reference = referenceMouvement;
            erreurMouvement.CodeArticle = codeProduit;
            // The direction is stored as its data value string, not as the enum.
            erreurMouvement.Sens = sensMouvement.GetDataValue<MvtComptaMatSens>();

            // Entries are appended with no check for duplicates. One iteration can add several
            // entries, for example an unknown operation and also a missing observation.
            rapportErreurs.Erreurs.Add(erreurMouvement);
        }

        /// <summary>
        /// Cumule la valeur de l'itération dans le bon cumul de ventilation de l'opération.
        /// </summary>
        /// <param name="operation">L'opération à modifier.</param>
        /// <param name="iteration">L'itération dont on récupère la valeur.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        private static void CumulerVentilationOperation(DRMOperation operation, DRMBalanceIterationBALAN iteration, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Only operations whose code matches the ventilation pattern are split by destination.
            // All other outgoing operations keep Quantite only.
            if (DematerialisationChampagneRules.EstOperationVentilation(operation.CodeOperation))
            {
                // The destination is also written back onto the iteration, so the iteration
                // records where its volume was counted.
                DRMDematChampagneCst.DestinationVentilationEnum destinationVentilation = DematerialisationChampagneRules.DonnerDestinationVentilation(iteration, operation.CodeOperation, fournisseurDonnees);
                iteration.VentilationChampagne = destinationVentilation;
                switch (destinationVentilation)
                {
                    // France métropolitaine et d'outre-mer.
                    case DRMDematChampagneCst.DestinationVentilationEnum.France:
                        // The buckets receive the raw VolEffSortie, not the converted quantity
                        // that was added to Quantite. The two totals can therefore be in different
                        // units.
                        operation.VentilationFrance += iteration.VolEffSortie;
                        break;

                    // Union Européenne.
                    case DRMDematChampagneCst.DestinationVentilationEnum.UE:
                        operation.VentilationUE += iteration.VolEffSortie;
                        break;

                    // Hors Union Européenne.
                    case DRMDematChampagneCst.DestinationVentilationEnum.HorsUE:
                        operation.VentilationHorsUE += iteration.VolEffSortie;
                        break;

                    // Non ventilé.
                    case DRMDematChampagneCst.DestinationVentilationEnum.Aucune:
                        // A destination of Aucune is still counted, in VentilationAutre. A value
                        // outside the four cases adds nothing to any bucket.
                        operation.VentilationAutre += iteration.VolEffSortie;
                        break;
                }
            }
        }

        /// <summary>
        /// Détermine si l'opération est de type cats 1 avec ventilation (bouteilles et chopines) ou non (négoce).
        /// </summary>
        /// <param name="codeOperation">Le code de l'operation à tester.</param>
        /// <returns>True si le type acquittés est un type acquittés ventilé géographiquement.</returns>
        private static bool EstOperationVentilation(string codeOperation)
        {
            // The pattern is one of the two prefixes, then exactly five characters of any kind,
            // then an underscore, then one of nine suffix data values. A code that has one of the
            // two prefixes but a different suffix is not ventilated.
            return Regex.IsMatch(codeOperation, string.Format(CultureInfo.InvariantCulture, @"({0}|{1})(.....)_({2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10})", DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.ChampagneLogePlus15MoisAcquitte, DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.ChampagneLogePlus15MoisSuspendu, DRMDematChampagneCst.OperationSuffixe.Alcoolisation.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.IncorporationCreme.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.IncorporationJus.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.IncorporationMarc.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.IncorporationMistelle.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.VolumeUG.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.InventaireManquantSortie.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.IncorporationVinliqueur.GetDataValue<DRMDematChampagneCst.OperationSuffixe>(), DRMDematChampagneCst.OperationSuffixe.PAMAcquitte.GetDataValue<DRMDematChampagneCst.OperationSuffixe>()));
        }
    }
}
