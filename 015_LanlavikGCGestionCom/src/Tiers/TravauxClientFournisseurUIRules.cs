/*
 * Builds and keeps in step the screen-side filter used to search work linked to a client or
 * supplier. InitialiserFiltreUI wraps a business filter from TravauxClientFournisseurRules in a UI
 * filter object, and ApresFiltreClientInitialise then removes sales document types whose module or
 * ticket counters the current dossier lacks. The InitialiserListeZonesLibres overloads turn the
 * free-zone definitions of one tiers type into editable ValeurZoneLibreTravauxTiers rows,
 * optionally prefilled from a saved personalised filter. ImplementerDictionnaireZonesLibres goes
 * the other way, rebuilding the filter's FiltrePersonnalise dictionaries, keyed by zone id, from
 * those rows. Text values travel as one ';'-joined string on screen and as a list in the filter,
 * while numeric and date values are stored as one-element lists.
 */
using System.Collections.Generic;
using System.Linq;
using IWComponentModel = System.ComponentModel;
using Lanlavik.Data;
using IWNavigation = Lanlavik.Windows.Navigation;
using Lanlavik.Rules;
using Lanlavik.RulesEngine;
using Lanlavik.GC.Common.UI.Tiers;
using Lanlavik.GC.UILookup;
using Lanlavik.Windows;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// la classe des regles d'interaction de l'editeur du module TravauxClientFournisseur
    /// </summary>
    public static class TravauxClientFournisseurUIRules
    {
        #region Initialisation interfaces
        /// <summary>
        /// Convenience overload that passes a null filter, so the business filter is always built
        /// fresh from the tiers type and contact means.
        /// </summary>
        internal static TEntityUI InitialiserFiltreUI<TEntityUI>(TypeTiersEnum typeTiers, IEnumerable<MoyenContact> listeMoyenContact) where TEntityUI : TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>, new()
        {
            return InitialiserFiltreUI<TEntityUI>(null, typeTiers, listeMoyenContact);
        }

        /// <summary>
        /// Initialiser les listes d'un filtre TravauxClientFournisseurUI en fonction d'un filtre uo null (filtre prérempli)
        /// </summary>
        /// <typeparam name="TEntityUI"></typeparam>
        /// <param name="filtre"></param>
        /// <param name="typeTiers"></param>
        /// <param name="listeMoyenContact"></param>
        /// <returns></returns>
        internal static TEntityUI InitialiserFiltreUI<TEntityUI>(TravauxClientFournisseurFiltre filtre, TypeTiersEnum typeTiers, IEnumerable<MoyenContact> listeMoyenContact) where TEntityUI : TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>, new()
        {
            // Whatever filter is passed in, the UI filter starts with a new, empty free-zone value
            // list.
            TEntityUI travauxClientFournisseurUIFiltre = new TEntityUI { ListeValeursLibresTravauxTiers = new ListeValeursLibresTravauxTiers() };
            // A null filter gets a default business filter; otherwise the existing one is handed
            // to the rules overload that starts from it.
            if (filtre == null)
            {
                travauxClientFournisseurUIFiltre.TravauxClientFournisseurFiltre = TravauxClientFournisseurRules.InitialiserFiltre(typeTiers, listeMoyenContact);
            }
            else
            {
                travauxClientFournisseurUIFiltre.TravauxClientFournisseurFiltre = TravauxClientFournisseurRules.InitialiserFiltre(filtre, typeTiers, listeMoyenContact);
            }
            return travauxClientFournisseurUIFiltre;
        }

        /// <summary>
        ///  son exécution intervient après avoir initialisé les propriétés du TiersFiltre
        /// </summary>
        /// <param name="filtreUI"></param>
        internal static void ApresFiltreClientInitialise(TravauxClientFiltreUI filtreUI)
        {
            // Must run after TravauxClientFournisseurFiltre and its FiltreClientVentes are set,
            // since it dereferences both; each check clears one flag with &= ~flag and keeps the
            // rest, so TypesDocument Devis|BonLivraison without the quote module becomes
            // BonLivraison alone.
            if (!InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite)
            {
                filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.TypesDocument &= ~TypeDocumentEnum.FactureTicket;
            }
            if (!InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif)
            {
                filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.TypesDocument &= ~TypeDocumentEnum.Devis;
            }
            // A single module setting governs both order and reservation documents, so both flags
            // are cleared together.
            if (!InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif)
            {
                filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.TypesDocument &= ~TypeDocumentEnum.BonCommande;
                filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.TypesDocument &= ~TypeDocumentEnum.Reservation;
            }
            if (!InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)
            {
                filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.TypesDocument &= ~TypeDocumentEnum.BonLivraison;
            }
        }
        #endregion

        /// <summary>
        /// Implémenter la liste des valeurs de zones libres en fonction des zones libres
        /// à partir d'une List<TiersZoneLibre>
        /// </summary>
        /// <param name="typeTiers"></param>
        /// <param name="listeTiersZoneLibre"></param>
        /// <returns></returns>
        internal static ListeValeursLibresTravauxTiers InitialiserListeZonesLibres(TypeTiersEnum typeTiers, List<TiersZoneLibre> listeTiersZoneLibre)
        {
            // Sorting is done in place, so the caller's list comes back reordered; only zones
            // whose TypeTiers matches are copied, each carrying label, type and id but no value
            // yet.
            ListeValeursLibresTravauxTiers listeValeursLibresTravauxTiers = new ListeValeursLibresTravauxTiers();
            // On trie par ordre de priorité I-Gc : texte, liste, date, numérique
            listeTiersZoneLibre.Sort(ClientFournisseurRules.ComparerTypeZonePuisOrdre);

            foreach (TiersZoneLibre tiersZoneLibre in listeTiersZoneLibre)
            {
                if (tiersZoneLibre.TypeTiers == typeTiers)
                {
                    listeValeursLibresTravauxTiers.ValeurZoneLibreTravaux.Add(new ValeurZoneLibreTravauxTiers { Libelle = tiersZoneLibre.Libelle, TypeZoneLibre = tiersZoneLibre.TypeZoneLibre, ZoneLibreId = tiersZoneLibre.Id });
                }
            }

            return listeValeursLibresTravauxTiers;
        }

        /// <summary>
        /// Implémenter la liste des valeurs de zones libres en fonction des zones libres
        /// à partir d'une List<TiersZoneLibre> et d'un filtre personnalisé
        /// </summary>
        /// <param name="clientFournisseurFiltrePersonnalise"></param>
        /// <param name="typeTiers"></param>
        /// <param name="listeTiersZoneLibre"></param>
        /// <returns></returns>
        internal static ListeValeursLibresTravauxTiers InitialiserListeZonesLibres(ClientFournisseurFiltrePersonnalise clientFournisseurFiltrePersonnalise, TypeTiersEnum typeTiers, List<TiersZoneLibre> listeTiersZoneLibre)
        {
            ListeValeursLibresTravauxTiers listeValeursLibresTravauxTiers = new ListeValeursLibresTravauxTiers();

            // This overload does not sort, so rows keep the caller's order; a row is added for
            // each matching zone even when no personalised filter is given.
            foreach (var tiersZoneLibre in listeTiersZoneLibre.Where(zonelibre => (zonelibre.TypeTiers == typeTiers)))
            {
                ValeurZoneLibreTravauxTiers valeurZoneLibreTravaux = new ValeurZoneLibreTravauxTiers();
                valeurZoneLibreTravaux.Libelle = tiersZoneLibre.Libelle;
                valeurZoneLibreTravaux.TypeZoneLibre = tiersZoneLibre.TypeZoneLibre;
                valeurZoneLibreTravaux.ZoneLibreId = tiersZoneLibre.Id;
                listeValeursLibresTravauxTiers.ValeurZoneLibreTravaux.Add(valeurZoneLibreTravaux);

                // Without a saved personalised filter the row stays blank; with one, the switch
                // below copies any stored values for this zone id.
                if (clientFournisseurFiltrePersonnalise != null)
                {
                    switch (tiersZoneLibre.TypeZoneLibre)
                    {
                        // Every dictionary entry is scanned and the key compared to the zone id;
                        // for a list zone all stored choice ids are appended to the row.
                        case TypeZoneLibreTiersEnum.Liste:
                            if (clientFournisseurFiltrePersonnalise.ListeZoneLibreListe != null)
                            {
                                foreach (var zoneLibreListe in clientFournisseurFiltrePersonnalise.ListeZoneLibreListe)
                                {
                                    // Entries whose value list is empty contribute nothing, so the
                                    // row keeps its default selection.
                                    if (!zoneLibreListe.Value.IsNullOrEmpty() && zoneLibreListe.Key.Equals(tiersZoneLibre.Id))
                                    {
                                        foreach (var valeurZoneLibreListe in zoneLibreListe.Value)
                                        {
                                            valeurZoneLibreTravaux.ListeTypeZoneLibreId.Add(valeurZoneLibreListe);
                                        }
                                    }
                                }
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Texte:
                            if (clientFournisseurFiltrePersonnalise.ListeZoneLibreTexte != null)
                            {
                                foreach (var zoneLibretexte in clientFournisseurFiltrePersonnalise.ListeZoneLibreTexte)
                                {
                                    if (!zoneLibretexte.Value.IsNullOrEmpty() && zoneLibretexte.Key.Equals(tiersZoneLibre.Id))
                                    {
                                        string valeurZoneLibreTexte = string.Empty;
                                        // Several stored texts become one editable string, for
                                        // example ["a", "b"] gives "a;b";
                                        // ImplementerDictionnaireZonesLibres later splits it again
                                        // on the same separator.
                                        valeurZoneLibreTexte = string.Join(";", zoneLibretexte.Value);
                                        valeurZoneLibreTravaux.Valeur = valeurZoneLibreTexte;
                                    }
                                }
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Numerique:
                            if (clientFournisseurFiltrePersonnalise.ListeZoneLibreNumerique != null)
                            {
                                foreach (var zoneLibreNumerique in clientFournisseurFiltrePersonnalise.ListeZoneLibreNumerique)
                                {
                                    if (!zoneLibreNumerique.Value.IsNullOrEmpty() && zoneLibreNumerique.Key.Equals(tiersZoneLibre.Id))
                                    {
                                        // Only the first stored number is shown, matching the
                                        // one-element lists that
                                        // ImplementerDictionnaireZonesLibres writes.
                                        valeurZoneLibreTravaux.ValeurNumerique = zoneLibreNumerique.Value[0];
                                    }
                                }
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Date:
                            if (clientFournisseurFiltrePersonnalise.ListeZoneLibreDate != null)
                            {
                                foreach (var zoneLibredate in clientFournisseurFiltrePersonnalise.ListeZoneLibreDate)
                                {
                                    if (!zoneLibredate.Value.IsNullOrEmpty() && zoneLibredate.Key.Equals(tiersZoneLibre.Id))
                                    {
                                        // As with numbers, only the first stored date is taken.
                                        valeurZoneLibreTravaux.ValeurDate = zoneLibredate.Value[0];
                                    }
                                }
                            }
                            break;
                        default:
                            // Any other zone type, such as Aucun, raises NotSupportedException,
                            // but only when a personalised filter was supplied.
                            throw new System.NotSupportedException();
                    }
                }
            }
            return listeValeursLibresTravauxTiers;
        }

        /// <summary>
        /// Exécute l'implémentation selon le filtre
        /// </summary>
        /// <param name="listeValeursLibresTravauxTiers"></param>
        /// <param name="filtre"></param>
        /// <param name="listeZonesLibres"></param>
        internal static void ImplementerDictionnaireZonesLibresChoix(ListeValeursLibresTravauxTiers listeValeursLibresTravauxTiers, object filtre, List<TiersZoneLibre> listeZonesLibres)
        {
            // The filter is typed object so callers can pass any filter; anything that is not a
            // TravauxClientFournisseurFiltre, null included, is ignored without error.
            if (filtre is TravauxClientFournisseurFiltre)
            {
                ImplementerDictionnaireZonesLibres(listeValeursLibresTravauxTiers, filtre as TravauxClientFournisseurFiltre, listeZonesLibres);
            }
        }

        /// <summary>
        /// Implémenter les listes filtrePersonnalise à partir des listeValeursLibresTravauxTiers
        /// </summary>
        /// <param name="listeValeursLibresTravauxTiers"></param>
        /// <param name="filtre"></param>
        /// <param name="listeZonesLibres"></param>
        internal static void ImplementerDictionnaireZonesLibres(ListeValeursLibresTravauxTiers listeValeursLibresTravauxTiers, TravauxClientFournisseurFiltre filtre, List<TiersZoneLibre> listeZonesLibres)
        {
            // A new personalised filter replaces the previous one on every call, so it holds only
            // the criteria currently entered on screen.
            filtre.FiltrePersonnalise = new ClientFournisseurFiltrePersonnalise();
            foreach (var valeurZoneLibre in listeValeursLibresTravauxTiers.ValeurZoneLibreTravaux)
            {
                // Each row is matched to its zone definition by id, taking the first match; rows
                // whose zone is no longer in listeZonesLibres are dropped.
                var zonelibre = listeZonesLibres.Where(elementListe => elementListe.Id.Equals(valeurZoneLibre.ZoneLibreId)).FirstOrDefault();
                if (zonelibre != null)
                {
                    TypeZoneLibreTiersEnum typeZoneLibre = valeurZoneLibre.TypeZoneLibre;
                    switch (typeZoneLibre)
                    {
                        // Rows of type Aucun add no criterion here, whereas the loading overload
                        // throws for that type.
                        case TypeZoneLibreTiersEnum.Aucun:
                            break;
                        case TypeZoneLibreTiersEnum.Liste:
                            // Only rows with at least one selected choice become criteria, so an
                            // untouched list zone does not filter the search.
                            if (valeurZoneLibre.ListeTypeZoneLibreId.Count > 0)
                            {
                                filtre.FiltrePersonnalise.ListeZoneLibreListe.Add(zonelibre.Id, valeurZoneLibre.ListeTypeZoneLibreId);
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Texte:
                            // Text that StringHelperGc.IsNullOrEmptyWithTrim reports as empty adds
                            // no criterion; otherwise the ';'-joined string is converted back into
                            // a list under the zone id.
                            if (!StringHelperGc.IsNullOrEmptyWithTrim(valeurZoneLibre.Valeur))
                            {
                                List<string> valeurTransforme = StringHelperGc.ConvertToList(valeurZoneLibre.Valeur, ";");
                                filtre.FiltrePersonnalise.ListeZoneLibreTexte.Add(zonelibre.Id, valeurTransforme);
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Numerique:
                            // The nullable number is wrapped in a one-element list to fit the
                            // dictionary's list shape; a null value means the zone was left empty
                            // and is skipped.
                            if (valeurZoneLibre.ValeurNumerique != null)
                            {
                                List<decimal> valeurTransforme = new List<decimal> { };
                                valeurTransforme.Add((valeurZoneLibre.ValeurNumerique.Value));
                                filtre.FiltrePersonnalise.ListeZoneLibreNumerique.Add(zonelibre.Id, valeurTransforme);
                            }
                            break;
                        case TypeZoneLibreTiersEnum.Date:
                            // Dates follow the same pattern as numbers: an empty date adds
                            // nothing, and a filled one is stored as a single-item list.
                            if (valeurZoneLibre.ValeurDate != null)
                            {
                                List<System.DateTime> valeurTransforme = new List<System.DateTime> { };
                                valeurTransforme.Add((valeurZoneLibre.ValeurDate.Value));
                                filtre.FiltrePersonnalise.ListeZoneLibreDate.Add(zonelibre.Id, valeurTransforme);
                            }
                            break;
                    }
                }
            }
        }
    }
}
