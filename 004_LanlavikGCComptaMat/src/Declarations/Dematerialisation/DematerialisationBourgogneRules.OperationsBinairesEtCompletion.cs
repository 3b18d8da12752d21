/*
 * Fills parts of a DRM wine declaration from BALAN ledger lines: the sale destination of unit
 * operations, the binary operations that pair a source product with a destination product, the
 * document version taken from an XSD, and the identification and bond sections. Binary operations
 * are tracked in a nested dictionary keyed by movement id and then by order number.
 * AjouterOperationBinaire first looks for an existing operation through DonnerOperationBinaire and
 * creates one only when none is found, so two BALAN lines of the same movement end up on one
 * operation. An entry line fills the destination side and any other line fills the source side.
 * The same dictionary instance must be passed to every call for this pairing to work.
 * Identification and bond sections are only built when still null, so the first call decides their
 * content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Contient les règles de déclarations permettant de constituer la déclaration dématérialisée DRM bourgogne/champagne/sud ouest
    /// </summary>
    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Remplit l'attribut "destination vente"
        /// </summary>
        /// <remarks>
        /// Concerne les ventes, destructions pertes, étrocirc, vinaigrerie, distillation
        /// si valeur PaysTaxation vide ou France, destination vente = "En France"
        /// </remarks>
        /// <param name="operation"></param>
        /// <param name="ligne"></param>
        /// <param name="estControleParametres"></param>
        private static BusinessResult RenseignerDestinationVente(DRMDematVinDRMOperationUnitaire operation, DRMBalanceIterationBALAN ligne, bool estControleParametres, ParametreCst.StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Collects the merged country lookup result; it stays a plain success when the
            // operation does not concern a sale destination.
            var result = new BusinessResult();
            // Each EstOperationIdentique call checks the operation type against candidates chosen
            // with the declarant status. The method carries on only if the type matches a group in
            // this first test, is a vinaigrerie entry, or matches one of the groups in the inner
            // test.
            if (!EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.Vente_destructions_pertes, TypeOperation.Vente_etrocirc, TypeOperation.Distillation)
                && operation.TypeOperation != TypeOperation.Entrée_vinaigrerie
                && !EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.Vente_détail, TypeOperation.Vente_casse, TypeOperation.Vente_autres_pertes)
                && !EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.Vente_détention_finie, TypeOperation.Vente_licoreries_USA_et_autres, TypeOperation.Vente_perte_de_fût))
            {
                if (!EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.vente_export_HI, null, null)
                    && !EstOperationIdentique(statutDeclarant, operation.TypeOperation, TypeOperation.vente_intermediaires_ventes_sans_mob, TypeOperation.vente_prestaires_services, TypeOperation.vente_prestaires_services_HI)
                    && !EstOperationIdentique(statutDeclarant, operation.TypeOperation, null, TypeOperation.vente_avoirs_fiscaux, null))
                {
                    // Operations outside every group are left untouched and get no destination,
                    // Pays or error.
                    return result;
                }
            }
            // An empty country or the France ISO2 code both count as domestic; Pays is not filled
            // in this case.
            if (string.IsNullOrEmpty(ligne.PaysTaxation) || ligne.PaysTaxation == CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2])
            {
                operation.DestinationVente = DestinationVente.En_France;
                operation.DestinationVenteSpecified = true;
            }
            else
            {
                // Any other code is resolved through the data provider, and its errors are carried
                // into the returned result.
                var paysResult = fournisseurDonnees.DonnerPays(ligne.PaysTaxation);
                result.Merge(paysResult);
                if (paysResult.IsSuccess)
                {
                    // A successful lookup that returns no country means the code is unknown. This
                    // is written to the error report instead of the result, so the method still
                    // reports success.
                    if (paysResult.Value != null)
                    {
                        // EU membership is checked at the line date, so the same country code can
                        // give a different destination depending on ligne.Dt.
                        if (PaysRules.EstPaysUE(paysResult.Value, ligne.Dt))
                        {
                            operation.DestinationVente = DestinationVente.Union_européenne;
                        }
                        else
                        {
                            operation.DestinationVente = DestinationVente.Hors_union_européenne;

                        }
                        // The Specified flag marks the optional enum as set; without it the
                        // destination chosen above would be treated as absent.
                        operation.DestinationVenteSpecified = true;
                        // Only foreign destinations carry the country code; the French case leaves
                        // Pays as it was.
                        operation.Pays = ligne.PaysTaxation;
                    }
                    else
                    {
                        DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, String.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("PaysInconnuFmt"), ligne.PaysTaxation), !estControleParametres);
                    }
                }
            }
            return result;
        }
        #region Méthodes associée au traitement des opérations binaires

        /// <summary>
        /// Permet de savoir si une opération binaire a déja été créée
        /// </summary>
        /// <param name="mvtComptaMatId">Identifiant de l'opération</param>
        /// <param name="noOrdre">Numéro d'ordre de l'opération au sien du compte</param>
        /// <param name="dico">Référence des opérations binaires déjà créée</param>
        /// <returns>Vrai si l'opération existe déjà</returns>
        private static bool ExisteOperationBinaireDico(Guid mvtComptaMatId, int noOrdre, Dictionary<Guid, Dictionary<int, List<DRMDematVinDRMOperationBinaire>>> dico)
        {
            // Returns true as soon as both dictionary levels exist, even when the inner list is
            // still empty.
            if (dico.ContainsKey(mvtComptaMatId)
                && dico[mvtComptaMatId].ContainsKey(noOrdre))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Permet de créer la structure de sauvegarde associé aux opérations binaires
        /// si elle n'existe pas déjà
        /// </summary>
        /// <param name="mvtComptaMatId">Identifiant de l'opération</param>
        /// <param name="noOrdre">Numéro d'ordre de l'opération au sien du compte</param>
        /// <param name="dico">Référence des opérations binaires déjà créées</param>
        private static void AjouterOperationBinaireDico(Guid mvtComptaMatId, int noOrdre, Dictionary<Guid, Dictionary<int, List<DRMDematVinDRMOperationBinaire>>> dico)
        {
            // Adds only the missing levels and leaves existing lists untouched, so calling it on
            // an existing key pair does nothing.
            if (!dico.ContainsKey(mvtComptaMatId))
            {
                dico.Add(mvtComptaMatId, new Dictionary<int, List<DRMDematVinDRMOperationBinaire>>());
            }
            if (!dico[mvtComptaMatId].ContainsKey(noOrdre))
            {
                dico[mvtComptaMatId].Add(noOrdre, new List<DRMDematVinDRMOperationBinaire>());
            }
        }

        /// <summary>
        /// Permet de savoir si l'opération binaire doit etre géré dn mode dictionnaire
        /// </summary>
        /// <param name="nature"></param>
        /// <remarks>Normalement on devrait savoir grace a l'identifiant technique de la balise</remarks>
        /// <returns></returns>
        private static bool EstOperationBinaireVinOuPdtDerive(ParametreCst.MvtComptaMatNature nature)
        {
            // These four families are exactly the natures that DonnerBaliseOperationBinaire maps
            // to a tag; any other nature gives AucuneBalise there.
            return ( EstOperationBinaireRepli(nature)
                || EstOperationBinaireDeclassement(nature)
                || EstOperationBinairePertesLies(nature)
                || EstOperationBinaireTransfert(nature));
        }

        private static bool EstOperationBinaireRepli(ParametreCst.MvtComptaMatNature nature)
        {
            return nature == ParametreCst.MvtComptaMatNature.ReplisDetention;
        }

        private static bool EstOperationBinaireDeclassement(ParametreCst.MvtComptaMatNature nature)
        {
            return nature == ParametreCst.MvtComptaMatNature.DeclassementDetention;
        }

        private static bool EstOperationBinairePertesLies(ParametreCst.MvtComptaMatNature nature)
        {
            return nature == ParametreCst.MvtComptaMatNature.ErreurDetention;
        }

        private static bool EstOperationBinaireTransfert(ParametreCst.MvtComptaMatNature nature)
        {
            // Three different natures are grouped as transfers and share one set of tags.
            return nature == ParametreCst.MvtComptaMatNature.RegTransDetention
                || nature == ParametreCst.MvtComptaMatNature.DebitDeplcDetention
                || nature == ParametreCst.MvtComptaMatNature.ConconsoDetention;
        }

        /// <summary>
        /// Permet de savoir si une opération binaire est à prendre en compte
        /// et retourne la balise sur laquelle elle se place.
        /// </summary>
        /// <param name="nature">Nature de l'opération, sous la forme d'un code (Variable ?NatureMvt dans BALAN)</param>
        /// <param name="statutDeclarant">Type du statut du déclarant</param>
        /// <param name="typePortail">Type portail dématérialisé</param>
        /// <returns>La balise cible</returns>
        private static CodeBaliseEnum DonnerBaliseOperationBinaire(ParametreCst.MvtComptaMatNature nature, ParametreCst.StatutDeclarantEnum statutDeclarant, ParametreCst.TypeDRMPortailDemat typePortail)
        {
            // Each branch hands DonnerBaliseUnitaireRNV three tags, and that call picks one
            // according to the declarant status. DonnerTypeOperationBinaire expects exactly these
            // triples.
            if (EstOperationBinaireDeclassement(nature))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.ENR_INV2_05, CodeBaliseEnum.ENR_INV2_20, CodeBaliseEnum.ENR_INV3_17);
            }

            if (EstOperationBinaireRepli(nature))
            {
                // On the Bourgogne_Champagne portal a repli uses the INV2_13/INV2_22/INV3_19 tags,
                // which DonnerTypeOperationBinaire turns into autorepli_vinif. Other portals get
                // tags that map to autorepli_retrait.
                if (typePortail == ParametreCst.TypeDRMPortailDemat.Bourgogne_Champagne)
                {
                    return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.ENR_INV2_13, CodeBaliseEnum.ENR_INV2_22, CodeBaliseEnum.ENR_INV3_19);
                }
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.ENR_INV2_06, CodeBaliseEnum.ENR_INV2_19, CodeBaliseEnum.ENR_INV3_16);
            }

            if (EstOperationBinairePertesLies(nature))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.ENR_INV2_07, CodeBaliseEnum.ENR_INV2_21, CodeBaliseEnum.ENR_INV3_18);
            }

            if (EstOperationBinaireTransfert(nature))
            {
                return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.ENR_INV2_08, CodeBaliseEnum.ENR_INV2_01, CodeBaliseEnum.ENR_INV3_15);
            }

            // With no tag, DonnerTypeOperationBinaire reports the line as unsupported and no
            // binary operation is created.
            return CodeBaliseEnum.AucuneBalise;
        }

        /// <summary>
        /// Permet de récupérer le type de l'opération binaire
        /// </summary>
        /// <param name="balise">Balise considérée, utilisée comme référence</param>
        /// <param name="ligne">Ligne de BALAN</param>
        /// <param name="estControleParametres">Exécutioncontextuelle, si contrôle ou export</param>
        /// <param name="rapportErreur"></param>
        /// <returns></returns>
        private static TypeOperationBinaire? DonnerTypeOperationBinaire(CodeBaliseEnum balise, DRMBalanceIterationBALAN ligne, bool estControleParametres, RapportErreurDematerialisation rapportErreur)
        {
            // Reverses the tag choice of DonnerBaliseOperationBinaire. Any tag added there needs a
            // case here, or its lines fall into the error branch.
            switch (balise)
            {
                case CodeBaliseEnum.ENR_INV2_05:
                case CodeBaliseEnum.ENR_INV2_20:
                case CodeBaliseEnum.ENR_INV3_17:
                    return TypeOperationBinaire.autodeclassement;
                case CodeBaliseEnum.ENR_INV2_06:
                case CodeBaliseEnum.ENR_INV2_19:
                case CodeBaliseEnum.ENR_INV3_16:
                    return TypeOperationBinaire.autorepli_retrait;
                case CodeBaliseEnum.ENR_INV2_13:
                case CodeBaliseEnum.ENR_INV2_22:
                case CodeBaliseEnum.ENR_INV3_19:
                    return TypeOperationBinaire.autorepli_vinif;
                case CodeBaliseEnum.ENR_INV2_07:
                case CodeBaliseEnum.ENR_INV2_21:
                case CodeBaliseEnum.ENR_INV3_18:
                    return TypeOperationBinaire.perte_liee;
                case CodeBaliseEnum.ENR_INV2_08:
                case CodeBaliseEnum.ENR_INV2_01:
                case CodeBaliseEnum.ENR_INV3_15:
                    return TypeOperationBinaire.TRANSFERT;
                default:
                    // The message joins the tag resource id and the line's NatureMvt with a slash,
                    // so both can be traced from the report.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, String.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("OperationBinaireNonGereeFmt"), Lanlavik.Data.EnumHelper.GetResourceId(balise) + "/" + ligne.NatureMvt), !estControleParametres);
                    // Null tells AjouterOperationBinaire not to create an operation for this line.
                    return null;
            }
        }

        /// <summary>
        /// Permet de récuperer une opération binaire si elle existe deéjà
        /// </summary>
        /// <param name="ligne">Ligne de balan courante</param>
        /// <param name="noOrdre">Numéro d'ordre de l'opération binaire au sein de la détention</param>
        /// <param name="dicoOperationBinaire">Dictionnaire interne contenant les opérations binaires déja créées</param>
        /// <param name="vinAlc">Le vin concerné par l'opération binaire</param>
        /// <returns></returns>
        private static DRMDematVinDRMOperationBinaire DonnerOperationBinaire(DRMBalanceIterationBALAN ligne, int noOrdre, Dictionary<Guid, Dictionary<int, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire, VinAlc vinAlc)
        {
            // There are two lookup modes: a direct lookup by order number when it is non-zero, and
            // a scan by volume and free side when it is zero.
            DRMDematVinDRMOperationBinaire operationBinaireRecherche = null;
            // MvtComptaMatId must have a value here; .Value on an empty nullable throws
            // InvalidOperationException.
            if (dicoOperationBinaire.ContainsKey(ligne.MvtComptaMatId.Value))
            {
                // With an order number, the first operation stored under that movement and order
                // is returned, whatever its content.
                if (noOrdre != 0)
                {
                    if (dicoOperationBinaire[ligne.MvtComptaMatId.Value].ContainsKey(noOrdre))
                    {
                        if (dicoOperationBinaire[ligne.MvtComptaMatId.Value][noOrdre].Count > 0)
                        {
                            operationBinaireRecherche = dicoOperationBinaire[ligne.MvtComptaMatId.Value][noOrdre][0];
                        }
                    }
                }
                else
                {
                    //Recherche de l'opération dans le dictionanire sur les données
                    //de la ligne de balise
                    foreach (KeyValuePair<int, List<DRMDematVinDRMOperationBinaire>> kvp in
                        dicoOperationBinaire[ligne.MvtComptaMatId.Value])
                    {
                        // With order number zero, every list of the movement is scanned for an
                        // operation whose opposite side is filled and whose volume equals this
                        // line's converted volume.
                        foreach (DRMDematVinDRMOperationBinaire operationBinaire in kvp.Value)
                        {
                            if (String.Equals(ligne.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                // An entry line looks for an operation that already has a source
                                // but no destination. For example, an entry of 12.5 matches an
                                // operation with Volume 12.5, ProduitSource set and
                                // ProduitDestination null.
                                if (operationBinaire.Volume == ConvertirVolumeBalance(ligne, vinAlc)
                                    && operationBinaire.ProduitSource != null
                                    && operationBinaire.ProduitDestination == null)
                                {
                                    operationBinaireRecherche = operationBinaire;
                                    break;
                                }
                            }
                            else
                            {
                                // A non-entry line looks for the mirror case: a destination
                                // already set, no source yet, and the same volume.
                                if (operationBinaire.Volume == ConvertirVolumeBalance(ligne, vinAlc)
                                    && operationBinaire.ProduitDestination != null
                                    && operationBinaire.ProduitSource == null)
                                {
                                    operationBinaireRecherche = operationBinaire;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Stays null when the movement is unknown, the order number has no entry or an empty
            // list, or no operation matches.
            return operationBinaireRecherche;
        }

        /// <summary>
        /// Récupère les données du vin / alc associé à la ligne de balan passée en paramètre en fonction du type.
        /// </summary>
        /// <param name="fournisseurDonnees">Fournisseur de données permettant de récupérer le vin / alc</param>
        /// <param name="ligneBalance">Ligne de balan associée au vin / alc</param>
        /// <returns>Le résultat correspondant au vin / alc de la balan</returns>
        private static BusinessResult<VinAlc> DonnerVinAlcParId(IDematerialisationManagerDataProvider fournisseurDonnees, DRMBalanceIterationBALAN ligneBalance)
        {
            // Only lines whose product type is Vin are resolved, and VinAlcId must then hold a
            // value.
            if ((String.Equals(ligneBalance.TypeMvtProduit, ParametreCst.MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase)))
            {
                //Récupération du vin sur la ligne de Balan
                return fournisseurDonnees.DonnerVinAlc(ligneBalance.VinAlcId.Value);
            }
            // Other product types get a successful result with a null value, which the callers
            // treat as "no wine".
            return new BusinessResult<VinAlc>();
        }

        /// <summary>
        /// Permet d'ajouter une opération binaire à une structure DRM
        /// </summary>
        /// <param name="ligne">Ligne de BALAN</param>
        /// <param name="noOrdre">Numéro d'ordre de l'opération binaire au sein de la détention</param>
        /// <param name="nature">Nature de l'opération</param>
        /// <param name="compteDetention">Compte que l'utilisateur souhaite déclarer</param>
        /// <param name="dicoOperationBinaire">Dictionnaire interne contenant les opérations déjà créées</param>
        /// <param name="estControleParametres">Exécution contextuelle contrôle ou export</param>
        /// <param name="nbDecimalesTav">Nombre de décimales alcool</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        private static BusinessResult AjouterOperationBinaire(DRMBalanceIterationBALAN ligne, int noOrdre, ParametreCst.MvtComptaMatNature nature, DRMDematVinCompte compteDetention, Dictionary<Guid, Dictionary<int, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire, bool estControleParametres, int nbDecimalesTav, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            // The line's fiscal label is refreshed only when a wine was found; a missing wine does
            // not stop processing.
            var vinAlcResult = DonnerVinAlcParId(fournisseurDonnees, ligne);
            result.Merge(vinAlcResult);
            if (vinAlcResult.Value != null)
            {
                ligne.LibFiscal = DonnerLibelleFiscal(vinAlcResult.Value, ligne.TypeContenant);
            }

            // The region parameters give the portal type that decides the repli tag. Any failure
            // up to this point returns before the dictionary or the account is touched.
            var paramEntrFiscResult = fournisseurDonnees.DonnerParamRegionEntrFisc(entrFisc.ParamEntrFiscId);
            result.Merge(paramEntrFiscResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            #region Traitement de l'opération binaire

            // The tag is computed once here and reused both for a new operation's type and for the
            // line's CodeBalise at the end.
            var operationBinaire = DonnerOperationBinaire(ligne, noOrdre, dicoOperationBinaire, vinAlcResult.Value);
            var baliseOperation = DonnerBaliseOperationBinaire(nature, entrFisc.StatutDeclarant, paramEntrFiscResult.Value.PortailDematDRM);
            BusinessResult<string> libelleResult;
            if (operationBinaire == null)
            {
                //retrouver le type de l'opération
                var typeOperationBinaire = DonnerTypeOperationBinaire(baliseOperation, ligne, estControleParametres, rapportErreur);
                if (typeOperationBinaire != null)
                {
                    //voir si on doit l'ajouter dans le dictionnaire
                    if (!ExisteOperationBinaireDico(ligne.MvtComptaMatId.Value, noOrdre, dicoOperationBinaire))
                    {
                        //création de la collection
                        AjouterOperationBinaireDico(ligne.MvtComptaMatId.Value, noOrdre, dicoOperationBinaire);
                    }

                    // The same instance goes into the account and the dictionary, so later lines
                    // of this movement modify the object that is already part of the declaration.
                    operationBinaire = new DRMDematVinDRMOperationBinaire();
                    compteDetention.OperationsBinaires.Add(operationBinaire);

                    dicoOperationBinaire[ligne.MvtComptaMatId.Value][noOrdre].Add(operationBinaire);

                    ligne.CodeBalise = DonnerBaliseOperationBinaire(nature, entrFisc.StatutDeclarant, paramEntrFiscResult.Value.PortailDematDRM);

                    operationBinaire.DateOperation = ligne.Dt;
                    operationBinaire.TypeOperation = typeOperationBinaire.Value;
                    // Non-transfer operations take their volume once, from the line that creates
                    // them. Transfers start without a volume and are only increased by entry lines
                    // further down.
                    if(operationBinaire.TypeOperation != TypeOperationBinaire.TRANSFERT)
                    {
                        operationBinaire.Volume = ConvertirVolumeBalance(ligne, vinAlcResult.Value);
                        // An acquitted line on a non-transfer binary operation is reported. Unlike
                        // the other report calls here, this one passes estControleParametres
                        // unchanged.
                        if(String.Equals(ligne.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                        {
                            DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("OperationBinaireAcquitte"), estControleParametres);
                        }
                    }
                }
            }

            // The line's direction picks the side to fill. Each call replaces the product object
            // already on that side.
            if (String.Equals(ligne.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // Guards the entry branch against an operation that was neither found nor created.
                Requires.NotNull(operationBinaire, "operationBinaire");

                operationBinaire.ProduitDestination = new ProduitType();

                result.Merge(RenseignerProduitType(operationBinaire.ProduitDestination, ligne, nbDecimalesTav, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));
                //voir si je suis en transfert = 
                //on ajoute le volume a l'existant
                if (operationBinaire.TypeOperation == TypeOperationBinaire.TRANSFERT)
                {
                    // Each entry line adds its converted volume. For example, entries of 10 and 5
                    // on the same operation raise its Volume by 15 in total.
                    operationBinaire.Volume += ConvertirVolumeBalance(ligne, vinAlcResult.Value);
                }

                //Ajout du libellé de la CIEL.
                libelleResult = DonnerLibelleCiel(operationBinaire.ProduitDestination, vinAlcResult.Value, fournisseurDonnees);
                result.Merge(libelleResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            else
            {
                // A non-entry line builds the source product. For non-transfer operations the
                // volume was already set from the creating line.
                operationBinaire.ProduitSource = new ProduitType();

                result.Merge(RenseignerProduitType(operationBinaire.ProduitSource, ligne, nbDecimalesTav, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));

                //Ajout du libellé de la CIEL.
                libelleResult = DonnerLibelleCiel(operationBinaire.ProduitSource, vinAlcResult.Value, fournisseurDonnees);
                result.Merge(libelleResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            // The tag and CIEL label are written on the line only when every step succeeded; they
            // are used when the line is processed later.
            ligne.CodeBalise = baliseOperation;
            ligne.LibelleCIEL = libelleResult.Value;

            #endregion

            return result;
        }

        #endregion
        /// <summary>
        /// Initialisation du document.
        /// </summary>
        /// <param name="demat">Document.</param>
        /// <param name="nomFichierXsd">Nom du fichier Xsd.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        private static BusinessResult CompleterDrmDematVin(DRMDematVin demat, string nomFichierXsd, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // The XSD is copied into memory by the provider. A false return leaves the version
            // unset and still reports success.
            var result = new BusinessResult();
            using (var xsdStream = new MemoryStream())
            {
                if (fournisseurDonnees.DonnerFichierXsd(nomFichierXsd, xsdStream))
                {
                    using (var reader = XmlReader.Create(xsdStream))
                    {
                        var xsd = new System.Xml.XmlDocument();
                        xsd.Load(reader);
                        // The version is read from the root element's "version" attribute; a
                        // missing attribute adds a technical error and leaves demat.Version
                        // unchanged.
                        System.Xml.XmlAttribute attr = xsd.DocumentElement.GetAttributeNode("version");
                        if (attr != null)
                        {
                            demat.Version = attr.Value;
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique,
                                            BusinessErrorResComptaMat.DRMDematerialisee.VersionNonTrouvee);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the identification section only when it is still null, so a second call keeps the
        /// first values. Month and year come from the end date of the declaration.
        /// </summary>
        private static BusinessResult CompleterIdentification(DRMDematVinDRM drm, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, DateTime dtFinDeclaration, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();
            // identification (cadre 0)
            if (drm.Identification == null)
            {
                drm.Identification = new DRMDematVinDRMIdentification();
                drm.Identification.Mois = dtFinDeclaration.Month;
                drm.Identification.Annee = dtFinDeclaration.Year;
                // Groupement declarants get no CVI: it is neither set nor checked.
                if (entrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Groupement)
                {
                    drm.Identification.Cvi = entrFisc.NrCVI;
                    result.Merge(DematerialisationRules.VerifierNumeroCVI(entrFisc.NrCVI));
                }
                // The excise number is set and checked for every status; the check depends on
                // whether this run is a control or an export.
                drm.Identification.NumEa = entrFisc.NrAccise;
                result.Merge(DematerialisationRules.VerifierNumeroAccise(entrFisc.NrAccise, estControleParametres));

                // The partner id comes from the decoded DRM parameter. When no parameter value is
                // returned it stays unset, while any errors are merged.
                var bourgogneParamResult = fournisseurDonnees.DonnerDRMDematParam();
                result.Merge(bourgogneParamResult);
                if (bourgogneParamResult.Value != null)
                {
                    drm.Identification.IdPartenaire = StringHelperGc.Decoder(bourgogneParamResult.Value.BourgInfo1);
                }

                // Name, first name and email are copied only when non-empty, with diacritics
                // removed.
                if (!Lanlavik.StringHelper.IsNullOrEmpty(paramEntrFisc.DRMDematNom))
                {
                    drm.Identification.Nom = StringHelperGc.NettoyerDiacritique(paramEntrFisc.DRMDematNom);
                }
                if (!Lanlavik.StringHelper.IsNullOrEmpty(paramEntrFisc.DRMDematPrenom))
                {
                    drm.Identification.Prenom = StringHelperGc.NettoyerDiacritique(paramEntrFisc.DRMDematPrenom);
                }
                if (!Lanlavik.StringHelper.IsNullOrEmpty(paramEntrFisc.DRMDematMail))
                {
                    drm.Identification.Email = StringHelperGc.NettoyerDiacritique(paramEntrFisc.DRMDematMail);
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the bond section only when absent and always returns a successful result.
        /// CautionA defaults to an empty string.
        /// </summary>
        private static BusinessResult CompleterCautionnement(DRMDematVinDRM uneDRM, EntrFisc entrFisc)
        {
            var result = new BusinessResult();

            if (uneDRM.Cautionnement == null)
            {
                uneDRM.Cautionnement = new DRMDematVinDRMCautionnement();
                uneDRM.Cautionnement.CautionA = string.Empty;
                if (entrFisc.DispenseCaution)
                {
                    uneDRM.Cautionnement.TypeCaution = TypeCautionType.DISPENSE;
                }
                else
                {
                    uneDRM.Cautionnement.TypeCaution = TypeCautionType.Non_dispense;
                    // For a declarant that is not dispensed, the bond holder's company name
                    // replaces the empty default only when it is provided.
                    if (!string.IsNullOrEmpty(entrFisc.RaisonSocialeCaution))
                    {
                        uneDRM.Cautionnement.CautionA = entrFisc.RaisonSocialeCaution;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An account counts as empty when it is null or has neither binary nor unit operations; a
        /// non-null account must have both lists initialised.
        /// </summary>
        private static bool EstVide(DRMDematVinCompte compte)
        {
            return compte == null || (compte.OperationsBinaires.Count == 0 && compte.OperationsUnitaires.Count == 0);
        }
    }
}
