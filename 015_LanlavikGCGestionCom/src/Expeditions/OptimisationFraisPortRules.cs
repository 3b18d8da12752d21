/*
 * Ranks carriers by shipping cost for a given destination code and transport unit, and computes
 * the shipment quantities that feed that ranking. Quantities come from three sources depending on
 * the unit. Most units sum document line quantities. The carton-by-scale unit sums per packaging
 * and then converts to carrier units through the expedition parameters. The parcel unit counts
 * preloaded parcel records. OrdonerListeTransporteurSuivantCritere takes such a quantity, prices
 * each carrier through DonnerTarifPourLeTransporteur, and returns priced carriers cheapest first,
 * followed by carriers it could not price. The class holds no state, and the dictionaries and
 * result objects passed in are changed in place.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using System.Globalization;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class OptimisationFraisPortRules
    {
        /// <summary>
        /// Orders price brackets by ascending Quantite, so that after sorting, the first bracket
        /// whose Quantite is at least the shipped quantity is the smallest one covering it.
        /// </summary>
        private static int ComparerQuantite(TarifZoneGeographique tarif1, TarifZoneGeographique tarif2)
        {
            if (tarif1.Quantite < tarif2.Quantite)
                return -1;
            else if (tarif1.Quantite == tarif2.Quantite)
                return 0;
            else 
                return 1;
        }

        /// <summary>
        /// Orders results by ascending TotalHT, so sorting with it puts the cheapest priced carrier
        /// first.
        /// </summary>
        private static int ComparerTotalHT(OptimisationFraisPortResultatUI resultat1, OptimisationFraisPortResultatUI resultat2)
        {
            if (resultat1.TotalHT < resultat2.TotalHT)
                return -1;
            else if (resultat1.TotalHT == resultat2.TotalHT)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Converts per-packaging totals into the given carrier's unit by multiplying each total by
        /// a coefficient from the expedition parameters, then sums them. For example, 10 of
        /// packaging A with a carrier-specific Coef of 0.5 and 4 of packaging B with only a
        /// fallback Coef of 2 give 10*0.5 + 4*2 = 13. A packaging with no entry at all counts at
        /// coefficient 1.
        /// </summary>
        public static double DonnerQuantiteTotalPourUniteTransporteur(Guid transporteurId, Dictionary<Guid, double> dicTotalQuantiteParCondi, ParamExped parametreExpedition)
        {
            double quantite = 0;
            foreach (var condi in dicTotalQuantiteParCondi)
            {
                // Packagings with a zero total add nothing, so they are skipped without searching
                // for a coefficient.
                if (condi.Value != 0)
                {
                    if (parametreExpedition != null)
                    {
                        //Recherche sur transporeteur affecté
                        UniteTransporteur uniteTransporteur = parametreExpedition.UniteTransporteur.Find(
                            delegate(UniteTransporteur unite)
                            {
                                // A row for this exact packaging and carrier wins over the
                                // fallback rows; List.Find returns the first match if several
                                // exist.
                                return unite.ConditionnementId == condi.Key && unite.TransporteurId == transporteurId;
                            });
                        if (uniteTransporteur != null)
                        {
                            quantite += condi.Value * uniteTransporteur.Coef;
                        }
                        else
                        {
                            // Si pas de transporteur affecté, recherche sur Guid.Empty
                            uniteTransporteur = parametreExpedition.UniteTransporteur.Find(
                                delegate(UniteTransporteur unite)
                                {
                                    // Fallback rows are those whose TransporteurId equals
                                    // Guid.Empty; they apply to any carrier that has no row of its
                                    // own for this packaging.
                                    return unite.ConditionnementId == condi.Key && unite.TransporteurId == Guid.Empty;
                                });
                            if (uniteTransporteur != null)
                            {
                                quantite += condi.Value * uniteTransporteur.Coef;
                            }
                            else
                            {
                                // L'unite de transport est non renseignée
                                quantite += condi.Value;
                            }
                        }
                    }
                    else
                    {
                        // Without expedition parameters, every packaging counts one for one.
                        quantite += condi.Value;
                    }
                }
            }
            return quantite;
        }

        /// <summary>
        /// Builds the ranked list used for carrier comparison. A carrier is priced only when the
        /// criteria exist, its fees and fixed fees are set, its fee unit equals the criteria unit,
        /// and a zone whose Code equals CpDepartement has at least one bracket for a non-zero
        /// quantity. Priced carriers are sorted by TotalHT. Every other carrier gets zero amounts
        /// and the no-tariff message and is appended after them. Position numbers run 0, 1, 2 and
        /// so on across both groups.
        /// </summary>
        public static List<OptimisationFraisPortResultatUI> OrdonerListeTransporteurSuivantCritere(OptimisationFraisPortCritereUI criteresFiltre, List<TransporteurExpedition> listeTransporteurOrigine, 
                    ExpeditionCst.TypePortEnum typePort, double tauxTVA, Dictionary<Guid, double>  dicTotalQuantiteParCondi, ParamExped parametreExpedition, CultureInfo cultureInfo)
        {
            List<OptimisationFraisPortResultatUI> listeResultat = new List<OptimisationFraisPortResultatUI>();
            List<OptimisationFraisPortResultatUI> listeTransporteurTrier = new List<OptimisationFraisPortResultatUI>();
            List<OptimisationFraisPortResultatUI> listeTransporteurNonRenseignee = new List<OptimisationFraisPortResultatUI>();
            OptimisationFraisPortResultatUI resultat = null;
            ZoneGeographique zoneGeo;
            TaxeGazole taxeGazole;
            DateTime dateExpedition;
            double tauxTaxeGazole;
            double quantite = 0;

            // on sélectionne les transporteurs dont on connait déjà les tarifs
            foreach (TransporteurExpedition transporteur in listeTransporteurOrigine)
            {
                // Tarif > 0 pour le code departement + si l'unite d'expedition est la meme que l'unite du transporteur
                if (criteresFiltre != null && transporteur.FraisPort != null && transporteur.FraisPort.FraisFixe != null
                 && transporteur.FraisPort.Unite == criteresFiltre.Unite && transporteur.FraisPort.ListeZoneGeographique != null)
                {

                    // Reset for every carrier so that one carrier's fuel surcharge never carries
                    // over to the next carrier that has no matching entry.
                    tauxTaxeGazole = 0;
                    // recuperation taxe gazole
                    if (transporteur.FraisPort.ListeTaxesGazole != null)
                    {
                        // Fuel surcharge entries are matched on the first day of the shipping
                        // month, so any shipping day finds the entry whose DateDebut is that
                        // month's first day; a null DateExpedition falls back to DateTime's
                        // default value.
                        dateExpedition = new DateTime(criteresFiltre.DateExpedition.GetValueOrDefault().Year, criteresFiltre.DateExpedition.GetValueOrDefault().Month, 1);
                        taxeGazole = transporteur.FraisPort.ListeTaxesGazole.Find(
                            delegate(TaxeGazole taxe)
                            {
                                return taxe.DateDebut == dateExpedition;
                            });
                        // Taux is a percentage: a Taux of 12 gives a rate of 0.12, applied to the
                        // bracket amount.
                        if (taxeGazole != null)
                            tauxTaxeGazole = (double)taxeGazole.Taux / 100;
                    }

                    if (criteresFiltre.Unite == ExpeditionCst.UniteTransportEnum.CartonSuivantBareme)
                    {
                        // For carton-by-scale the quantity depends on the carrier, because each
                        // carrier can have its own conversion coefficients.
                        quantite = DonnerQuantiteTotalPourUniteTransporteur(transporteur.Id, dicTotalQuantiteParCondi, parametreExpedition);
                    }
                    else
                    {
                        // Other units use the number entered in the criteria; a null Nombre
                        // becomes 0, which sends the carrier to the unpriced group below.
                        quantite = criteresFiltre.Nombre.GetValueOrDefault();
                    }

                    // The zone is matched on the department or postal code from the criteria. A
                    // carrier with no matching zone, a zone without brackets or a zero quantity
                    // goes to the unpriced list.
                    zoneGeo = transporteur.FraisPort.ListeZoneGeographique.Find(
                                delegate(ZoneGeographique Zone)
                                    {
                                    return Zone.Code == criteresFiltre.CpDepartement;
                                    });
                    // The non-zero quantity check is also what keeps DonnerTarifPourLeTransporteur
                    // from dividing by zero when it spreads fixed costs per unit.
                    if (zoneGeo != null && zoneGeo.ListeTarifZoneGeographique != null 
                        && zoneGeo.ListeTarifZoneGeographique.Count > 0 && quantite != 0)
                       
                    {
                        resultat = DonnerTarifPourLeTransporteur(transporteur, 
                                                                    zoneGeo, quantite, tauxTaxeGazole, tauxTVA, typePort, criteresFiltre.Unite, cultureInfo);
                        // The quantity actually used is stored on the result, so the caller can
                        // see each carrier's own carton-by-scale conversion.
                        resultat.Quantite = quantite;
                        listeTransporteurTrier.Add(resultat);
                    }
                    else
                    {
                        // les transporteurs pour les lesquels il n'y a pas de frais de port pour le département passé en retour sont affichés à la fin
                        resultat = new OptimisationFraisPortResultatUI();
                        // Unpriced carriers keep their identity so they still appear in the list,
                        // with every amount forced to zero.
                        resultat.TransporteurId = transporteur.Id;
                        resultat.CodeTransporteur = transporteur.Code;
                        resultat.LibelleTransporteur = transporteur.Nom;
                        resultat.Frais = 0;
                        resultat.PuHT = 0;
                        resultat.PuTTC = 0;
                        resultat.TotalHT = 0;
                        resultat.TotalTTC = 0;
                        resultat.Infos = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.Erreur.OptimisationFraisPort.TransporteurSansTarif", cultureInfo);
                        listeTransporteurNonRenseignee.Add(resultat);
                    }

                }
                else
                {
                    // les transporteurs pour les lesquels il n'y a pas de frais de port pour le département passé en retour sont affichés à la fin
                    resultat = new OptimisationFraisPortResultatUI();
                    // Carriers that fail the first filter, such as a fee unit different from the
                    // criteria unit or missing fixed fees, end up in the same unpriced group as
                    // those without a zone tariff.
                    resultat.TransporteurId = transporteur.Id;
                    resultat.CodeTransporteur = transporteur.Code;
                    resultat.LibelleTransporteur = transporteur.Nom;
                    resultat.Infos = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.Erreur.OptimisationFraisPort.TransporteurSansTarif", cultureInfo);
                    resultat.Frais = 0;
                    resultat.PuHT = 0;
                    resultat.PuTTC = 0;
                    resultat.TotalHT = 0;
                    resultat.TotalTTC = 0;
                    listeTransporteurNonRenseignee.Add(resultat);
                }
            }

            // Tri et Ajout dans la liste de retour
            listeTransporteurTrier.Sort(ComparerTotalHT);
            // Positions continue from the priced group into the unpriced one: with three priced
            // and two unpriced carriers, the priced get 0 to 2 and the unpriced get 3 and 4.
            // List.Sort is not stable, so priced carriers with equal TotalHT may come out in any
            // order.
            int position = 0;
            foreach (OptimisationFraisPortResultatUI transporteurTrier in listeTransporteurTrier)
            {
                transporteurTrier.Position= position;
                listeResultat.Add(transporteurTrier);
                position++;
            }
            
            // Ajout dans la liste de retour des transporteurs non renseignés
            foreach (OptimisationFraisPortResultatUI transporteurNonRenseigne in listeTransporteurNonRenseignee)
            {
                // Unpriced carriers keep the order in which they appear in the input list.
                transporteurNonRenseigne.Position = position;
                listeResultat.Add(transporteurNonRenseigne);
                position++;
            }
            return listeResultat;
        }

       
        /// <summary>
        /// Prices one carrier for a zone and quantity. The bracket used is the smallest one whose
        /// Quantite covers the quantity, or the largest one if none does. Fixed fees, the port-type
        /// charge and the bracket's FALP are added once, and the fuel surcharge applies to the
        /// bracket amount only. A flat bracket charges its amount once; otherwise the amount is
        /// charged per unit. The quantity must be non-zero and the zone must have at least one
        /// bracket.
        /// </summary>
        public static OptimisationFraisPortResultatUI DonnerTarifPourLeTransporteur(TransporteurExpedition transporteurEnCours,
                                                                                    ZoneGeographique zoneGeo, double quantite,
                                                                                    double tauxTaxeGazole, double tauxTVA, ExpeditionCst.TypePortEnum typePort,
                                                                                    ExpeditionCst.UniteTransportEnum uniteTransport, CultureInfo cultureInfo)
        {
            OptimisationFraisPortResultatUI resultat = null;
            TarifZoneGeographique tarifOk;
            double montant, totalHT;
            double puHT = 0;
            double puTTC = 0;
            double fraisTTC = 0;
            double totalTTC = 0;

            // Sorts the zone's own bracket list in place, so the caller's zone data is left
            // reordered by quantity.
            zoneGeo.ListeTarifZoneGeographique.Sort(ComparerQuantite);
            tarifOk = zoneGeo.ListeTarifZoneGeographique.Find(
                        delegate(TarifZoneGeographique tarif)
                        {
                            // With brackets of 10, 50 and 100, a quantity of 30 selects the 50
                            // bracket, and a quantity of exactly 50 also selects it.
                            return quantite <= tarif.Quantite;
                        });

            if (tarifOk == null)
            {
                // No bracket covers the quantity, so the largest bracket's price is used; a
                // quantity of 120 with the brackets above uses the 100 bracket.
                tarifOk = zoneGeo.ListeTarifZoneGeographique[zoneGeo.ListeTarifZoneGeographique.Count - 1];
            }
            // The fixed part is charged once per shipment: the carrier's fixed fee plus the charge
            // for the chosen port type.
            montant = transporteurEnCours.FraisPort.FraisFixe.Fixe + DonnerMontant(transporteurEnCours.FraisPort.FraisFixe, typePort);

            // on affecte pour chaque transporteur, le tarif pour la quantité saisie dans l'entête
            puHT = tarifOk.Montant + (tarifOk.Montant * tauxTaxeGazole) + (montant / quantite) + (tarifOk.FALP / quantite);
            // Both values are first computed as if the bracket amount covered the whole shipment;
            // the per-unit branch below recomputes the totals from puHT.
            totalHT = tarifOk.Montant + (tarifOk.Montant * tauxTaxeGazole) + montant + tarifOk.FALP;
            totalTTC = TVARules.HTVersTTC(totalHT, tauxTVA);
            fraisTTC = TVARules.HTVersTTC(montant, tauxTVA);
            puTTC = TVARules.HTVersTTC(puHT, tauxTVA);
            resultat = new OptimisationFraisPortResultatUI();
            // Example with Montant 2, fuel rate 0.1, fixed part 20, FALP 5 and quantity 10. A flat
            // bracket gives totalHT 2 + 0.2 + 20 + 5 = 27.2 and puHT 2.72. A per-unit bracket
            // gives puHT 2 + 0.2 + 2 + 0.5 = 4.7 and totalHT 47.
            if (tarifOk.Forfait)
            {
                // Flat bracket: the totals stay as computed and the unit prices are derived from
                // them.
                puTTC = totalTTC / quantite;
                puHT = totalHT / quantite;
                resultat.Infos = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.SaisieOptimisationFraisPortForm.TarifForfait",
                    cultureInfo, tarifOk.Quantite, EnumHelper.GetResourceString<ExpeditionCst.UniteTransportEnum>(uniteTransport));
            }
            else
            {
                // Per-unit bracket: the totals become quantity times unit price, so the bracket
                // amount and its fuel surcharge are multiplied by the quantity while the fixed
                // part and FALP still count once.
                totalTTC = quantite * puTTC;
                totalHT = quantite * puHT;
                resultat.Infos = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.SaisieOptimisationFraisPortForm.TarifUnite",
                    cultureInfo, tarifOk.Quantite, EnumHelper.GetResourceString<ExpeditionCst.UniteTransportEnum>(uniteTransport));
            }

            resultat.TransporteurId = transporteurEnCours.Id;
            resultat.CodeTransporteur = transporteurEnCours.Code;
            resultat.LibelleTransporteur = transporteurEnCours.Nom;
            // Frais holds only the fixed part with tax, not the bracket amount or FALP.
            resultat.Frais = fraisTTC;
            resultat.PuHT = puHT;
            resultat.PuTTC = puTTC;
            resultat.TotalHT = totalHT;
            resultat.TotalTTC = totalTTC;
            return resultat;
        }

        
        /// <summary>
        /// Reads a line's quantity in the given transport unit: gross weight for Kg, Quantite for
        /// Pcb, Quantite2 for PcbInterne, volume for M3, and volume divided by 0.75 for Ispm. Any
        /// other unit, and a missing volume, yields 0.
        /// </summary>
        private static double DonnerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum uniteTransport, DocumentDetailInformation docDetailInformation)
        {
            if (uniteTransport == ExpeditionCst.UniteTransportEnum.Kg)
            {
                return docDetailInformation.PoidsBrut;
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.Pcb)
            {
                return docDetailInformation.Quantite;
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.PcbInterne)
            {
                return docDetailInformation.Quantite2;
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.M3)
            {
                if (docDetailInformation.Volume.HasValue)
                {
                    return (double)docDetailInformation.Volume.Value;
                }
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.Ispm)
            {
                if (docDetailInformation.Volume.HasValue)
                {
                    double volume = (double)docDetailInformation.Volume.Value;
                    if (volume != 0)
                    {
                        // For example, a volume of 1.5 gives 2.
                        return volume / 0.75;
                    }
                    return 0;
                }
            }
            // Reached for units without a branch, such as Colis and CartonSuivantBareme, which are
            // counted by their own methods, and for M3 or Ispm lines with no volume.
            return 0;
        }

        /// <summary>
        /// Adds the line's quantity to the entry for that unit. If the list has no such entry the
        /// line is ignored, and if it has several, only the first one found is increased.
        /// </summary>
        private static void CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum uniteTransport, List<UniteExpeditionUI> listeUniteExped, DocumentDetailInformation docDetailInformation)
        {
            UniteExpeditionUI UniteExpedition = null;
            UniteExpedition = listeUniteExped.Find(
                delegate(UniteExpeditionUI unite)
                {
                    return unite.Code == uniteTransport;
                });
            if (UniteExpedition != null)
            {
                UniteExpedition.Quantite += DonnerQuantiteSuivantUniteTransporteur(uniteTransport, docDetailInformation);
            }
        }

        /// <summary>
        /// Returns the fixed-fee component for the port type; any port type without a case
        /// contributes 0.
        /// </summary>
        private static double DonnerMontant(FraisFixes fraisFixe, ExpeditionCst.TypePortEnum typePort)
        {
            switch (typePort)
            {
                case ExpeditionCst.TypePortEnum.Avance:
                    return fraisFixe.Avance;
                case ExpeditionCst.TypePortEnum.Du:
                    return fraisFixe.Du;
                case ExpeditionCst.TypePortEnum.FrancoPort:
                    return fraisFixe.FrancoPort;
                case ExpeditionCst.TypePortEnum.ContreRemboursement:
                    return fraisFixe.ContreRemboursement;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Accumulates into every matching entry of the list from all four line collections of the
        /// document: Lignes, Ports, Ristournes and Consignes.
        /// </summary>
        public static void CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(List<UniteExpeditionUI> listeUniteExpedUI, DocumentBase document)
        {
            CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(listeUniteExpedUI, document.Lignes);
            CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(listeUniteExpedUI, document.Ports);
            CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(listeUniteExpedUI, document.Ristournes);
            CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(listeUniteExpedUI, document.Consignes);
        }

        /// <summary>
        /// Null collections and lines without DocumentDetailInformation are skipped. Quantities are
        /// only added, never reset, so the caller must start from zeroed entries to get a fresh
        /// total.
        /// </summary>
        public static void CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(List<UniteExpeditionUI> listeUniteExpedUI, List<DocumentDetailBase> lignes)
        {
            if (lignes != null)
            {
                foreach (DocumentDetailBase ligne in lignes)
                {
                    if (ligne.DocumentDetailInformation != null)
                    {
                        // Only these five line-derived units are accumulated; Colis and
                        // CartonSuivantBareme entries in the list are left untouched by this walk.
                        CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum.Kg, listeUniteExpedUI, ligne.DocumentDetailInformation);
                        CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum.Pcb, listeUniteExpedUI, ligne.DocumentDetailInformation);
                        CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum.PcbInterne, listeUniteExpedUI, ligne.DocumentDetailInformation);
                        CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum.Ispm, listeUniteExpedUI, ligne.DocumentDetailInformation);
                        CumulerQuantiteSuivantUniteTransporteur(ExpeditionCst.UniteTransportEnum.M3, listeUniteExpedUI, ligne.DocumentDetailInformation);
                    }
                }
            }
        }

        /// <summary>
        /// Same accumulation for a single entry and unit, without matching on the entry's Code, so
        /// the caller decides which entry receives the quantity.
        /// </summary>
        public static void CumulerQuantiteSuivantUniteTransporteurUniteExped(ExpeditionCst.UniteTransportEnum uniteTransport, UniteExpeditionUI uniteExpedition ,List<DocumentDetailBase> lignes)
        {
            if (lignes != null)
            {
                foreach (DocumentDetailBase ligne in lignes)
                {
                    if (ligne.DocumentDetailInformation != null)
                    {
                        uniteExpedition.Quantite += DonnerQuantiteSuivantUniteTransporteur(uniteTransport, ligne.DocumentDetailInformation);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same four collections as the list-based overload, for one entry.
        /// </summary>
        public static void CumulerQuantiteSuivantToutTypeLigne(ExpeditionCst.UniteTransportEnum uniteTransport, UniteExpeditionUI uniteExpedition, DocumentBase document)
        {
            CumulerQuantiteSuivantUniteTransporteurUniteExped(uniteTransport, uniteExpedition, document.Lignes);
            CumulerQuantiteSuivantUniteTransporteurUniteExped(uniteTransport, uniteExpedition, document.Ports);
            CumulerQuantiteSuivantUniteTransporteurUniteExped(uniteTransport, uniteExpedition, document.Ristournes);
            CumulerQuantiteSuivantUniteTransporteurUniteExped(uniteTransport, uniteExpedition, document.Consignes);
        }

        #region UniteExpeditionCartonSuivantBareme

        /// <summary>
        /// Adds each line's QuantiteUnitaire to its packaging's total. Only Lignes and Consignes
        /// are read, not Ports or Ristournes. A packaging id absent from the dictionary is ignored,
        /// so the dictionary must first be seeded with InitialiserDictionnaireConditionnement.
        /// </summary>
        public static void CumulerQuantiteParConditionnement(Lanlavik.GC.GestionCom.Documents.DocumentBase document, Dictionary<Guid, double> dicTotalQuantiteParCondi)
        {
            // Parcours des Lignes
            foreach (DocumentDetailBase ligne in document.Lignes)
            {
                if (ligne.DocumentDetailInformation != null && !ligne.DocumentDetailInformation.ConditionnementId.IsNullOrEmpty())
                {
                    if (dicTotalQuantiteParCondi.ContainsKey(ligne.DocumentDetailInformation.ConditionnementId.Value))
                    {
                        dicTotalQuantiteParCondi[ligne.DocumentDetailInformation.ConditionnementId.Value] = dicTotalQuantiteParCondi[ligne.DocumentDetailInformation.ConditionnementId.Value] + ligne.DocumentDetailInformation.QuantiteUnitaire;
                    }
                }
            }

            // parcours des Consignes
            foreach (DocumentDetailBase ligne in document.Consignes)
            {
                if (ligne.DocumentDetailInformation != null && !ligne.DocumentDetailInformation.ConditionnementId.IsNullOrEmpty())
                {
                    if (dicTotalQuantiteParCondi.ContainsKey(ligne.DocumentDetailInformation.ConditionnementId.Value))
                    {
                        dicTotalQuantiteParCondi[ligne.DocumentDetailInformation.ConditionnementId.Value] = dicTotalQuantiteParCondi[ligne.DocumentDetailInformation.ConditionnementId.Value] + ligne.DocumentDetailInformation.QuantiteUnitaire;
                    }
                }
            }
        }

        /// <summary>
        /// Seeds one zero total per packaging. Ids in the list must be distinct and not yet in the
        /// dictionary, since Dictionary.Add throws on an existing key. A null list leaves the
        /// dictionary empty, so every later packaging total is ignored.
        /// </summary>
        public static void InitialiserDictionnaireConditionnement(Dictionary<Guid, double> dictionnaire, List<Conditionnement> listeConditionnement)
        {
            if (listeConditionnement != null)
            {
                foreach (Conditionnement condi in listeConditionnement)
                {
                    dictionnaire.Add(condi.Id, 0);
                }
            }
        }

        /// <summary>
        /// Computes the shipment quantity of one transport unit over several documents.
        /// Carton-by-scale starts from a zeroed per-packaging dictionary. Colis starts from the
        /// preloaded parcel count, and the per-document loop then adds 0 because no line-level
        /// quantity exists for Colis. Other units start at 0 and sum line quantities from every
        /// document.
        /// </summary>
        public static UniteExpeditionUI DonnerUniteExpedition(List<DocumentBase> listeDocument, List<Conditionnement> listeConditionnement, ParamExped parametreExpedition, List<Colisage> listeColisageEnBase, ExpeditionCst.UniteTransportEnum uniteTransport,Guid transporteurId)
        {
            Dictionary<Guid, double> dicTotalQuantiteParCondi = null;
            UniteExpeditionUI uniteExpedition = new UniteExpeditionUI();
            uniteExpedition.Code = uniteTransport;
            uniteExpedition.Quantite = 0;

            if (uniteTransport == ExpeditionCst.UniteTransportEnum.CartonSuivantBareme)
            {
                dicTotalQuantiteParCondi = new Dictionary<Guid, double>();
                InitialiserDictionnaireConditionnement(dicTotalQuantiteParCondi, listeConditionnement);
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.Colis)
            {
               uniteExpedition.Quantite = DonnerNombreColisSurListeDocument(listeDocument, listeColisageEnBase);
            }

            // For carton-by-scale, each call overwrites Quantite with the converted total of
            // everything accumulated so far, so after the last document it covers all of them.
            foreach (DocumentBase document in listeDocument)
            {
                DonnerQuantitePourUniteExpedition(document, uniteExpedition, parametreExpedition, dicTotalQuantiteParCondi, uniteTransport,transporteurId);
            }
            return uniteExpedition;
        }

        /// <summary>
        /// Methode utilisée pour donner la ligne Total d'unité d'expedition.
        /// </summary>
        /// <param name="listeDocument"></param>
        /// <param name="listeConditionnement"></param>
        /// <param name="parametreExpedition"></param>
        /// <param name="uniteTransport"></param>
        /// <returns></returns>
        public static UniteExpeditionUI DonnerUniteExpeditionTotal(List<DocumentBase> listeDocument, List<Conditionnement> listeConditionnement, ParamExped parametreExpedition, List<Colisage> listeColisageEnBase, ExpeditionCst.UniteTransportEnum uniteTransport, Guid transporteurId)
        {
            // Builds the total row with the same steps as DonnerUniteExpedition, so the two return
            // equal quantities for the same inputs.
            UniteExpeditionUI uniteExpedition = new UniteExpeditionUI();
            uniteExpedition.Code = uniteTransport;
            uniteExpedition.Quantite = 0;
            Dictionary<Guid, double> dicTotalQuantiteParCondi = null;

            if (uniteTransport == ExpeditionCst.UniteTransportEnum.CartonSuivantBareme)
            {
                dicTotalQuantiteParCondi = new Dictionary<Guid, double>();
                InitialiserDictionnaireConditionnement(dicTotalQuantiteParCondi, listeConditionnement);
            }
            else if (uniteTransport == ExpeditionCst.UniteTransportEnum.Colis )
            {
                uniteExpedition.Quantite = DonnerNombreColisSurListeDocument(listeDocument, listeColisageEnBase);
            }

            foreach (DocumentBase document in listeDocument)
            {
                DonnerQuantitePourUniteExpedition(document, uniteExpedition, parametreExpedition, dicTotalQuantiteParCondi, uniteTransport, transporteurId);
            }

            return uniteExpedition;
        }

        /// <summary>
        /// Sums NbColis of the preloaded parcel records whose DocumentId matches each document. A
        /// document listed twice is counted twice, and a null preloaded list yields 0.
        /// </summary>
        private static double DonnerNombreColisSurListeDocument(List<DocumentBase> listeDocumentCourant, List<Colisage> listeColisageEnBase)
        {
            List<Colisage> ListeColisageDocumentCourant = null;
            double nombreTotalColis = 0;

            foreach (DocumentBase doc in listeDocumentCourant)
            {
                // Si la liste a déjà été chargé en base, on prend directement les données de la liste de colisage 
                // En cas de pavé numerique, au lieu de faire un select qui serait couteux en base de données.
                if (listeColisageEnBase != null)
                {
                    ListeColisageDocumentCourant = listeColisageEnBase.FindAll(
                                        delegate(Colisage unColisage)
                                        {
                                            return unColisage.DocumentId == doc.Id;
                                        });
                }

                // Stays null only when no preloaded list was given, since FindAll returns an empty
                // list rather than null when nothing matches.
                if (ListeColisageDocumentCourant != null)
                {
                    foreach (Colisage unColisage in ListeColisageDocumentCourant)
                    {
                        nombreTotalColis = nombreTotalColis + unColisage.NbColis;
                    }
                }
            }

            return nombreTotalColis;
        }

        /// <summary>
        /// Carton-by-scale keeps one running dictionary across documents, so the converted total
        /// replaces the previous value after each document. Other units accumulate
        /// line quantities directly.
        /// </summary>
        private static void DonnerQuantitePourUniteExpedition(DocumentBase document, UniteExpeditionUI uniteExpedition, ParamExped parametreExpedition, Dictionary<Guid, double> dicTotalQuantiteParCondi, ExpeditionCst.UniteTransportEnum uniteTransport,Guid transporteurId)
        {
            // The dictionary must be non-null here; DonnerUniteExpedition and
            // DonnerUniteExpeditionTotal create it whenever the unit is carton-by-scale.
            if (uniteTransport == ExpeditionCst.UniteTransportEnum.CartonSuivantBareme)
            {
                // Parcours des Lignes
                CumulerQuantiteParConditionnement(document, dicTotalQuantiteParCondi);
              
                // recupere la quantité total pour l'unité de transport sur une cde sans saisie de de la résolution des unités de l'expédition (on garde ainsi un reversiblité de résolution des unités).
                uniteExpedition.Quantite = DonnerQuantiteTotalPourUniteTransporteur(transporteurId, dicTotalQuantiteParCondi, parametreExpedition);
            }
            else 
            {
                // For Colis this adds 0 for every line, so the parcel count set beforehand by the
                // callers stays as it is.
                CumulerQuantiteSuivantToutTypeLigne(uniteTransport, uniteExpedition, document);
            }
        }

        #endregion

     }
}
