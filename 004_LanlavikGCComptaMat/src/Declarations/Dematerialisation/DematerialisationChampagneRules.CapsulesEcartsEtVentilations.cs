/*
 * Converts the CIEL VITI capsule accounts into the champagne DRM, rounds and totals the stock
 * balances and their ventilations, and adds rounding and inventory gaps as extra operations.
 * CumulerBalanceStocksEtVentilations rounds each quantity with ArrondirQuantiteCIVC and rebuilds
 * the end stock as start + entries − exits. It also passes every exit to
 * CumulerVentilationsDRMChampagne, which converts the four destinations with DonnerEquivalent75.
 * GenererEcartEntree, GenererEcartSortie and GenererBalanceStocksManquantExcedent each find or
 * create an operation by code in a balance, add a quantity and complete its comment. Every
 * negative or unhandled value is reported as an ErreurDematerialisation in the shared
 * RapportErreurDematerialisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Accise;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Utilitaires;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Tools.IW.Common.Rules;
using Lanlavik.GC.Tools.IW.Procedure;
using Lanlavik.GC.Tools.IW.Procedure.ArgumentProcedure;
using Tools.IW.GC;

using DRMDematChampagneCst = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMDematChampagneCst;
using ErreurDematerialisation = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.ErreurDematerialisation;
using RapportErreurDematerialisation = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation;
using MvtComptaMatSens = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatSens;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationChampagneRules
    {
        /// <summary>
        /// Procédure de conversion de l'objet CIEL VITI en objet DRM au format XML pour la partie CIVC autres produits compte CRD
        /// </summary>
        /// <param name="cielViti">L'objet CIEL VITI à convertir en DRM</param>
        /// <param name="drmCivc">L'objet DRM au format XML</param>
        private static BusinessResult TransfererCielVitiVersCIVCCapsule(MouvementsBalances cielViti,
                                                                          IMPORTDRM drmCivc)
        {
            // The result is returned unchanged on every path, so callers get no errors from this
            // conversion.
            BusinessResult result = new BusinessResult();

            Requires.NotNull(cielViti, "cielViti");

            // With no capsule account in the source, the DRM's AutresProduits.CompteCrd is left as
            // it was.
            if (EnumerableHelper.IsNullOrEmpty(cielViti.CompteCrd))
            {
                return result;
            }

            // Génération des capsules dans AutresProduits.CompteCrd
            drmCivc.DRM.AutresProduits.CompteCrd = new List<DRMAutresProduitsCompteCRD>();

            // These two variables are reused across iterations, and each object is added to its
            // parent list before it is filled.
            DRMAutresProduitsCompteCRD compteCRDCivc;
            DRMAutresProduitsCompteCRDCentilisation centilisationCivc;

            foreach (CompteCRD compteCRD in cielViti.CompteCrd)
            {
                compteCRDCivc = new DRMAutresProduitsCompteCRD();
                drmCivc.DRM.AutresProduits.CompteCrd.Add(compteCRDCivc);
                compteCRDCivc.CategorieFiscaleCapsules = compteCRD.CategorieFiscaleCapsules;
                compteCRDCivc.TypeCapsule = compteCRD.TypeCapsule;
                compteCRDCivc.Centilisation = new List<DRMAutresProduitsCompteCRDCentilisation>();

                // Stocks, volume and the Bib flag are copied as they are, so their Specified flags
                // come from the source and not from a zero test.
                foreach (CompteCRDCentilisation centilisationCiel in compteCRD.Centilisation)
                {
                    centilisationCivc = new DRMAutresProduitsCompteCRDCentilisation();
                    compteCRDCivc.Centilisation.Add(centilisationCivc);
                    centilisationCivc.StockDebutPeriode = centilisationCiel.StockDebutPeriode;
                    centilisationCivc.StockFinPeriode = centilisationCiel.StockFinPeriode;
                    centilisationCivc.Volume = centilisationCiel.Volume;
                    centilisationCivc.VolumePersonnaliseSpecified = centilisationCiel.VolumePersonnaliseSpecified;
                    centilisationCivc.VolumePersonnalise = centilisationCiel.VolumePersonnalise;
                    centilisationCivc.BibSpecified = centilisationCiel.EstBibSpecified;
                    centilisationCivc.Bib = centilisationCiel.EstBib;
                    if (centilisationCiel.EntreesCapsules != null)
                    {
                        centilisationCivc.EntreesCapsules = new DRMAutresProduitsCompteCRDCentilisationEntreescapsules();
                        // Each Specified flag is true only for a non-zero quantity, so a zero
                        // amount is marked as not given (the XmlSerializer "Specified" pattern).
                        // For example, Achats 0, Retours 12 and Excedents 0 mark only Retours.
                        centilisationCivc.EntreesCapsules.AchatsSpecified = (centilisationCiel.EntreesCapsules.Achats != 0);
                        centilisationCivc.EntreesCapsules.Achats = centilisationCiel.EntreesCapsules.Achats;
                        centilisationCivc.EntreesCapsules.RetoursSpecified = (centilisationCiel.EntreesCapsules.Retours != 0);
                        centilisationCivc.EntreesCapsules.Retours = centilisationCiel.EntreesCapsules.Retours;
                        centilisationCivc.EntreesCapsules.ExcedentsSpecified = (centilisationCiel.EntreesCapsules.Excedents != 0);
                        centilisationCivc.EntreesCapsules.Excedents = centilisationCiel.EntreesCapsules.Excedents;

                        // When all three entry quantities are zero, the block is dropped entirely
                        // rather than kept as an empty element.
                        if (!(centilisationCivc.EntreesCapsules.AchatsSpecified || centilisationCivc.EntreesCapsules.RetoursSpecified || centilisationCivc.EntreesCapsules.ExcedentsSpecified))
                        {
                            centilisationCivc.EntreesCapsules = null;
                        }
                    }
                    if (centilisationCiel.SortiesCapsules != null)
                    {
                        centilisationCivc.SortiesCapsules = new DRMAutresProduitsCompteCRDCentilisationSortiescapsules();
                        // Same rule as the entries: each Specified flag is true only for a
                        // non-zero source value.
                        centilisationCivc.SortiesCapsules.DestructionsSpecified = (centilisationCiel.SortiesCapsules.Destructions != 0);
                        centilisationCivc.SortiesCapsules.Destructions = centilisationCiel.SortiesCapsules.Destructions;
                        centilisationCivc.SortiesCapsules.UtilisationsSpecified = (centilisationCiel.SortiesCapsules.Utilisations != 0);
                        centilisationCivc.SortiesCapsules.Utilisations = centilisationCiel.SortiesCapsules.Utilisations;
                        centilisationCivc.SortiesCapsules.ManquantsSpecified = (centilisationCiel.SortiesCapsules.Manquants != 0);
                        centilisationCivc.SortiesCapsules.Manquants = centilisationCiel.SortiesCapsules.Manquants;

                        // When destructions, uses and missing quantities are all zero, the exit
                        // block is removed.
                        if (!(centilisationCivc.SortiesCapsules.DestructionsSpecified || centilisationCivc.SortiesCapsules.UtilisationsSpecified || centilisationCivc.SortiesCapsules.ManquantsSpecified))
                        {
                            centilisationCivc.SortiesCapsules = null;
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Arrondit une quantité en fonction de l'unité de stock de la DRM champagne
        /// </summary>
        private static decimal ArrondirQuantiteCIVC(decimal quantiteAArrondir, UniteStock uniteStock, int nbDecimalesVolumes)
        {
            // The precision depends on the declared stock unit: nbDecimalesVolumes for bottles,
            // whole units for cases and a fixed 5 decimals for litres. All three use the default
            // rounding kind.
            switch (uniteStock)
            {
                case UniteStock.Bouteille:
                    return Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), quantiteAArrondir, nbDecimalesVolumes);
                case UniteStock.Caisse:
                    return Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), quantiteAArrondir, 0);
                case UniteStock.Litre:
                    return Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), quantiteAArrondir, 5);
                default:
                    // Any other unit value throws, so callers must pass one of the three handled
                    // units.
                    throw new InvalidEnumArgumentException("Unité stock DRM champagne inconnue uniteStock");
            }
        }

        /// <summary>
        /// Procédure de génération de l'écart d'arrondi pour les entrées de balance de stocks
        /// </summary>
        private static BusinessResult GenererEcartEntree(DRMProduitChampagne produitChampagne, decimal ecartAGenerer)
        {
            BusinessResult result = new BusinessResult();

            // The operation code is built from the product code and the entry gap suffix, so
            // repeated gaps on one product collect in the same operation.
            string codeOperation = DonnerCodeOperation(produitChampagne.CodeChampagne, DonnerSuffixeOperationEcartEntree(produitChampagne.CodeChampagne));

            DRMProduitChampagneBalanceStocks balanceStock = produitChampagne.BalanceStocks;
            // A missing entry list is created so the gap can always be recorded.
            if (balanceStock.EntreesPeriode == null)
            {
                balanceStock.EntreesPeriode = new List<DRMOperation>();
            }
            // The code lookup ignores case, so an existing operation that differs only in letter
            // case is reused instead of duplicated.
            DRMOperation entreePeriode = balanceStock.EntreesPeriode.Find(x => String.Equals(x.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase));
            if (entreePeriode == null)
            {
                entreePeriode = new DRMOperation() { CodeOperation = codeOperation };
                balanceStock.EntreesPeriode.Add(entreePeriode);
            }
            // The gap is added to the operation and to the end stock, keeping end = start +
            // entries − exits. For example, a gap of 0.002 raises both the quantity and
            // StockFinPeriode by 0.002.
            entreePeriode.Quantite += ecartAGenerer;
            entreePeriode.Commentaire = ConstruireCommentaireEcartArrondi(entreePeriode.Commentaire, ecartAGenerer);
            balanceStock.StockFinPeriode += ecartAGenerer;

            return result;
        }

        /// <summary>
        /// Donne le suffixe de l'opération a utiliser lors de la génération de l'écart d'arrondi pour les entrées
        /// </summary>
        /// <param name="codeChampagne">Code produit champagne pour lequel on récupère le suffixe de l'écart.</param>
        internal static DRMDematChampagneCst.OperationSuffixe DonnerSuffixeOperationEcartEntree(string codeChampagne)
        {
            // The tests run in this order: sub-product, capsule, then the two Cercle prefixes. A
            // code is matched by the first test that succeeds.
            if (EstCodeChampagneSousProduit(codeChampagne))
            {
                return DRMDematChampagneCst.OperationSuffixe.SousProduitAchatsAutre;
            }
            else if (EstCodeChampagneCapsule(codeChampagne))
            {
                return DRMDematChampagneCst.OperationSuffixe.CapsulesAchatsAutre;
            }
            else if (codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.CodesProduitsDerives.SuffixeLiqueur, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematChampagneCst.OperationSuffixe.CercleLiqueurNonConformeAutre;
            }
            else if (codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.SuffixeCodeCercle.Reserve, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematChampagneCst.OperationSuffixe.CercleReserveImpropreAutre;
            }
            else
            {
                // Codes matching none of the tests get Unknown as their entry gap suffix.
                return DRMDematChampagneCst.OperationSuffixe.Unknown;
            }
        }

        /// <summary>
        /// Procédure de génération de l'écart d'arrondi pour les sorties de balance de stocks
        /// </summary>
        private static BusinessResult GenererEcartSortie(DRMProduitChampagne produitChampagne, decimal ecartAGenerer)
        {
            BusinessResult result = new BusinessResult();

            // Mirrors GenererEcartEntree on the exit list, using the exit gap suffix.
            string codeOperation = DonnerCodeOperation(produitChampagne.CodeChampagne, DonnerSuffixeOperationEcartSortie(produitChampagne.CodeChampagne));
            DRMProduitChampagneBalanceStocks balanceStock = produitChampagne.BalanceStocks;
            if (balanceStock.SortiesPeriode == null)
            {
                balanceStock.SortiesPeriode = new List<DRMOperation>();
            }
            // The code lookup ignores case, as for entries, so one exit operation per code
            // collects every gap.
            DRMOperation sortiePeriode = balanceStock.SortiesPeriode.Find(x => String.Equals(x.CodeOperation, codeOperation, StringComparison.OrdinalIgnoreCase));
            if (sortiePeriode == null)
            {
                sortiePeriode = new DRMOperation() { CodeOperation = codeOperation };
                balanceStock.SortiesPeriode.Add(sortiePeriode);
            }
            sortiePeriode.Quantite += ecartAGenerer;
            sortiePeriode.Commentaire = ConstruireCommentaireEcartArrondi(sortiePeriode.Commentaire, ecartAGenerer);
            // Because this is an exit, the gap is added to the operation but subtracted from the
            // end stock. A gap of 0.002 lowers StockFinPeriode by 0.002.
            balanceStock.StockFinPeriode -= ecartAGenerer;

            return result;
        }

        /// <summary>
        /// Donne le suffixe de l'opération a utiliser lors de la génération de l'écart d'arrondi pour les sorties
        /// </summary>
        /// <param name="codeChampagne">Code produit champagne pour lequel on récupère le suffixe de l'écart.</param>
        internal static DRMDematChampagneCst.OperationSuffixe DonnerSuffixeOperationEcartSortie(string codeChampagne)
        {
            // The checks follow the same order as the entry version.
            if (EstCodeChampagneSousProduit(codeChampagne))
            {
                return DRMDematChampagneCst.OperationSuffixe.SousProduitUtilisationProducteurAutre;
            }
            else if (EstCodeChampagneCapsule(codeChampagne))
            {
                return DRMDematChampagneCst.OperationSuffixe.CapsulesUtilisationAutre;
            }
            else if (codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.CodesProduitsDerives.SuffixeLiqueur, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematChampagneCst.OperationSuffixe.CercleLiqueurEntretienProdactuAutre;
            }
            else if (codeChampagne.StartsWith(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.SuffixeCodeCercle.Reserve, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematChampagneCst.OperationSuffixe.CercleReserveVinAutre;
            }
            else
            {
                // Unlike the entry version, unmatched codes fall back to a concrete suffix,
                // CercleVinPetillantAutre, rather than Unknown.
                return DRMDematChampagneCst.OperationSuffixe.CercleVinPetillantAutre;
            }
        }

        /// <summary>
        /// Procédure de génération des commentaires à mettre sur une opération
        /// </summary>
        private static string ConstruireCommentaireEcartArrondi(string commentaireExistant, decimal ecart)
        {
            // The gap value is formatted with the current culture into a resource message, and XML
            // special characters are replaced before the text is stored as an observation.
            string commentaireEcart = RemplacerCaracteresSpeciauxXML(Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialiseeChampagne.ObservationEcartArrondi", ecart.ToString(CultureInfo.CurrentCulture)));
            // The new text is merged with any comment already on the operation, so successive gaps
            // build up on the same observation.
            return DematerialisationRules.CompleterObservations(commentaireExistant, commentaireEcart);
        }

        /// <summary>
        /// Procédure de calcul des balances stocks et ventilations
        /// </summary>
        private static void CumulerBalanceStocksEtVentilations(DRMProduitChampagneBalanceStocks balanceStocks,
                                                                     DRMVentilations ventilations,
                                                                     UniteStock uniteStock,
                                                                     string codeProduitCivc,
                                                                     RapportErreurDematerialisation rapportErreur,
                                                                     bool estControleParametres,
                                                                     int nbDecimalesVolumes)
        {
            // Only the balance is checked here; ventilations and rapportErreur are used without a
            // check.
            Requires.NotNull(balanceStocks, "balanceStocks");

            // The start stock is rounded first, and the end stock is then reset to that rounded
            // start. Any end stock already present is replaced by the total built below.
            balanceStocks.StockDebutPeriode = ArrondirQuantiteCIVC(balanceStocks.StockDebutPeriode, uniteStock, nbDecimalesVolumes);
            balanceStocks.StockFinPeriode = ArrondirQuantiteCIVC(balanceStocks.StockDebutPeriode, uniteStock, nbDecimalesVolumes);
            // A negative start stock is always blocking, whatever estControleParametres says.
            if (balanceStocks.StockDebutPeriode < 0)
            {
                ErreurDematerialisation erreurStDebut = new ErreurDematerialisation();
                erreurStDebut.Bloquant = true;
                erreurStDebut.Volume = balanceStocks.StockDebutPeriode;
                erreurStDebut.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.StockDebutNegatifFmt, codeProduitCivc);
                rapportErreur.Erreurs.Add(erreurStDebut);
            }
            if (balanceStocks.EntreesPeriode != null)
            {
                foreach (DRMOperation entree in balanceStocks.EntreesPeriode)
                {
                    // Each entry is rounded in place, so the DRM keeps the rounded value that the
                    // total uses.
                    entree.Quantite = ArrondirQuantiteCIVC(entree.Quantite, uniteStock, nbDecimalesVolumes);
                    if (entree.Quantite < 0)
                    {
                        ErreurDematerialisation erreurEntree = new ErreurDematerialisation();
                        // Negative entries block only when this is not a parameter check;
                        // otherwise they are reported as warnings.
                        erreurEntree.Bloquant = !estControleParametres;
                        erreurEntree.Volume = entree.Quantite;
                        erreurEntree.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.EntreeNegativeFmt, entree.CodeOperation);
                        rapportErreur.Erreurs.Add(erreurEntree);
                    }
                    // Negative entries are still added, so the end stock stays consistent with the
                    // listed operations.
                    balanceStocks.StockFinPeriode += entree.Quantite;
                }
            }
            if (balanceStocks.SortiesPeriode != null)
            {
                foreach (DRMOperation sortie in balanceStocks.SortiesPeriode)
                {
                    // Exits are rounded in place like entries, then subtracted. For example, start
                    // 100, entries 20 and 5, and exit 30 give an end stock of 95.
                    sortie.Quantite = ArrondirQuantiteCIVC(sortie.Quantite, uniteStock, nbDecimalesVolumes);
                    if (sortie.Quantite < 0)
                    {
                        ErreurDematerialisation erreurSortie = new ErreurDematerialisation();
                        erreurSortie.Bloquant = !estControleParametres;
                        erreurSortie.Volume = sortie.Quantite;
                        erreurSortie.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.SortieNegativeFmt, sortie.CodeOperation);
                        rapportErreur.Erreurs.Add(erreurSortie);
                    }
                    balanceStocks.StockFinPeriode -= sortie.Quantite;
                    // Each exit also feeds the destination totals; only exits whose code is a
                    // ventilation operation change them.
                    CumulerVentilationsDRMChampagne(ventilations, sortie, uniteStock, nbDecimalesVolumes);
                }
            }
            // A negative end stock is reported only when the start stock was not negative. This
            // avoids a second error for a product already flagged at the start.
            if (balanceStocks.StockFinPeriode < 0 && balanceStocks.StockDebutPeriode >= 0)
            {
                ErreurDematerialisation erreurStFin = new ErreurDematerialisation();
                erreurStFin.Bloquant = !estControleParametres;
                erreurStFin.Volume = balanceStocks.StockFinPeriode;
                erreurStFin.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.StockFinNegatifFmt, codeProduitCivc);
                rapportErreur.Erreurs.Add(erreurStFin);
            }
        }

        /// <summary>
        /// Contrôle des produits champenois non gérés par les paramètres CIVC : Génère des erreurs et ne les renvoie pas sur le portail.
        /// </summary>
        /// <param name="dicoProduitChampenoisNonGere">Volumes par code des produits champenois non gérés</param>
        /// <param name="rapportErreur">Rapport auquel les erreurs sont ajoutées</param>
        internal static void ControlerProduitChampenoisNonGere(Dictionary<string, decimal> dicoProduitChampenoisNonGere, RapportErreurDematerialisation rapportErreur)
        {
            // Each entry in the dictionary is a code and a volume; entries with zero volume are
            // skipped.
            foreach (KeyValuePair<string, decimal> produitChampenoisNonGere in dicoProduitChampenoisNonGere)
            {
                if (produitChampenoisNonGere.Value != 0)
                {
                    ErreurDematerialisation erreur = new ErreurDematerialisation();
                    // These errors are always blocking, and the code is placed both in CodeArticle
                    // and in the message.
                    erreur.Bloquant = true;
                    erreur.CodeArticle = produitChampenoisNonGere.Key;
                    erreur.RaisonRejet = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResComptaMat.DRMDematerialiseeChampagne.ErreurGenerationCodeProduit, erreur.CodeArticle, string.Empty);
                    erreur.Volume = produitChampenoisNonGere.Value;
                    rapportErreur.Erreurs.Add(erreur);
                }
            }
        }

        /// <summary>
        /// Procédure de cumul des ventilations de la DRM à partir d'un raport de sortie
        /// </summary>
        private static void CumulerVentilationsDRMChampagne(DRMVentilations ventilations,
                                                                 DRMOperation sortie,
                                                                 UniteStock uniteStockDeclare,
                                                                 int nbDecimalesVolumes)
        {
            Requires.NotNull(sortie, "sortie");
            Requires.NotNull(ventilations, "ventilations");

            // Exits whose code is not a ventilation operation leave the ventilation totals
            // unchanged.
            if (EstOperationVentilation(sortie.CodeOperation))
            {
                decimal volumeFrancePourCalcul, volumeUEPourCalcul, volumeHorsUEPourCalcul, volumeAutrePourCalcul;
                // The centilisation is fixed at 1 and the unit passed is Bouteille, so
                // DonnerEquivalent75 uses its bottle formula here and the centilisation is not
                // used.
                decimal centilisation = 1;
                // Each destination is converted and then rounded as litres, which means 5 decimals
                // whatever nbDecimalesVolumes is.
                volumeFrancePourCalcul = ArrondirQuantiteCIVC(DonnerEquivalent75(sortie.VentilationFrance, centilisation, UniteStock.Bouteille), UniteStock.Litre, nbDecimalesVolumes);
                volumeUEPourCalcul = ArrondirQuantiteCIVC(DonnerEquivalent75(sortie.VentilationUE, centilisation, UniteStock.Bouteille), UniteStock.Litre, nbDecimalesVolumes);
                volumeHorsUEPourCalcul = ArrondirQuantiteCIVC(DonnerEquivalent75(sortie.VentilationHorsUE, centilisation, UniteStock.Bouteille), UniteStock.Litre, nbDecimalesVolumes);
                volumeAutrePourCalcul = ArrondirQuantiteCIVC(DonnerEquivalent75(sortie.VentilationAutre, centilisation, UniteStock.Bouteille), UniteStock.Litre, nbDecimalesVolumes);
                // The converted parts are reconciled with the exit quantity only when the DRM is
                // declared in litres; for other units they are summed as they are.
                if (uniteStockDeclare == UniteStock.Litre)
                {
                    // The gap is the exit quantity minus the four rounded parts. It goes to the
                    // first non-zero part in the order Autre, HorsUE, UE, else France. For
                    // example, with quantity 10, France 6.99998, UE 3 and the others 0, UE becomes
                    // 3.00002.
                    decimal ecart = sortie.Quantite - volumeFrancePourCalcul - volumeUEPourCalcul - volumeHorsUEPourCalcul - volumeAutrePourCalcul;
                    if (ecart != 0)
                    {
                        if (volumeAutrePourCalcul != 0)
                        {
                            volumeAutrePourCalcul += ecart;
                        }
                        else if (volumeHorsUEPourCalcul != 0)
                        {
                            volumeHorsUEPourCalcul += ecart;
                        }
                        else if (volumeUEPourCalcul != 0)
                        {
                            volumeUEPourCalcul += ecart;
                        }
                        else
                        {
                            volumeFrancePourCalcul += ecart;
                        }
                    }
                }
                // The totals build up across all exits of the product because the ventilations
                // object is shared between calls.
                ventilations.France += volumeFrancePourCalcul;
                ventilations.UE += volumeUEPourCalcul;
                ventilations.PaysTiers += volumeHorsUEPourCalcul;
                ventilations.Autres += volumeAutrePourCalcul;
            }
        }

        /// <summary>
        /// Obtient le volume converti en 75 cl à partir de la quantité d'origine.
        /// </summary>
        /// <param name="quantite">Quantité d'origine</param>
        /// <param name="centilisation">Centilisation utilisée pour les caisses</param>
        /// <param name="uniteStock">Unité de la quantité d'origine</param>
        private static decimal DonnerEquivalent75(decimal quantite, decimal centilisation, UniteStock uniteStock)
        {
            // Bottles are scaled by 100 and divided by the bottle capacity constant. Cases are
            // multiplied by the given centilisation and divided by that constant. Litres are
            // returned as they are.
            switch (uniteStock)
            {
                case UniteStock.Bouteille:
                    return new decimal(100) * quantite / DRMDematChampagneCst.ContenantCentilisation.Bouteille;
                case UniteStock.Caisse:
                    return quantite * centilisation / DRMDematChampagneCst.ContenantCentilisation.Bouteille;
                case UniteStock.Litre:
                    return quantite;
            }
            // Unit values not handled by the switch return the quantity unchanged instead of
            // throwing.
            return quantite;
        }

        /// <summary>
        /// Procédure de génération des écarts d'inventaire dans la balance de stocks.
        /// </summary>
        /// <param name="balanceStock">Balance de stocks à compléter</param>
        /// <param name="codeProduitCivc">Code produit CIVC</param>
        internal static void GenererBalanceStocksManquantExcedent(DRMProduitChampagneBalanceStocks balanceStock, string codeProduitCivc)
        {
            // A zero inventory gap adds no operation and leaves the comments as they are.
            if (balanceStock.CumulEcartInventaire == 0)
            {
                return;
            }
            DRMOperation operation = new DRMOperation();
            Tuple<DRMDematChampagneCst.OperationSuffixe, string> operationSufixeEtCommentaire;
            // The sign chooses the side: a surplus becomes an entry, and a shortfall becomes an
            // exit.
            if (balanceStock.CumulEcartInventaire > 0)
            {
                // On ajoute l'opération à la fin de la liste des entrées
                if (balanceStock.EntreesPeriode == null)
                {
                    balanceStock.EntreesPeriode = new List<DRMOperation>();
                }
                // The suffix and the optional observation both come from the product code and the
                // direction.
                operationSufixeEtCommentaire = DonnerOperationSuffixeInventaireEtObservation(balanceStock, MvtComptaMatSens.Entree, codeProduitCivc);
                string codeOperation = DonnerCodeOperation(codeProduitCivc, operationSufixeEtCommentaire.Item1);
                // An existing operation with the same code on this side is reused, so the
                // inventory gap adds to it instead of creating a second line.
                operation = RechercherOperationPC(balanceStock, MvtComptaMatSens.Entree, codeOperation);
                if (operation == null)
                {
                    operation = new DRMOperation();
                    operation.CodeOperation = codeOperation;
                    balanceStock.EntreesPeriode.Add(operation);
                }
                // A positive gap is added as is. For example, +4 raises the entry by 4.
                operation.Quantite += balanceStock.CumulEcartInventaire;
            }
            else
            {
                // On ajoute l'opération à la fin de la liste des sorties
                if (balanceStock.SortiesPeriode == null)
                {
                    balanceStock.SortiesPeriode = new List<DRMOperation>();
                }
                operationSufixeEtCommentaire = DonnerOperationSuffixeInventaireEtObservation(balanceStock, MvtComptaMatSens.Sortie, codeProduitCivc);
                string codeOperation = DonnerCodeOperation(codeProduitCivc, operationSufixeEtCommentaire.Item1);
                operation = RechercherOperationPC(balanceStock, MvtComptaMatSens.Sortie, codeOperation);
                if (operation == null)
                {
                    operation = new DRMOperation();
                    operation.CodeOperation = codeOperation;
                    balanceStock.SortiesPeriode.Add(operation);
                }
                // The gap is negative here, so subtracting it adds its absolute value to the exit.
                // For example, −3 raises the exit quantity by 3.
                operation.Quantite -= balanceStock.CumulEcartInventaire;
            }
            // The observation is XML-escaped and merged with the comment of whichever operation
            // was used. For capsules, Cercle liqueur and sub-products the observation passed is
            // null.
            operation.Commentaire = DematerialisationRules.CompleterObservations(operation.Commentaire, RemplacerCaracteresSpeciauxXML(operationSufixeEtCommentaire.Item2));
        }

        /// <summary>
        /// Retourne le suffixe associé au produit champenois non géré, en fonction du sens et des observations associées à la génération.
        /// </summary>
        /// <param name="balanceStock">Balance de stocks du produit</param>
        /// <param name="sens">Sens du mouvement (entrée ou sortie)</param>
        /// <param name="codeProduitCivc">Code produit CIVC</param>
        internal static Tuple<DRMDematChampagneCst.OperationSuffixe, string> DonnerOperationSuffixeInventaireEtObservation(DRMProduitChampagneBalanceStocks balanceStock, MvtComptaMatSens sens, string codeProduitCivc)
        {
            // Capsules collectives et personnalisées
            if (codeProduitCivc.StartsWith(DRMDematChampagneCst.PrefixeCapsules.Collective, StringComparison.OrdinalIgnoreCase) ||
                codeProduitCivc.StartsWith(DRMDematChampagneCst.PrefixeCapsules.Personnalise, StringComparison.OrdinalIgnoreCase))
            {
                // Collective and personalised capsules are matched by prefix, so every code
                // starting with either prefix uses the capsule surplus or shortage suffixes.
                return Tuple.Create(sens == MvtComptaMatSens.Entree ? DRMDematChampagneCst.OperationSuffixe.CapsulesExcedentAutre
                                                                    : DRMDematChampagneCst.OperationSuffixe.CapsulesManquantAutre, (string)null);
            }
            // Cercle Liqueur (Prestataire réception/expédition)
            else if (codeProduitCivc.Equals(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.CodesProduitsDerives.SuffixeLiqueur, StringComparison.OrdinalIgnoreCase))
            {
                // The Cercle liqueur test needs the exact code, not a prefix, and it returns no
                // observation.
                return Tuple.Create(sens == MvtComptaMatSens.Entree ? DRMDematChampagneCst.OperationSuffixe.CercleLiqueurNonConformeAutre
                                                                    : DRMDematChampagneCst.OperationSuffixe.CercleLiqueurEntretienProdactuAutre, (string)null);
            }
            // Sous produits collectif et personnalisé
            else if (codeProduitCivc.StartsWith(DRMDematChampagneCst.CodesProduitsDerives.ProduitDerivePrefixe, StringComparison.OrdinalIgnoreCase))
            {
                // Sub-product codes are matched by prefix on the derived-product prefix, and no
                // observation is returned.
                return Tuple.Create(sens == MvtComptaMatSens.Entree ? DRMDematChampagneCst.OperationSuffixe.SousProduitAchatsAutre
                                                                    : DRMDematChampagneCst.OperationSuffixe.SousProduitUtilisationProducteurAutre, (string)null);
            }
            // Cercle Réserve (Stock récemment mis en bouteille)
            else if (codeProduitCivc.Equals(DRMDematChampagneCst.PrefixeCodeProduitVinAlcool.Cercle + DRMDematChampagneCst.SuffixeCodeCercle.Reserve, StringComparison.OrdinalIgnoreCase))
            {
                // The Cercle reserve test also needs the exact code. It is the first branch to
                // pass the gathered inventory comments as the observation.
                return Tuple.Create(sens == MvtComptaMatSens.Entree ? DRMDematChampagneCst.OperationSuffixe.CercleReserveExcedentAutre
                                                                    : DRMDematChampagneCst.OperationSuffixe.CercleReserveVinAutre, balanceStock.CumulEcartInventaireCommentaires);
            }
            // Le reste
            else
            {
                // All other codes get Unknown for entries and the Cercle reserve wine suffix for
                // exits, and they also carry the inventory comments.
                return Tuple.Create(sens == MvtComptaMatSens.Entree ? DRMDematChampagneCst.OperationSuffixe.Unknown
                                                                    : DRMDematChampagneCst.OperationSuffixe.CercleReserveVinAutre, balanceStock.CumulEcartInventaireCommentaires);
            }
        }
     }
}
