/*
 * Finalises a Bourgogne wine declaration and builds its stock lines from balance rows.
 * FinaliserDRM runs the final passes in a fixed order. It may first mark the declaration Neant
 * when both detention accounts are empty. It then settles each account's stock and part flags,
 * removes zero-volume unit operations and settles again, and makes sure a suspension account is
 * flagged when neither account is. On the stock side, AjouterStockVin builds a stock detail
 * through CreerDRMDematVinDRMStock and RenseignerProduitType, merges it into a line with the same
 * product code and degree, and writes the tag code and CIEL label back onto the balance row.
 * VerifierCoherenceDematVin reports negative volumes and incomplete binary operations.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;

#endregion

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        #region Méthodes privées

        /// <summary>
        /// Finaliser les déclarations en rendant les comptes null si la somme des stocks est à 0
        /// et si il n'y a ni opérations unitaire ni opérations binaires.
        /// </summary>
        /// <param name="compteEnSuspension">Compte qui témoigne du stock en suspension.</param>
        /// <param name="compteEnAcquitte">Compte qui témoigne du stock en acquitté.</param>
        /// <returns>Le résultat.</returns>
        private static BusinessResult FinaliserCompteDetentionStockEpuise(DRMDematVinCompte compteEnSuspension, DRMDematVinCompte compteEnAcquitte)
        {
            var result = new BusinessResult();

            // Both accounts go through the same loop and a null entry is skipped, so a caller can
            // pass one account with null for the other, as
            // FinaliserDRMSupprimerOperationUnitaireAZero does.
            foreach (var compteDetention in new[] { compteEnSuspension, compteEnAcquitte })
            {
                if (compteDetention != null)
                {
                    // The account starts as removable. Any stock line with a non-zero opening or
                    // closing volume, or any binary or unit operation, keeps it.
                    var nePasConserver = true;

                    foreach (var stock in compteDetention.Stock)
                    {
                        if (stock.VolumeDebut != 0 || stock.VolumeFin != 0)
                        {
                            nePasConserver = false;
                            break;
                        }
                    }

                    if (nePasConserver)
                    {
                        if (compteDetention.OperationsBinaires.Count > 0
                            || compteDetention.OperationsUnitaires.Count > 0)
                        {
                            nePasConserver = false;
                        }
                    }

                    if (nePasConserver)
                    {
                        // Stock lines are dropped only when the account has no volume and no
                        // operation at all; the emptied list then makes StockSpecified false
                        // below.
                        compteDetention.Stock.Clear();
                    }

                    // The flags are recomputed from the current list counts on every call, so
                    // calling again after operations are removed gives up-to-date flags.
                    compteDetention.OperationsBinairesSpecified = compteDetention.OperationsBinaires.Count != 0;
                    compteDetention.OperationsUnitairesSpecified = compteDetention.OperationsUnitaires.Count != 0;
                    compteDetention.StockSpecified = compteDetention.Stock.Count != 0;
                }
            }

            if (!result.IsSuccess)
            {
                return result;
            }

            // The StockEpuise pass runs only after both accounts have had their stock and flags
            // settled.
            FinaliserCompteDetentionStockEpuiseCommun(compteEnSuspension, compteEnAcquitte);

            return result;
        }

        /// <summary>
        /// StockEpuise stays at 1 only when both accounts are exhausted. If one account has 1 and
        /// the other is present with another value, the first is reset to 0: suspension 1 with
        /// acquitte 0 ends as 0 and 0, while 1 and 1 stays unchanged. A missing account counts as
        /// exhausted, so when one argument is null neither branch can write and nothing changes.
        /// </summary>
        private static void FinaliserCompteDetentionStockEpuiseCommun(DRMDematVinCompte compteEnSuspension, DRMDematVinCompte compteEnAcquitte)
        {
            var stockEmpteSuspension = compteEnSuspension == null || compteEnSuspension.StockEpuise == 1;
            var stockEmpteAcquitte = compteEnAcquitte == null || compteEnAcquitte.StockEpuise == 1;

            if (stockEmpteSuspension && !stockEmpteAcquitte)
            {
                // The exhausted flag above is also true for a missing account, so the account must
                // be checked for null before it is written.
                if (compteEnSuspension != null)
                {
                    compteEnSuspension.StockEpuise = 0;
                }
            }

            if (stockEmpteAcquitte && !stockEmpteSuspension)
            {
                if (compteEnAcquitte != null)
                {
                    compteEnAcquitte.StockEpuise = 0;
                }
            }
        }

        /// <summary>
        /// True when at least one of the three parts is flagged. Callers use it to decide whether a
        /// whole detention account is flagged in the declaration.
        /// </summary>
        private static bool EstSpecifiedNecessaire(bool operationsBinairesSpecified, bool operationsUnitairesSpecified,
                                                bool stockSpecified)
        {
            return operationsBinairesSpecified
                || operationsUnitairesSpecified
                || stockSpecified;
        }

        /// <summary>
        /// Créé un compte de suspension si le fichier se termine en récolte (avec des stocks)
        /// et si no fds ne possède pas de détention sous suspension.
        /// Cas des récoltants en vin sans frais généraux avec seulement des volumes d'élevage avant la récolte.
        /// </summary>
        /// <param name="dematATraiter">Dématérialisation en cours de traitement.</param>
        /// <param name="entrFisc">L'établissement.</param>
        /// <param name="paramEntrFisc">Les paramètres de l'établissement.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="fournisseurDonnees">le fournisseur de données</param>
        /// <returns>Une erreur si problème.</returns>
        private static BusinessResult FinaliserDRMCreerCompteSuspensionSiNecessaire(DRMDematVinDRM dematATraiter, Parametre.EntrFisc entrFisc, Parametre.ParamEntrFisc paramEntrFisc, DateTime dtFinDeclaration, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            // Acts only when neither detention account is flagged. An existing suspension account
            // is simply flagged again. Otherwise a new suspended account is created and the
            // identification and bond data are completed first.
            if (!dematATraiter.DetentionEnAcquitteSpecified
                && !dematATraiter.DetentionEnSuspensionSpecified)
            {
                if (dematATraiter.DetentionEnSuspension == null)
                {
                    // The new account is attached before CompleterIdentification and
                    // CompleterCautionnement run. If either returns an error, the method returns
                    // with the account attached and DetentionEnSuspensionSpecified still false.
                    dematATraiter.DetentionEnSuspension = new DRMDematVinCompte { CompteType = TypeCompteType.Suspendu };

                    result.Merge(CompleterIdentification(dematATraiter, entrFisc, paramEntrFisc, dtFinDeclaration, estControleParametres, fournisseurDonnees));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    result.Merge(CompleterCautionnement(dematATraiter, entrFisc));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // Once this line is reached, the declaration carries at least the suspension
                // account, even an empty one.
                dematATraiter.DetentionEnSuspensionSpecified = true;
            }

            return result;
        }

        private static BusinessResult FinaliserDRMSupprimerOperationUnitaireAZero(DRMDematVinDRM dematATraiter)
        {
            var result = new BusinessResult();

            // Each account is passed alone with null for the other, so the StockEpuise pass inside
            // FinaliserCompteDetentionStockEpuise changes nothing here. Only the stock clearing
            // and the part flags are refreshed.
            if (dematATraiter.DetentionEnSuspension != null)
            {
                // Once the zero operations are removed, the account is settled again so that its
                // own Specified flags match what is left before they are read on the next line.
                SupprimerOperationUnitaireZero(dematATraiter.DetentionEnSuspension);
                result.Merge(FinaliserCompteDetentionStockEpuise(dematATraiter.DetentionEnSuspension, null));
                dematATraiter.DetentionEnSuspensionSpecified = EstSpecifiedNecessaire(dematATraiter.DetentionEnSuspension.OperationsBinairesSpecified, dematATraiter.DetentionEnSuspension.OperationsUnitairesSpecified, dematATraiter.DetentionEnSuspension.StockSpecified);
            }

            // The acquitte account follows the same sequence. Its flag is set on its own, so one
            // account can end up unflagged while the other stays flagged.
            if (dematATraiter.DetentionEnAcquitte != null)
            {
                SupprimerOperationUnitaireZero(dematATraiter.DetentionEnAcquitte);
                result.Merge(FinaliserCompteDetentionStockEpuise(null, dematATraiter.DetentionEnAcquitte));
                dematATraiter.DetentionEnAcquitteSpecified = EstSpecifiedNecessaire(dematATraiter.DetentionEnAcquitte.OperationsBinairesSpecified, dematATraiter.DetentionEnAcquitte.OperationsUnitairesSpecified, dematATraiter.DetentionEnAcquitte.StockSpecified);
            }

            return result;
        }

        /// <summary>
        /// Finalisation des déclarations avant envoi dans le fichier XML.
        /// </summary>
        /// <param name="dematATraiter">La déclaration à finaliser.</param>
        /// <param name="entrFisc">L'établissement.</param>
        /// <param name="paramEntrFisc">Les paramètres de l'établissement.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="estControleParametres">Faut-il contrôler les paramètres?</param>
        /// <param name="estPremiereDRMDemat">Renseigne si c'est la première DRM dématérialisée.</param>
        /// <param name="fournisseurDonnees">le fournisseur de données</param>
        /// <returns>Une erreur si problème.</returns>
        private static BusinessResult FinaliserDRM(DRMDematVinDRM dematATraiter, Parametre.EntrFisc entrFisc, Parametre.ParamEntrFisc paramEntrFisc, DateTime dtFinDeclaration, bool estControleParametres, bool estPremiereDRMDemat, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            if (dematATraiter != null)
            {
                // Caracteristiques is created when missing because the Neant mark below may be
                // written into it.
                if (dematATraiter.Caracteristiques == null)
                {
                    dematATraiter.Caracteristiques = new DRMDematVinDRMCaracteristiques();
                }

                // Neant is only considered when both accounts are empty according to EstVide, and
                // never on the first dematerialised declaration. The campaign start date is
                // fetched only in this branch, and a provider failure ends finalisation before any
                // account is touched.
                if (EstVide(dematATraiter.DetentionEnSuspension)
                    && EstVide(dematATraiter.DetentionEnAcquitte) && !estPremiereDRMDemat)
                {
                    var dtDebutCampagne = fournisseurDonnees.DonnerDateDebutCampagneCourante(entrFisc.Id);
                    result.Merge(dtDebutCampagne);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // Neant is set to 1 only when EstMemeMois reports that the declaration end
                    // date is not in the campaign's starting month.
                    if (!Lanlavik.GC.Common.DateTimeHelper.EstMemeMois(dtDebutCampagne.Value, dtFinDeclaration))
                    {
                        dematATraiter.Caracteristiques.Neant = 1; // Neant
                    }
                }

                // Order matters. Stock settling and zero-operation removal come first, then the
                // suspension check, which reads the Specified flags these two passes have just
                // computed.
                result.Merge(FinaliserCompteDetentionStockEpuise(dematATraiter.DetentionEnSuspension, dematATraiter.DetentionEnAcquitte));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(FinaliserDRMSupprimerOperationUnitaireAZero(dematATraiter));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(FinaliserDRMCreerCompteSuspensionSiNecessaire(dematATraiter, entrFisc, paramEntrFisc, dtFinDeclaration, estControleParametres, fournisseurDonnees));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // These flags follow content: ReleveNonApurement and StockCrd are flagged only
                // when non-empty, DoxAccompagnement only when present. Any() requires both lists
                // to be non-null.
                dematATraiter.ReleveNonApurementSpecified = dematATraiter.ReleveNonApurement.Any();
                dematATraiter.StockCrdSpecified = dematATraiter.StockCrd.Any();
                dematATraiter.DoxAccompagnementSpecified = dematATraiter.DoxAccompagnement != null;
            }

            return result;
        }

        /// <summary>
        /// Removes unit operations whose Volume is exactly zero and keeps both positive and
        /// negative volumes. A null account is ignored.
        /// </summary>
        private static void SupprimerOperationUnitaireZero(DRMDematVinCompte compteDetention)
        {
            if (compteDetention != null)
            {
                // On supprime les opérations à zéro
                var listeASupprimer = new List<DRMDematVinDRMOperationUnitaire>();

                foreach (var operationUnitaire in compteDetention.OperationsUnitaires)
                {
                    if (operationUnitaire.Volume == 0)
                    {
                        listeASupprimer.Add(operationUnitaire);
                    }
                }

                if (listeASupprimer.Count > 0)
                {
                    foreach (var operationUnitaire in listeASupprimer)
                    {
                        compteDetention.OperationsUnitaires.Remove(operationUnitaire);
                    }
                }
            }
        }

        /// <summary>
        /// An error merged from RenseignerProduitType does not stop the build: the detail is still
        /// returned with the error attached. The Value is left null only for ignored derived
        /// products.
        /// </summary>
        private static BusinessResult<DRMDematVinDRMStockDetail> CreerDRMDematVinDRMStock(DRMBalanceIterationBALAN ligne, int nbDecimalesTav, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult<DRMDematVinDRMStockDetail>();

            var drmStock = new DRMDematVinDRMStockDetail { Produit = new ProduitType() };

            result.Merge(RenseignerProduitType(drmStock.Produit, ligne, nbDecimalesTav, statutDeclarant, rapportErreur, fournisseurDonnees));

            // Product rows whose derived product is in the non-handled list return with a null
            // Value. AjouterStockVin takes that as the signal to add no stock.
            if (string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase) && EstProduitDeriveNonGere(ligne.ProduitDerive))
            {
                return result; // Produit Dérivé non géré : on ne traite pas le stock => pas de retour de stock dans la DRM
            }

            // On récupère le vinAlc du mouvement de balance pour le libellé fiscal
            Parametre.VinAlc vinAlc = null;
            // The VinAlc is used only when VinAlcId is set, the result is still successful and the
            // lookup returned a value. Otherwise the volume is converted with a null VinAlc.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(ligne.VinAlcId))
            {
                var vinAlcBr = fournisseurDonnees.DonnerVinAlc(ligne.VinAlcId.Value);

                result.Merge(vinAlcBr);

                if (result.IsSuccess && vinAlcBr.Value != null)
                {
                    vinAlc = vinAlcBr.Value;
                }
            }

            // On récupère le volume du vin
            drmStock.VolumeDebut = ConvertirVolumeBalance(ligne, vinAlc);

            result.Value = drmStock;

            return result;
        }

        /// <summary>
        /// Returns the first stock line whose product matches on CodeBivb, ignoring case, and on
        /// alcohol degree. Returns null when nothing matches.
        /// </summary>
        private static DRMDematVinDRMStockDetail RechercherStockVinExistant(DRMDematVinDRMStockDetail stockAComparer, DRMDematVinCompte compteDetention)
        {
            DRMDematVinDRMStockDetail stockExistant = null;
            foreach (var drmStock in compteDetention.Stock)
            {
                if (EstProduitTypeIdentique(drmStock.Produit, stockAComparer.Produit))
                {
                    stockExistant = drmStock;
                    break;
                }
            }

            return stockExistant;
        }

        /// <summary>
        /// Adds one balance row to the account's stock and groups rows by product code and degree.
        /// Two rows with the same code at 12.5 and volumes 100 and 40 give one line with
        /// VolumeDebut 140, while a row at 13 creates a second line. The row's LibFiscal,
        /// CodeBalise and LibelleCIEL are also written here.
        /// </summary>
        private static BusinessResult AjouterStockVin(DRMBalanceIterationBALAN ligne, DRMDematVinCompte compteDetention, int nbDecimalesTav, Parametre.VinAlc vinAlc, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            // LibFiscal is set on the row before the stock detail is built, and only when a VinAlc
            // is given.
            if (vinAlc != null)
            {
                ligne.LibFiscal = DonnerLibelleFiscal(vinAlc, ligne.TypeContenant);
            }

            // On crée le DRMStock
            var drmStockBr = CreerDRMDematVinDRMStock(ligne, nbDecimalesTav, statutDeclarant, rapportErreur, fournisseurDonnees);
            // A null Value ends processing of the row without touching the account. Returning the
            // typed result keeps any errors it carries.
            if (drmStockBr.Value == null)
            {
                return drmStockBr;
            }

            // Recherche du stock vin existant pour le grouper
            var drmStockExistant = RechercherStockVinExistant(drmStockBr.Value, compteDetention);

            // On ajoute le DRMStock ou on cumule le volume si il est existant
            if (drmStockExistant == null)
            {
                // The new detail is stored by reference, so volumes from later rows with the same
                // product are added into this same object.
                compteDetention.Stock.Add(drmStockBr.Value);
            }
            else
            {
                drmStockExistant.VolumeDebut += drmStockBr.Value.VolumeDebut; // On cumule les quantités de stock
            }

            // The build result is merged only after the line is stored, so a build error still
            // leaves the row's volume in the account.
            result.Merge(drmStockBr);

            // Code Balise : selon la détention et le statut du déclarant
            if (string.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)) // Spiritueux && Vins en suspension
            {
                ligne.CodeBalise = DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.LigneSuspendu_R1v1, CodeBaliseEnum.LigneSuspendu_E1_C3, CodeBaliseEnum.LigneSuspendu_I3_I2);
            }
            else // Vins = DRM_DETENTION_DROIT_ACQUITTE
            {
                ligne.CodeBalise = DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.LigneAcquitte_R1v1, CodeBaliseEnum.LigneAcquitte_E1_C3, CodeBaliseEnum.LigneAcquitte_I3_I2);
            }

            // Libellé Ciel
            var libelleCielBr = DonnerLibelleCiel(drmStockBr.Value.Produit, vinAlc, fournisseurDonnees); // Recherche le libellé Ciel
            result.Merge(libelleCielBr);

            // On failure LibelleCIEL on the row is left unchanged, although the volume has already
            // been added to the stock.
            if (!result.IsSuccess)
            {
                return result;
            }

            ligne.LibelleCIEL = libelleCielBr.Value;

            return result;
        }

        /// <summary>
        /// A null product on either side never matches, so a stock line without a product is never
        /// grouped. Passing false for inclureControleDegre compares on the code alone.
        /// </summary>
        private static bool EstProduitTypeIdentique(ProduitType produitType1, ProduitType produitType2, bool inclureControleDegre = true)
        {
            if (produitType1 == null || produitType2 == null)
            {
                return false;
            }

            // Les critères doivent être identiques, on retourne false lors qu'il y a le moindre drapeaux de levé
            if (!string.Equals(produitType1.CodeBivb, produitType2.CodeBivb, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (inclureControleDegre)
            {
                if (produitType1.DegreAlcoolique != produitType2.DegreAlcoolique)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Pour le BIVB : les lignes du fichier portant sur des produits dérivés non gérés sont ignorées.
        /// Retourne 'True' si le code passé est parmi les produits dérivés déclaré non géré par le BIVB.
        /// </summary>
        /// <param name="codeBivb">Le code pour le BIVB.</param>
        /// <returns>'True' si il fait parti des produits déclarés comme non géré, 'False' sinon.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static bool EstProduitDeriveNonGere(string codeBivb)
        {
            // Matches the code, ignoring case, against seven fixed derived-product codes.
            return string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.RhumAgricoleBlanc), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalMedicinale), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalPerlimpinpin), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalNoixAndInfusion), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalFleurFruitPlante), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalGingembre), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(codeBivb, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.EsprotRegionalAnise), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fills the product from the row according to TypeMvtProduit. Wine rows use their VinAlc,
        /// product rows map the derived product, and any other type leaves CodeBivb unset.
        /// MentionValorisante is blanked on every path that reaches the end.
        /// </summary>
        private static BusinessResult RenseignerProduitType(ProduitType produitType, DRMBalanceIterationBALAN ligne, int nbDecimalesTav, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult();

            // On initialise le type de produit
            if (string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Vin), StringComparison.OrdinalIgnoreCase))
            {
                // Wine rows require VinAlcId: reading .Value on an empty nullable throws.
                var vinAlcBr = fournisseurDonnees.DonnerVinAlc(ligne.VinAlcId.Value);
                result.Merge(vinAlcBr);

                if (!result.IsSuccess)
                {
                    return result;
                }

                produitType.CodeBivb = DonnerCodeBivbVinAlc(vinAlcBr.Value, statutDeclarant);

                // Traitement TAV
                if (ligne.DegreDemat.HasValue)
                {
                    // The degree is formatted to nbDecimalesTav decimals and parsed back with the
                    // current culture. EstProduitTypeIdentique therefore compares the formatted
                    // value, so rows whose degrees format alike are grouped together.
                    produitType.DegreAlcoolique = System.Convert.ToDecimal(DematerialisationRules.FormaterTAV((double)ligne.DegreDemat, nbDecimalesTav), CultureInfo.CurrentCulture);
                }

                // Correction du code produit selon le type de contenant
                var libelleFiscalVinAlcVrac = vinAlcBr.Value.DematLibelleFiscal;
                // The code is replaced through DonnerCodeBivbVracAlcool only when the fiscal label
                // allows a typed degree and the container is not Vrac.
                if (DematerialisationRules.EstLibelleFiscalDegreSaisissable(libelleFiscalVinAlcVrac) &&
                     !string.Equals(ligne.TypeContenant, EnumHelper.GetDataValue(Parametre.ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase))
                {
                    produitType.CodeBivb = DonnerCodeBivbVracAlcool(produitType.CodeBivb, libelleFiscalVinAlcVrac);
                }
            }
            else if (string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase))
            {
                // The non-handled check comes first, so such rows keep their raw derived code. A
                // product row that matches none of the branches keeps CodeBivb unset.
                if (EstProduitDeriveNonGere(ligne.ProduitDerive))
                {
                    produitType.CodeBivb = ligne.ProduitDerive;

                    // Avertissement : Le produit dérivée est non géré, on ne traitera pas cette ligne dans la DRM
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, string.Format(CultureInfo.CurrentCulture, ObtenirRessourceErreur("ProduitNonGereAversissementFmt"), EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<Parametre.ParametreCst.ProduitDerive>(ligne.ProduitDerive))), false);
                }
                else if (string.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.BrandeVin), StringComparison.OrdinalIgnoreCase))
                {
                    produitType.CodeBivb = DematerialisationRules.CodeInaoDRABlanc;
                }
                else if (string.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.VinMarcLies), StringComparison.OrdinalIgnoreCase))
                {
                    produitType.CodeBivb = DematerialisationRules.CodeInaoDRARouge;
                }
                else if (string.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.VinLie), StringComparison.OrdinalIgnoreCase))
                {
                    produitType.CodeBivb = DematerialisationRules.CodeInaoLies;
                }
            }

            // J2 - Forçage de la mention valorisante à '' ! La case est grisée dans l'application.
            produitType.MentionValorisante = string.Empty;

            return result;
        }

        /// <summary>
        /// Builds the CIEL label. Without a VinAlc it is the product code. When the VinAlc's
        /// DematCodeINAO equals the product code, it is the INAO variant label from the provider.
        /// Otherwise it is the product code. A non-zero degree is appended in the current culture,
        /// so label L at 12.5 becomes "L 12.5°" under a culture that uses a dot.
        /// </summary>
        private static BusinessResult<string> DonnerLibelleCiel(ProduitType produitType, Parametre.VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var result = new BusinessResult<string>();

            if (produitType != null)
            {
                if (vinAlc != null)
                {
                    if (string.Equals(produitType.CodeBivb, vinAlc.DematCodeINAO, StringComparison.OrdinalIgnoreCase))
                    {
                        var drmCodeInaoBr = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);

                        result.Merge(drmCodeInaoBr);

                        // A lookup failure or a missing variant falls back to the raw INAO code,
                        // and any error is still merged into the result.
                        if (result.IsSuccess && drmCodeInaoBr.Value != null)
                        {
                            result.Value = drmCodeInaoBr.Value.Libelle;
                        }
                        else
                        {
                            result.Value = vinAlc.DematCodeINAO;
                        }
                    }
                    else
                    {
                        result.Value = produitType.CodeBivb;
                    }

                    if (produitType.DegreAlcoolique != 0)
                    {
                        result.Value = result.Value + " " + produitType.DegreAlcoolique.ToString(CultureInfo.CurrentCulture) + "°";
                    }
                    else
                    {
                        // With a zero degree, and a label other than the two ageing labels, a
                        // non-empty raw-material label from the fiscal label replaces the value
                        // with the matching CIEL label from the provider list. If no entry
                        // matches, FirstOrDefault leaves the value null.
                        if (!string.Equals(result.Value, "FINE_VIEILLISSEMENT", StringComparison.OrdinalIgnoreCase) && !string.Equals(result.Value, "MARC_VIEILLISSEMENT", StringComparison.OrdinalIgnoreCase))
                        {
                            var libelleCielMatPremiereAlcSpirit = Parametre.VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);

                            if (!string.IsNullOrEmpty(libelleCielMatPremiereAlcSpirit))
                            {
                                var listeLibCiel = fournisseurDonnees.DonnerListeLibelleCiel();
                                result.Merge(listeLibCiel);

                                if (result.IsSuccess)
                                {
                                    result.Value = listeLibCiel.Value.Where(drmLibelleCiel => string.Equals(drmLibelleCiel.Code, libelleCielMatPremiereAlcSpirit, StringComparison.OrdinalIgnoreCase)).Select(drmLibelleCiel => drmLibelleCiel.Libelle).FirstOrDefault();
                                }
                            }
                        }
                    }
                }
                else
                {
                    result.Value = produitType.CodeBivb;
                }
            }

            return result;
        }

        /// <summary>
        /// For Encours containers, a non-empty raw-material spirits label takes precedence. Every
        /// other container, or an empty label, falls back to the VinAlc's DematLibelleFiscal.
        /// </summary>
        private static string DonnerLibelleFiscal(Parametre.VinAlc vinAlc, string typeContenant)
        {
            if (string.Equals(typeContenant, EnumHelper.GetDataValue(Parametre.ParametreCst.TypeContenant.Encours), StringComparison.OrdinalIgnoreCase))
            {
                var libelleCielMatPremiereAlcSpirit = Parametre.VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                if (!string.IsNullOrEmpty(libelleCielMatPremiereAlcSpirit))
                {
                    return libelleCielMatPremiereAlcSpirit;
                }
            }

            return vinAlc.DematLibelleFiscal;
        }

        /// <summary>
        /// Vérifie la cohérence des données existantes entre la balance de stock et l'etat de structure.
        /// </summary>
        /// <param name="compteDetention">Le compte dont il faut vérifier la cohérence
        /// (débautage, erreurs de stock, etc ...).</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="estControleParametres">Faut-il contrôler les paramètres?</param>
        /// <param name="rapportErreur">Le rapport d'erreurs</param>
        /// <param name="fournisseurDonnees">le fournisseur de données</param>
        /// <returns>Une erreur si problème.</returns>
        private static BusinessResult VerifierCoherenceDematVin(DRMDematVinCompte compteDetention, DateTime dtFinDeclaration, bool estControleParametres, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Fills the error report for every problem it finds. The two summary errors, for
            // negative movements and for negative stock, are added to the result only when
            // estControleParametres is true.
            var result = new BusinessResult();

            var stockVinNegatif = false;
            var operationUnitaireNegatif = false;

            foreach (var operationUnitaire in compteDetention.OperationsUnitaires)
            {
                // A negative operation with no balance movements is not reported and does not set
                // the negative flag. The report gets one entry per movement.
                if (operationUnitaire.Volume < 0 && operationUnitaire.MvtsBalance != null)
                {
                    foreach (var mvtBalance in operationUnitaire.MvtsBalance)
                    {
                        DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(mvtBalance, rapportErreur, ObtenirRessourceErreur("MouvementNegatifInterdit"), true);

                        operationUnitaireNegatif = true;
                    }
                }
            }

            if (operationUnitaireNegatif && estControleParametres)
            {
                result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif, ObtenirRessourceErreur("MsgMouvementNegatifRegularisation"));
            }

            foreach (var operationBinaire in compteDetention.OperationsBinaires)
            {
                if (operationBinaire.ProduitSource == null)
                {
                    // An operation missing both products gets two separate entries, one for the
                    // source and one for the destination.
                    AjouterErreurOperationBinaire(ObtenirRessourceErreur("OperationBinaireIncomplete") + ObtenirRessourceErreur("ProduitSourceManquant"), rapportErreur, operationBinaire, estControleParametres);
                }

                if (operationBinaire.ProduitDestination == null)
                {
                    AjouterErreurOperationBinaire(ObtenirRessourceErreur("OperationBinaireIncomplete") + ObtenirRessourceErreur("ProduitDestinationManquant"), rapportErreur, operationBinaire, estControleParametres);
                }
            }

            foreach (var stock in compteDetention.Stock)
            {
                // Each line reports at most one error: a negative opening volume hides a negative
                // closing volume on the same line.
                if (stock.VolumeDebut < 0)
                {
                    result.Merge(AjouterErreurStockVin(ObtenirRessourceErreur("StockDebutNegatif"), rapportErreur, stock, dtFinDeclaration, false, true, fournisseurDonnees));
                    stockVinNegatif = true;
                }
                else if (stock.VolumeFin < 0)
                {
                    result.Merge(AjouterErreurStockVin(ObtenirRessourceErreur("StockFinNegatif"), rapportErreur, stock, dtFinDeclaration, false, false, fournisseurDonnees));
                    stockVinNegatif = true;
                }
            }

            if (stockVinNegatif && estControleParametres)
            {
                result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif, ObtenirRessourceErreur("StockNegatifEtInventaire"));
            }

            return result;
        }

        #endregion
    }
}
