using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBourgogneRules
    {
        #region Méthodes privées

        /// <summary>
        /// Construit le stock fin de la DRM à partir du stock initial du Registre en y intégrant les mouvements.
        /// </summary>
        /// <param name="compteDetention">Représente les informations attachées à un compte de détention (information entête, données du stock, mouvements)</param>
        /// <param name="cumulStockNonArrondi">Représente le cumul des stocks d'origine et des mouvements reportés sur le(s) DRM (en litre).</param>
        /// <param name="cumulStockDesArrondis">Représente le cumul des stocks d'origine et des mouvements reportés sur le(s) DRM (en litre) arrondi à deux decimales.</param>
        /// <param name="nbDecimalesVolume">Nombre de décimales à prendre en compte pour les volumes.</param>
        /// <param name="statutDeclarant">Statut du Déclarant.</param>
        private static void ConstruireStockFinCumulerOperationsUnitaires(DRMDematVinCompte compteDetention, Dictionary<ProduitType, decimal> cumulStockNonArrondi, Dictionary<ProduitType, decimal> cumulStockDesArrondis, int nbDecimalesVolume, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            decimal quantite;
            ProduitType pdtAjout;

            // Parcourt des opérations unitaires et ajout des mvts à la liste des produits
            foreach (DRMDematVinDRMOperationUnitaire operationUnitaire in compteDetention.OperationsUnitaires)
            {
                // Construction du volume de l'opération
                quantite = DonnerVolumeSigne(operationUnitaire, statutDeclarant);

                // Recherche dans les produits cumulés de ce produit (on ignore la cuvée car elle n'influe pas sur le stock)
                pdtAjout = null;
                // Products are matched with the cuvée ignored. Two movements that differ only by
                // cuvée therefore add to the same stock total.
                foreach (ProduitType pdt in cumulStockNonArrondi.Keys)
                {
                    if (EstProduitTypeIdentique(pdt, operationUnitaire.Produit, true))
                    {
                        pdtAjout = pdt;
                        break;
                    }
                }

                // Si on ne le trouve pas on le crée sinon on incrémente le volume
                if (pdtAjout == null)
                {
                    // A product first seen in a movement is stored as a deep copy. Later changes
                    // to the movement's product do not alter the key, and the stock line built
                    // from it later is a new line.
                    pdtAjout = operationUnitaire.Produit.DeepCopy();
                    cumulStockNonArrondi.Add(pdtAjout, quantite);
                    cumulStockDesArrondis.Add(pdtAjout, DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume));
                }
                else
                {
                    // Raw and rounded amounts are added together so the two totals stay in step
                    // for the gap check.
                    cumulStockNonArrondi[pdtAjout] += quantite;
                    cumulStockDesArrondis[pdtAjout] += DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume);
                }

                // On remet à niveau le mvt
                operationUnitaire.Volume = DematerialisationRules.FormaterVolumes(operationUnitaire.Volume, nbDecimalesVolume);
                // The bottle count is derived only for packaged goods with a known size, which
                // also avoids dividing by zero. Example: volume 7.5 with centilisation 0.75 gives
                // 10. The value is made positive because the volume may be signed.
                if (operationUnitaire.Conditionnement != Conditionnement.VRAC && operationUnitaire.Centilisation != decimal.Zero)
                {
                    // The count is computed from the volume already rounded on the previous line,
                    // not from the raw volume.
                    operationUnitaire.Quantite = System.Math.Abs(Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, operationUnitaire.Volume / operationUnitaire.Centilisation, 0)));
                }
            }
        }

        /// <summary>
        /// Construit le stock fin de la DRM à partir du stock initial du Registre en y intégrant les mouvements.
        /// </summary>
        /// <param name="compteDetention">Représente les informations attachées à un compte de détention (information entête, données du stock, mouvements)</param>
        /// <param name="cumulStockNonArrondi">Représente le cumul des stocks d'origine et des mouvements reportés sur le(s) DRM (en litre).</param>
        /// <param name="cumulStockDesArrondis">Représente le cumul des stocks d'origine et des mouvements reportés sur le(s) DRM (en litre) arrondi à deux decimales.</param>
        /// <param name="nbDecimalesVolume">Nombre de décimales à prendre en compte pour les volumes.</param>
        private static void ConstruireStockFinCumulerOperationsBinaires(DRMDematVinCompte compteDetention, Dictionary<ProduitType, decimal> cumulStockNonArrondi, Dictionary<ProduitType, decimal> cumulStockDesArrondis, int nbDecimalesVolume)
        {
            decimal quantite;
            ProduitType pdtSourceAjout, pdtDestinationAjout;

            // Parcourt des opérations binaires et ajout des mvts à la liste des produits
            foreach (DRMDematVinDRMOperationBinaire operationBinaire in compteDetention.OperationsBinaires)
            {
                // Both sides are reset for each operation, so a match from the previous operation
                // never carries over.
                pdtSourceAjout = null;
                pdtDestinationAjout = null;

                // Recherche dans les produits cumulés de ce produit (on ignore la cuvée car elle n'influe pas sur le stock)
                foreach (ProduitType pdt in cumulStockNonArrondi.Keys)
                {
                    if (pdtSourceAjout == null && EstProduitTypeIdentique(pdt, operationBinaire.ProduitSource, true))
                    {
                        pdtSourceAjout = pdt;
                    }

                    if (pdtDestinationAjout == null && EstProduitTypeIdentique(pdt, operationBinaire.ProduitDestination, true))
                    {
                        pdtDestinationAjout = pdt;
                    }

                    // The search stops once both sides are found. Source and destination may be
                    // the same key, in which case the two updates below cancel out.
                    if (pdtSourceAjout != null && pdtDestinationAjout != null)
                    {
                        break;
                    }
                }

                // Traitement pour la source
                quantite = -operationBinaire.Volume;
                if (pdtSourceAjout == null)
                {
                    // A missing source product is skipped, so only the destination side of the
                    // movement counts in the stock.
                    if (operationBinaire.ProduitSource != null)
                    {
                        pdtSourceAjout = operationBinaire.ProduitSource.DeepCopy();
                        cumulStockNonArrondi.Add(pdtSourceAjout, quantite);
                        cumulStockDesArrondis.Add(pdtSourceAjout, DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume));
                    }
                }
                else
                {
                    cumulStockNonArrondi[pdtSourceAjout] += quantite;
                    cumulStockDesArrondis[pdtSourceAjout] += DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume);
                }

                // Traitement pour la destination
                quantite = operationBinaire.Volume;
                if (pdtDestinationAjout == null)
                {
                    // A missing destination product is skipped in the same way, so only the source
                    // side counts.
                    if (operationBinaire.ProduitDestination != null)
                    {
                        pdtDestinationAjout = operationBinaire.ProduitDestination.DeepCopy();
                        cumulStockNonArrondi.Add(pdtDestinationAjout, quantite);
                        cumulStockDesArrondis.Add(pdtDestinationAjout, DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume));
                    }
                }
                else
                {
                    cumulStockNonArrondi[pdtDestinationAjout] += quantite;
                    cumulStockDesArrondis[pdtDestinationAjout] += DematerialisationRules.FormaterVolumes(quantite, nbDecimalesVolume);
                }

                // On remet à niveau le mvt
                operationBinaire.Volume = DematerialisationRules.FormaterVolumes(operationBinaire.Volume, nbDecimalesVolume);
            }
        }

        /// <summary>
        /// Actualise le stock fin de la DRM à partir du stock initial du Registre en y intégrant les mouvements afin d'appliquer les arrondis par type de produit
        /// </summary>
        /// <param name="compteDetention">Représente les informations attachées à un compte de détention (information entête, données du stock, mouvements)</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration de la DRM</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimales pour les volumes</param>
        /// <param name="statutDeclarant">Statut du Déclarant.</param>
        /// <returns>Objet retour métier enrichi des éventuelles erreurs</returns>
        private static BusinessResult ConstruireStockFinEtArrondiUneDrm(DRMDematVinCompte compteDetention, DateTime dtFinDeclaration, int nbDecimalesVolumes, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            BusinessResult result = new BusinessResult();

            // Construction des cumuls par produit non arrondi
            Dictionary<ProduitType, decimal> cumulStockNonArrondi = new Dictionary<ProduitType, decimal>(); // Stockage produit / cumul
            // Both dictionaries always hold the same keys. The first sums raw volumes. The second
            // sums each volume after rounding it on its own. Comparing the two at the end shows
            // the rounding drift per product.
            Dictionary<ProduitType, decimal> cumulStockDesArrondis = new Dictionary<ProduitType, decimal>(); // Stockage produit / cumul

            // Récupération des stocks existants pour les cumuler
            foreach (DRMDematVinDRMStockDetail stockDetail in compteDetention.Stock)
            {
                // Stock products are used as keys as they are, not copied. That is why the
                // reference check further down finds their stock line again. Adding the same
                // product instance twice would throw on the duplicate key.
                cumulStockNonArrondi.Add(stockDetail.Produit, stockDetail.VolumeDebut);
                cumulStockDesArrondis.Add(stockDetail.Produit, DematerialisationRules.FormaterVolumes(stockDetail.VolumeDebut, nbDecimalesVolumes));
                // The opening volume is rounded only after both cumuls have read the raw value.
                stockDetail.VolumeDebut = DematerialisationRules.FormaterVolumes(stockDetail.VolumeDebut, nbDecimalesVolumes);
            }

            // Construction du stock final
            ConstruireStockFinCumulerOperationsUnitaires(compteDetention, cumulStockNonArrondi, cumulStockDesArrondis, nbDecimalesVolumes, statutDeclarant);
            // Both kinds of movement must be cumulated before the gap check, because the check
            // compares final totals.
            ConstruireStockFinCumulerOperationsBinaires(compteDetention, cumulStockNonArrondi, cumulStockDesArrondis, nbDecimalesVolumes);

            // Recherche des écarts d'arrondi et mise à jour du stock
            bool trv;
            decimal ecart;
            DRMDematVinDRMStockDetail strk;
            DRMDematVinDRMOperationUnitaire operUnitaireEcart;
            // Adjustment movements are added to the account's operations, not to the dictionary
            // being enumerated. They are not cumulated again, since cumulation has already run.
            foreach (ProduitType pdt in cumulStockNonArrondi.Keys)
            {
                // Si ya de l'écart on ajoute une opération de régularisation
                if (DematerialisationRules.FormaterVolumes(cumulStockNonArrondi[pdt], nbDecimalesVolumes) != cumulStockDesArrondis[pdt])
                {
                    // The gap is the rounded unrounded total minus the sum of individually rounded
                    // pieces. Example with two decimals: opening stock 1.004 and three movements
                    // of 0.004 give 1.016, rounded to 1.02, while the rounded pieces sum to 1.00 +
                    // 0 + 0 + 0 = 1.00. That leaves a gap of +0.02, so an entry movement of 0.02
                    // is added.
                    ecart = DematerialisationRules.FormaterVolumes(cumulStockNonArrondi[pdt], nbDecimalesVolumes) - cumulStockDesArrondis[pdt];
                    operUnitaireEcart = new DRMDematVinDRMOperationUnitaire();
                    operUnitaireEcart.Volume = System.Math.Abs(ecart);
                    // A positive gap means the rounded pieces under-count the stock, so an entry
                    // is added. A negative gap adds an exit. The volume itself is stored without
                    // its sign.
                    if (ecart > decimal.Zero)
                    {
                        // On ajoute une opération de hausse
                        //  => Chgt catégorie en accroissement
                        if (compteDetention.CompteType == TypeCompteType.Suspendu)
                        {
                            // The operation type depends on the declarant status and on whether
                            // the account is suspended or duty-paid.
                            operUnitaireEcart.TypeOperation = DonnerTypeOperation(statutDeclarant, TypeOperation.AutreRentreeVinSuspendu, TypeOperation.AutreRentreeVinSuspenduNonFini, TypeOperation.AutreRentreeEnAcquitteNonFini).Value;
                        }
                        else
                        {
                            operUnitaireEcart.TypeOperation = DonnerTypeOperation(statutDeclarant, TypeOperation.AutreRentreeVinAcquitte, TypeOperation.AutreRentreeRcAcquitteNonFini, TypeOperation.AutreRentreeDegustationPdt).Value;
                        }

                        operUnitaireEcart.CategorieOperation = CategorieOperation.Catégorie1;
                    }
                    else
                    {
                        // On ajoute une opération de baisse
                        //  => Chgt catégorie en diminution
                        if (compteDetention.CompteType == TypeCompteType.Suspendu)
                        {
                            operUnitaireEcart.TypeOperation = DonnerTypeOperation(statutDeclarant, TypeOperation.AutreSortieVinSuspendu, TypeOperation.AutreSortieVinSuspenduNonFini, null).Value;
                        }
                        else
                        {
                            operUnitaireEcart.TypeOperation = DonnerTypeOperation(statutDeclarant, TypeOperation.AutreSortieVinAcquitte, TypeOperation.AutreSortieVinSuspenduFinissage, null).Value;
                        }

                        operUnitaireEcart.CategorieOperation = CategorieOperation.Catégorie2;
                    }

                    operUnitaireEcart.Produit = pdt.DeepCopy();
                    // Adjustments are dated on the last day of the declaration.
                    operUnitaireEcart.DateOperation = dtFinDeclaration;
                    operUnitaireEcart.Observation = string.Format(CultureInfo.CurrentCulture, ObtenirRessourceErreur("ObservationEcartArrondiFmt"), operUnitaireEcart.Volume);

                    compteDetention.OperationsUnitaires.Add(operUnitaireEcart);
                }

                // On met à jour l'entrée du stock avec le stock final arroundie
                trv = false;
                // The match is by reference, which works for stock keys because they are the stock
                // lines' own products.
                foreach (DRMDematVinDRMStockDetail stock in compteDetention.Stock)
                {
                    if (stock.Produit == pdt)
                    {
                        trv = true;
                        // The closing stock is the rounded raw total. Opening stock plus rounded
                        // movements plus the adjustment adds up to this figure.
                        stock.VolumeFin = DematerialisationRules.FormaterVolumes(cumulStockNonArrondi[pdt], nbDecimalesVolumes);
                        break;
                    }
                }

                // Si le produit n'existe pas, il sera créé avec un volume initial égal à 0
                if (!trv)
                {
                    strk = new DRMDematVinDRMStockDetail();
                    compteDetention.Stock.Add(strk);
                    strk.Produit = pdt;
                    strk.VolumeDebut = decimal.Zero;
                    strk.VolumeFin = DematerialisationRules.FormaterVolumes(cumulStockNonArrondi[pdt], nbDecimalesVolumes);
                }
            }

            return result;
        }

        /// <summary>
        /// Actualise le stock fin de la DRM à partir du stock initial du Registre en y intégrant les mouvements afin d'appliquer les arrondis par type de produit
        /// </summary>
        /// <param name="drm">Objet représentant la DRM dématérialisée</param>
        /// <param name="dtFinDeclaration">Date de fin de la DRM</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimales pour les volumes</param>
        /// <param name="statutDeclarant">Statut du Déclarant.</param>
        /// <returns>Objet retour métier enrichi des éventuelles erreurs</returns>
        private static BusinessResult ConstruireStockFinEtArrondi(DRMDematVinDRM drm, DateTime dtFinDeclaration, int nbDecimalesVolumes,ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            BusinessResult result = new BusinessResult();

            // On reconstruit le stock fin
            if (drm.DetentionEnSuspension != null)
            {
                // Suspended and duty-paid accounts are handled separately, each with its own
                // cumuls. A missing account is skipped.
                result.Merge(ConstruireStockFinEtArrondiUneDrm(drm.DetentionEnSuspension, dtFinDeclaration, nbDecimalesVolumes, statutDeclarant));
            }

            if (drm.DetentionEnAcquitte != null)
            {
                result.Merge(ConstruireStockFinEtArrondiUneDrm(drm.DetentionEnAcquitte, dtFinDeclaration, nbDecimalesVolumes, statutDeclarant));
            }

            return result;
        }

        /// <summary>
        /// Converti le volume issu de la balance.
        /// </summary>
        /// <param name="iteration">Ligne balan que l'on veut convertir.</param>
        /// <param name="vinAlc">Produit.</param>
        /// <returns>Le volume.</returns>
        private static decimal ConvertirVolumeBalance(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
        {
            // Both flags are fixed to true here, so this path always asks for the volume with wine
            // and spirits rules and litre units.
            bool estVinSPiritueux = true;
            bool toutesUnitesMouvementEstLibelleLitre = true;

            // Recherche de 'vol' en entrée de la balance
            if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DematerialisationRules.DonnerVolumeEntree(iteration, estVinSPiritueux, toutesUnitesMouvementEstLibelleLitre, vinAlc);
            }
            else
            {
                return DematerialisationRules.DonnerVolumeSortie(iteration, estVinSPiritueux, toutesUnitesMouvementEstLibelleLitre, vinAlc);
            }
        }

        /// <summary>
        /// Ajoute un VIN ou PDD dérivé suivant les informations de la balance.
        /// </summary>
        /// <param name="ligne">Ligne de la balance avec les mouvements.</param>
        /// <param name="compteDetention">Donnée dématérialisée du compte de détention.</param>
        /// <param name="dicoOperationBinaire">Dictionnaire des opérations binaires.</param>
        /// <param name="estControleParametres">Contrôle avec erreur ou sans erreur.</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration.</param>
        /// <param name="nbDecimalesTav">Nombre de décimales du titre alcoométrique.</param>
        /// <param name="nbDecimalesVolumes">Nombre de décimales du volume.</param>
        /// <param name="entrFisc">l'entreprise fiscale.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="fournisseurDonnees">Méthode permettant de récupérer des informations de la base de données.</param>
        /// <returns>Erreurs.</returns>
        private static BusinessResult AjouterVinAlcOuPdtDerive(DRMBalanceIterationBALAN ligne, DRMDematVinCompte compteDetention, Dictionary<Guid, Dictionary<int, List<DRMDematVinDRMOperationBinaire>>> dicoOperationBinaire, bool estControleParametres, DateTime dtFinDeclaration, int nbDecimalesTav, int nbDecimalesVolumes, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult result = new BusinessResult();

            // On vérifie que le produit dérivé est géré, sinon on le laisse tomber (ex : Brandy)
            if (EstProduitDeriveNonGere(ligne.ProduitDerive))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("MouvementNonRepris"), false);
                return result;
            }

            // Récupération du produit dérivé (VinAlc) si correspondants (mouvements produit) ou instance vide
            VinAlc vinAlc;
            bool estDeriveIAA = false;
            // Only product-type lines load their product. This requires VinAlcId to have a value
            // on those lines.
            if (string.Equals(ligne.TypeMvtProduit, ParametreCst.MvtComptaMatType.PRODUIT.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                var resVinAlc = fournisseurDonnees.DonnerVinAlc(ligne.VinAlcId.Value);
                result.Merge(resVinAlc);
                // A lookup failure stops processing this line and returns the merged errors.
                if (!result.IsSuccess)
                {
                    return result;
                }

                vinAlc = resVinAlc.Value;

                // Raw materials for alcohols or spirits are flagged here, because the flag changes
                // how the movement is classed.
                estDeriveIAA = Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstLibelleFiscalMatieresPremieresAlcools(vinAlc.DematLibelleFiscal) || Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstLibelleFiscalMatieresPremieresSpiritueux(vinAlc.DematLibelleFiscal);
            }
            else
            {
                vinAlc = new BusinessResult<VinAlc>().Value;
            }

            if (ligne.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Stock)
            {
                // === Cas du stock
                result.Merge(AjouterStockVin(ligne, compteDetention, nbDecimalesTav, vinAlc, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));
            }
            else
            {
                // === CAs des opérations du stock
                ParametreCst.MvtComptaMatNature typeOperation = ligne.NatureMvt.GetValueOfEnum<ParametreCst.MvtComptaMatNature>();

                // The single-movement test is applied first. A nature that qualifies for both
                // kinds is therefore treated as single.
                if (EstOperationUnitaireVinOuPdtDerive(typeOperation, ligne, EstVinDeReserve(vinAlc), estDeriveIAA, entrFisc.StatutDeclarant))
                {
                    // => opération unitaire
                    result.Merge(AjouterOperationUnitaire(ligne, typeOperation, compteDetention, estControleParametres, dtFinDeclaration, nbDecimalesTav, nbDecimalesVolumes, vinAlc, entrFisc, rapportErreur, fournisseurDonnees));
                }
                else if (EstOperationBinaireVinOuPdtDerive(typeOperation))
                {
                    // => opération binaire
                    result.Merge(AjouterOperationBinaire(ligne, 0, typeOperation, compteDetention, dicoOperationBinaire, estControleParametres, nbDecimalesTav, entrFisc, rapportErreur, fournisseurDonnees));
                }
                else
                {
                    // Problème
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("MouvementNonRepris"), !estControleParametres);

                    if (estControleParametres)
                    {
                        // Ajout d'une erreur de contrôle des paramètres dans le rapport
                        if (ligne.VolEffSortie < 0 || ligne.VolEffEntree < 0)
                        {
                            DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("MouvementNegatifInterdit"), true);
                            result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif, ObtenirRessourceErreur("MsgMouvementNegatifRegularisation"));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Donne le type de capsule par rapport au type de mouvement.
        /// </summary>
        /// <param name="ligneCrd">La ligne Balan pour determiner le type de capsule.</param>
        /// <returns>Le type de capsule.</returns>
        private static TypeCapsuleCrd DonnerTypeCapsule(DRMBalanceIterationCAPSUDemat ligneCrd)
        {
            // Capsule type codes are compared without regard to case. Any code other than the two
            // tested is treated as an individual sparkling capsule.
            if (string.Equals(ligneCrd.TypeCapsule, ParametreCst.TypeCapsuleEnum.StoppageVin.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // Capsule type stoppage.
                return TypeCapsuleCrd.StoppageVin;
            }
            else if (string.Equals(ligneCrd.TypeCapsule, ParametreCst.TypeCapsuleEnum.MousseuxCollectif.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // Capsule type collective.
                return TypeCapsuleCrd.MousseuxCollectif;
            }
            else
            {
                // Capsule type individuel.
                return TypeCapsuleCrd.MousseuxIndividuel;
            }
        }

        /// <summary>
        /// Donne la catégorie par rapport au type de mouvement.
        /// </summary>
        /// <param name="ligneCrd">La ligne Balan pour determiner la catégorie.</param>
        /// <param name="estControleParametres">control des paramètres sans erreur.</param>
        /// <param name="rapport">Rapport d'erreur.</param>
        /// <returns>Le Catégorie fiscal de la capsule.</returns>
        private static CategorieFiscale DonnerCategorieFiscal(DRMBalanceIterationCAPSUDemat ligneCrd, bool estControleParametres, RapportErreurDematerialisation rapport)
        {
            if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(ligneCrd.Couleur))
            {
                return CategorieFiscale.CollectionVinTranquille;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(ligneCrd.Couleur))
            {
                return CategorieFiscale.CollectionVinMousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleProduitIntermediaire(ligneCrd.Couleur))
            {
                return CategorieFiscale.CollectionProduitsIntermediaires;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleCognacArmagnac(ligneCrd.Couleur) || FiscaliteCapsuleRules.EstCapsuleAlcools(ligneCrd.Couleur))
            {
                return CategorieFiscale.CollectionCognacArmagnacAlcools;
            }
            else
            {
                // An unknown colour is reported, then counted as still wine so that processing can
                // go on.
                AjouterErreurCapsule(ObtenirRessourceErreur("CategorieFiscaleIndeterminee"), rapport, ligneCrd, estControleParametres);

                return CategorieFiscale.CollectionVinTranquille;
            }
        }

        /// <summary>
        /// Vérifie si le mouvement est un mouvement CRD d'achat.
        /// </summary>
        /// <param name="nature">Code mouvement compta mat.</param>
        /// <param name="ligne">ligne Balan.</param>
        /// <returns>'true' s'il 'agit d'un mouvement d'achat.</returns>
        private static bool EstMouvementCapsuleAchat(ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationCAPSUDemat ligne)
        {
            // A category change counts as a purchase only on its entry side.
            return nature == ParametreCst.MvtComptaMatNature.Achat || nature == ParametreCst.MvtComptaMatNature.RentreeDistillation || nature == ParametreCst.MvtComptaMatNature.EntreeCapsuleSuitEnlevement || (nature == ParametreCst.MvtComptaMatNature.EntreeCapsuleChangementCat && ligne.Sens == ParametreCst.MvtComptaMatSens.Entree);
        }

        /// <summary>
        /// Vérifie si le mouvement est un mouvement CRD de retour non consommés.
        /// </summary>
        /// <param name="nature">Code mouvement compta mat.</param>
        /// <param name="ligne">ligne Balan.</param>
        /// <returns>'true' s'il 'agit d'un mouvement de retour non consommés.</returns>
        private static bool EstMouvementCapsuleRetour(ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationCAPSUDemat ligne)
        {
            // A category-change exit counts as a return only when its quantity is negative.
            return nature == ParametreCst.MvtComptaMatNature.Casse || nature == ParametreCst.MvtComptaMatNature.PerteCapsule || nature == ParametreCst.MvtComptaMatNature.Abime || nature == ParametreCst.MvtComptaMatNature.Vol || nature == ParametreCst.MvtComptaMatNature.RetourCapsuleNonConsommee || nature == ParametreCst.MvtComptaMatNature.RetourCapsuleFournisseur || (nature == ParametreCst.MvtComptaMatNature.SortieCapsuleChangementCat && ligne.Sens == ParametreCst.MvtComptaMatSens.Sortie && ligne.Quantite < 0) || (nature == ParametreCst.MvtComptaMatNature.ExpeditionVinCommandeYVB && ligne.Sens == ParametreCst.MvtComptaMatSens.Entree);
        }

        /// <summary>
        /// Vérifie si le mouvement est un mouvement CRD d'utilisation.
        /// </summary>
        /// <param name="nature">Code mouvement compta mat.</param>
        /// <param name="ligne">ligne Balan.</param>
        /// <returns>'true' s'il 'agit d'un mouvement d'utilisation.</returns>
        private static bool EstMouvementCapsuleUtilisation(ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationCAPSUDemat ligne)
        {
            // Every exit that is neither a destruction nor an inventory falls here. This includes
            // natures that the return test also accepts, so which test the caller runs first
            // matters.
            return ligne.Sens == ParametreCst.MvtComptaMatSens.Sortie && !EstMouvementCapsuleDestruction(nature) && !EstMouvementCapsuleInventaire(nature);
        }

        /// <summary>
        /// Vérifie si le mouvement est un mouvement CRD d'inventaire.
        /// </summary>
        /// <param name="nature">Code mouvement compta mat.</param>
        /// <returns>'true' s'il 'agit d'un mouvement d'inventaire.</returns>
        private static bool EstMouvementCapsuleInventaire(ParametreCst.MvtComptaMatNature nature)
        {
            return nature == ParametreCst.MvtComptaMatNature.InventaireCrd;
        }

        /// <summary>
        /// Vérifie si le mouvement est un mouvement CRD de destruction.
        /// </summary>
        /// <param name="nature">Code mouvement compta mat.</param>
        /// <returns>'true' s'il 'agit d'un mouvement de destruction.</returns>
        private static bool EstMouvementCapsuleDestruction(ParametreCst.MvtComptaMatNature nature)
        {
            return nature == ParametreCst.MvtComptaMatNature.DestructionCapsule;
        }

        /// <summary>
        /// Calcul ou cumul l'inventaire des capsules affiché sur la document DRM.
        /// </summary>
        /// <param name="ligneACumuler">Donnée à cumuler.</param>
        /// <param name="ligneDematResultat">Donnée déjà calculée pour une capsule.</param>
        private static void CumulerInventaireCapsule(DRMBalanceIterationCAPSUDemat ligneACumuler, CentilisationCompteCrdType ligneDematResultat)
        {
            // Excess and shortage are combined into one signed net figure before the movement is
            // applied. Example: a shortage of 3 followed by an entry of 5 gives a net of 2, stored
            // as an excess of 2 and a shortage of 0.
            decimal resultat = (decimal)(ligneDematResultat.Excedent - ligneDematResultat.Manquant);
            if (ligneACumuler.Sens == ParametreCst.MvtComptaMatSens.Entree)
            {
                resultat += ligneACumuler.Quantite;
            }
            else
            {
                resultat -= ligneACumuler.Quantite;
            }

            // Only one side is ever non-zero after this, so the inventory holds a single net
            // figure.
            if (resultat == decimal.Zero)
            {
                ligneDematResultat.Excedent = 0;
                ligneDematResultat.Manquant = 0;
            }
            else if (resultat < decimal.Zero)
            {
                ligneDematResultat.Excedent = 0;
                // Convert.ToInt32 rounds a fractional quantity to the nearest integer and throws
                // if the value is outside the int range.
                ligneDematResultat.Manquant = System.Math.Abs(Convert.ToInt32(resultat));
            }
            else
            {
                ligneDematResultat.Excedent = Convert.ToInt32(resultat);
                ligneDematResultat.Manquant = 0;
            }
        }

        /// <summary>
        /// Donne la ligne du stock de la déclaration DRM du type de capsule et la catégorie fiscales indiquées par la balan. Si la ligne n'existe pas, elle sera crée.
        /// </summary>
        /// <param name="demat">Le model des données de la DRM dématérialisée.</param>
        /// <param name="ligne">La ligne de la CRD dans la balan.</param>
        /// <param name="estControleParametres">Controlé avec erreur ou sans erreur.</param>
        /// <param name="entrFisc">Donnes de l'entreprise fiscale.</param>
        /// <param name="rapportErreur">Rapport d'erreur ou avert</param>
        /// <returns>La ligne du stock CRD trouvée ou crée.</returns>
        private static DRMDematVinDRMStockCrdDetail DonnerLigneStockCrd(DRMDematVin demat, DRMBalanceIterationCAPSUDemat ligne, bool estControleParametres, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur)
        {
            Requires.NotNull(entrFisc, "entrFisc");

            // The category may write an error to the report, even when an existing line is then
            // reused.
            TypeCapsuleCrd tc = DonnerTypeCapsule(ligne);
            CategorieFiscale cf = DonnerCategorieFiscal(ligne, estControleParametres, rapportErreur);

            // Chargement s'il existe, sinon création de la ligne
            foreach (DRMDematVinDRMStockCrdDetail stk in demat.DRMDematVinDRM.StockCrd)
            {
                // There is at most one stock line for each pair of capsule type and tax category.
                if (stk.CategorieFiscale == cf && stk.TypeCapsule == tc)
                {
                    return stk;
                }
            }

            // Création pour ajout dans les données
            DRMDematVinDRMStockCrdDetail ress = new DRMDematVinDRMStockCrdDetail();
            ress.TypeCapsule = tc;
            ress.CategorieFiscale = cf;
            demat.DRMDematVinDRM.StockCrd.Add(ress);

            // The error for a merchant using sparkling capsules is only raised when the line is
            // created, so it is reported once per combination.
            if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant)
            {
                if (tc == TypeCapsuleCrd.MousseuxCollectif || tc == TypeCapsuleCrd.MousseuxIndividuel)
                {
                    AjouterErreurCapsule(ObtenirRessourceErreur("CapsuleCollectiveNegociantInterdite"), rapportErreur, ligne, estControleParametres);
                }
            }

            return ress;
        }
        #endregion Méthodes privées
    }
}
