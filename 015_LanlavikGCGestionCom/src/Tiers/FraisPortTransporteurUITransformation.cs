/*
 * Converts a stored carrier shipping-cost record into the grid-shaped model the screen shows, with
 * one row per quantity bracket and one price column per tariff zone (plus a surcharge column when
 * needed). The public conversion first checks whether any tariff carries a surcharge, then
 * collects every distinct bracket used anywhere. It walks the zones in label order, padding each
 * non-blank zone with zero-priced cells for the brackets it lacks. It then folds all cells sharing
 * a quantity into one row, sorted by quantity. A shared helper builds each cell and reports the
 * column labels it produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using IP = Lanlavik.CFGIP.General;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class FraisPortTransporteurUITransformation
    {
        /// <summary>
        /// Permet de convertir un FraisPortTransporteur en FraisPortTransporteurUI.
        /// </summary>
        /// <param name="fraisPortTransporteur">Le FraisPortTransporteur à convertir.</param>
        /// <returns>Le FraisPortTransporteurUI.</returns>
        public static FraisPortTransporteurUI FraisPortTransporteurVersFraisPortTransporteurUI(FraisPortTransporteur fraisPortTransporteur)
        {
            Requires.NotNull(fraisPortTransporteur, "fraisPortTransporteur");

            // Computed once for the whole carrier, so every cell gets a surcharge column as soon
            // as a single tariff has one, which keeps all rows the same width.
            bool contientFALP = ListeZoneGeographiqueContientFALP(fraisPortTransporteur);

            // Only the brackets' Forfait and Quantite from this result are used below; they are
            // the reference list for finding gaps in each zone.
            var fraisPortTransporteurParDefaut = RecupererTranchesEtZonesTarifairesUtilisees(fraisPortTransporteur, contientFALP);

            FraisPortTransporteurUI fraisPortTransporteurUI = new FraisPortTransporteurUI()
            {
                FraisPortTransporteur = fraisPortTransporteur
            };

            // Column labels are gathered across all zones; the set drops repeats when several
            // brackets yield the same label for a zone.
            HashSet<string> zonesTarifaires = new HashSet<string>();
            // A bracket the comparer treats as equal to one already in the set is not added, so
            // its prices are lost rather than merged.
            HashSet<TrancheQuantiteTarifTransporteurUI> hashsetTrancheDuTransporteurUIs = new HashSet<TrancheQuantiteTarifTransporteurUI>(new TrancheQuantiteTarifTransporteurUIEqualityComparer());
            foreach (ZoneGeographique zoneGeographique in fraisPortTransporteur.ListeZoneGeographique.OrderBy(x => x.ZoneTarifaire))
            {
                // Vérification si la zone tarifaire n'a pas de tranche
                // ZoneTarifaire != null afin de prendre en compte uniquement les zonetarifaire (exemple : fausse entrée correspondant au frais de livraison minimal")
                if (!string.IsNullOrWhiteSpace(zoneGeographique.ZoneTarifaire))
                {
                    foreach (var trancheDuTransporteurTemporaire in fraisPortTransporteurParDefaut.TrancheQuantiteTarifTransporteurUI)
                    {
                        // Gap filling: if zones A has brackets 10 and 20 but zone B only has 10,
                        // zone B gets a bracket 20 with amount 0 and surcharge 0 so its column is
                        // not empty on that row.
                        if (!zoneGeographique.ListeTarifZoneGeographique.Any(x => x.Quantite == trancheDuTransporteurTemporaire.Quantite))
                        {
                            HashSet<string> zonesTarifairesTemporaire;
                            hashsetTrancheDuTransporteurUIs.Add(RecupererTrancheQuantiteTarifTransporteurUI(trancheDuTransporteurTemporaire.Forfait, trancheDuTransporteurTemporaire.Quantite, 0, 0, zoneGeographique.ZoneTarifaire, contientFALP, out zonesTarifairesTemporaire));

                            foreach (string zoneTarifaire in zonesTarifairesTemporaire)
                            {
                                zonesTarifaires.Add(zoneTarifaire);
                            }
                        }
                    }
                }

                // Runs for blank zones too; with a null label the column name is just the resource
                // suffix.
                foreach (TarifZoneGeographique tarifZoneGeographique in zoneGeographique.ListeTarifZoneGeographique)
                {
                    HashSet<string> zonesTarifairesTemporaire;
                    TrancheQuantiteTarifTransporteurUI trancheQuantiteTarifTransporteurUI = RecupererTrancheQuantiteTarifTransporteurUI(tarifZoneGeographique.Forfait, tarifZoneGeographique.Quantite, tarifZoneGeographique.Montant, tarifZoneGeographique.FALP, zoneGeographique.ZoneTarifaire, contientFALP, out zonesTarifairesTemporaire);
                    hashsetTrancheDuTransporteurUIs.Add(trancheQuantiteTarifTransporteurUI);

                    foreach (string zoneTarifaire in zonesTarifairesTemporaire)
                    {
                        zonesTarifaires.Add(zoneTarifaire);
                    }
                }
            }

            List<TrancheQuantiteTarifTransporteurUI> listeTrancheAAjouter = new List<TrancheQuantiteTarifTransporteurUI>();
            foreach (TrancheQuantiteTarifTransporteurUI uneTrancheTarifaire in hashsetTrancheDuTransporteurUIs)
            {
                // Match on exact double equality of Quantite; this is a linear search, so the
                // merge is quadratic in the number of brackets.
                TrancheQuantiteTarifTransporteurUI trancheQuantiteTarifTransporteurUI = listeTrancheAAjouter.FirstOrDefault(x => x.Quantite == uneTrancheTarifaire.Quantite);
                if (trancheQuantiteTarifTransporteurUI != null)
                {
                    // Appends this bracket's zone columns to the row already kept for the same
                    // quantity; in the example, row 10 ends up holding A's and B's prices.
                    if (uneTrancheTarifaire.TarifsTransporteur != null)
                    {
                        foreach (TarifsTransporteurUI tarifsTransporteur in uneTrancheTarifaire.TarifsTransporteur)
                        {
                            trancheQuantiteTarifTransporteurUI.TarifsTransporteur.Add(tarifsTransporteur);
                        }
                    }
                }
                else
                {
                    listeTrancheAAjouter.Add(uneTrancheTarifaire);
                }
            }
            // Rows are sorted by quantity only here, since the hash set gives no ordering.
            fraisPortTransporteurUI.TrancheQuantiteTarifTransporteurUI.AddRange(listeTrancheAAjouter.OrderBy(x => x.Quantite));

            // Labels are copied in the set's enumeration order, which is not the zone sort order
            // used above.
            foreach (string zones in zonesTarifaires)
            {
                fraisPortTransporteurUI.ListeZonesTarifaires.Add(zones);
            }

            return fraisPortTransporteurUI;
        }

        /// <summary>
        /// Permet de savoir si dans un fraisPortTransporteur avec une liste de zone géographique si tout ou partie contient des frais de ports complémentaires
        /// </summary>
        /// <param name="fraisPortTransporteur">fraisPortTransporteur</param>
        /// <returns>true si tout ou partie contient des frais de ports complémentaires sinon false</returns>
        private static bool ListeZoneGeographiqueContientFALP(FraisPortTransporteur fraisPortTransporteur)
        {
            // Returns false for a carrier with no zones or no tariffs.
            bool contientFALP = false;
            foreach (ZoneGeographique zoneGeographique in fraisPortTransporteur.ListeZoneGeographique)
            {
                // Only a strictly positive surcharge counts; zero or negative values leave the
                // flag false.
                if (zoneGeographique.ListeTarifZoneGeographique.Any(unTarifZoneGeographique => unTarifZoneGeographique.FALP > 0))
                {
                    contientFALP = true;
                    // One surcharged tariff is enough, so the scan stops at the first match.
                    break;
                }
            }
            return contientFALP;
        }

        /// <summary>
        /// Permet de récupérer les tranches quantitaitives et les zones tarifaires utilisées dans le tiers transporteur
        /// </summary>
        /// <param name="fraisPortTransporteur">Le frais de port transporteur</param>
        /// <param name="contientFALP">Indique si des frais de ports complémentaires existent</param>
        /// <returns>Le FraisPortTransporteurUI contenant les tranches utilisées</returns>

        private static FraisPortTransporteurUI RecupererTranchesEtZonesTarifairesUtilisees(FraisPortTransporteur fraisPortTransporteur, bool contientFALP)
        {
            // The returned model is used only as a holder for the distinct brackets.
            FraisPortTransporteurUI fraisPortTransporteurUI = new FraisPortTransporteurUI();
            HashSet<string> hashsetZonesTarifaires = new HashSet<string>();
            HashSet<TrancheQuantiteTarifTransporteurUI> hashsetTrancheDuTransporteurUIs = new HashSet<TrancheQuantiteTarifTransporteurUI>(new TrancheQuantiteTarifTransporteurUIEqualityComparer());
            foreach (ZoneGeographique zoneGeographique in fraisPortTransporteur.ListeZoneGeographique)
            {
                foreach (TarifZoneGeographique tarifZoneGeographique in zoneGeographique.ListeTarifZoneGeographique)
                {
                    HashSet<string> zonesTarifairesTemporaire;
                    // The label and out set produced here are discarded; only the bracket's
                    // quantity, flat-rate flag and amounts matter to the caller.
                    TrancheQuantiteTarifTransporteurUI trancheQuantiteTarifTransporteurUI = RecupererTrancheQuantiteTarifTransporteurUI(tarifZoneGeographique.Forfait, tarifZoneGeographique.Quantite, tarifZoneGeographique.Montant, tarifZoneGeographique.FALP, tarifZoneGeographique.ZoneTarif, contientFALP, out zonesTarifairesTemporaire);
                    hashsetTrancheDuTransporteurUIs.Add(trancheQuantiteTarifTransporteurUI);

                }
            }
            // Keeps the set's order; callers must not rely on this list being sorted.
            fraisPortTransporteurUI.TrancheQuantiteTarifTransporteurUI.AddRange(hashsetTrancheDuTransporteurUIs);

            foreach (string zonesTarifaires in hashsetZonesTarifaires)
            {
                fraisPortTransporteurUI.ListeZonesTarifaires.Add(zonesTarifaires);
            }

            return fraisPortTransporteurUI;
        }

        /// <summary>
        /// Permet de récupérer une trancheQuantiteTarifTransporteurUI
        /// </summary>
        /// <param name="forfait">isForfait</param>
        /// <param name="quantiteTranche">quantiteTranche</param>
        /// <param name="montant">montant</param>
        /// <param name="montantFALP">montantFALP</param>
        /// <param name="libelleZoneTarifaire">libelleZoneTarifaire</param>
        /// <param name="contientFALP">contientFALP</param>
        /// <param name="zonesTarifairesTemporaire"> zonesTarifairesTemporaire</param>
        /// <returns>La trancheQuantiteTarifTransporteurUI</returns>
        private static TrancheQuantiteTarifTransporteurUI RecupererTrancheQuantiteTarifTransporteurUI(bool forfait, double quantiteTranche, double montant, double montantFALP, string libelleZoneTarifaire, bool contientFALP, out HashSet<string> zonesTarifairesTemporaire)
        {
            // One bracket cell set for a single zone; the caller merges several of these by
            // quantity.
            TrancheQuantiteTarifTransporteurUI trancheQuantiteTarifTransporteurUI = new TrancheQuantiteTarifTransporteurUI()
            {
                Forfait = forfait,
                Quantite = quantiteTranche
            };

            // A fresh set per call, so the caller unions them into its own label set.
            zonesTarifairesTemporaire = new HashSet<string>();
            // The column label is the zone label followed by a localised suffix, so the same zone
            // always maps to the same column name.
            TarifsTransporteurUI tarifsTransporteur = new TarifsTransporteurUI()
            {
                ZoneTarifaire = libelleZoneTarifaire + ApplicationResources.Instance.GetString("GestionCom.Tiers.TransporteurTarifControl.ComplementLibelleTarif"),
                Montant = montant
            };

            // Base price column, always present whatever the surcharge flag.
            trancheQuantiteTarifTransporteurUI.TarifsTransporteur.Add(tarifsTransporteur);
            zonesTarifairesTemporaire.Add(tarifsTransporteur.ZoneTarifaire);



            // Driven by the carrier-wide flag, not by this tariff's own surcharge, so a zero
            // surcharge still yields a column with amount 0.
            if (contientFALP)
            {
                TarifsTransporteurUI tarifsTransporteurFraisAdditionnels = new TarifsTransporteurUI()
                {
                    ZoneTarifaire = libelleZoneTarifaire + ApplicationResources.Instance.GetString("GestionCom.Tiers.TransporteurTarifControl.ComplementLibelleTarifFALP"),
                    Montant = montantFALP
                };

                // The second entry in the bracket's price list, right after the base price, so
                // each zone contributes its columns in pairs.
                trancheQuantiteTarifTransporteurUI.TarifsTransporteur.Add(tarifsTransporteurFraisAdditionnels);
                zonesTarifairesTemporaire.Add(tarifsTransporteurFraisAdditionnels.ZoneTarifaire);
            }

            return trancheQuantiteTarifTransporteurUI;
        }

    }
    
}
