/*
 * Holds the settings, filters and movement-selection types used to print stock, plus a private
 * helper that detects breaks between consecutive article rows of the advanced journal.
 * RuptureStockInfoJournalAvance keeps, for each selected field, the value from the last row where
 * a break was recorded. Each call compares the new row against those values. On the first
 * difference it stores the whole new row's values and reports a break.
 * EditionAvanceeJournalSelectionMvt turns its selection flags into SQL IN clauses, adds the
 * matching parameters to the command it is given, and returns the always-false predicate "1=2"
 * when nothing is selected. OptionsImpression and FiltresImpression carry print settings, with a
 * few derived flags.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL {
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.GestionCom.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Transactions;

    /// <summary>Accès aux données pour l'impression du stock.</summary>
    public static partial class ImpressionStockDAL {

        #region Private Types

        /// <summary>
        /// Break detector for the advanced stock journal. It holds two dictionaries keyed by field:
        /// one for text values and one for identifiers. Each holds the values of the row where the
        /// last break was recorded. Only RuptureStockJournalAvance is public, so callers feed rows
        /// one at a time, in print order.
        /// </summary>
        private class RuptureStockInfoJournalAvance {

            /// <summary>
            /// Sauvegarde des valeurs pour la détermination ou non d'une rupture<br />
            /// Dictionnaire avec champ string
            /// </summary>
            private Dictionary<NomChampAvanceEnum, string> _listIdString = new Dictionary<NomChampAvanceEnum, string>();

            /// <summary>
            /// Sauvegarde des valeurs pour la détermination ou non d'une rupture<br />
            /// Dictionnaire avec champ guid
            /// </summary>
            private Dictionary<NomChampAvanceEnum, Guid?> _listIdGuid = new Dictionary<NomChampAvanceEnum, Guid?>();

            /// <summary>
            /// Sorts every field listed in ListeChamps into the string dictionary or the Guid
            /// dictionary, each starting with a null value. Fields matching neither group of cases
            /// are ignored. They never take part in break detection.
            /// </summary>
            public RuptureStockInfoJournalAvance(StockResultatChampRequete stockResultatChampRequete) {
                // Dictionary.Add throws ArgumentException on a repeated key, so a field listed
                // twice in ListeChamps makes construction fail.
                foreach (NomChampAvanceEnum eChamp in stockResultatChampRequete.ListeChamps) {
                    switch (eChamp) {
                        case NomChampAvanceEnum.SocieteCode:
                        case NomChampAvanceEnum.SocieteLib:
                        case NomChampAvanceEnum.DepotCode:
                        case NomChampAvanceEnum.DepotLib:
                        case NomChampAvanceEnum.FamArtCode:
                        case NomChampAvanceEnum.FamArtLib:
                        case NomChampAvanceEnum.VinAlcCode:
                        case NomChampAvanceEnum.VinAlcLib:
                        case NomChampAvanceEnum.VinAlcOrdreTri:
                        case NomChampAvanceEnum.CouleurLib:
                        case NomChampAvanceEnum.INAOAppel:
                        case NomChampAvanceEnum.INAODenom:
                        case NomChampAvanceEnum.ProduitCode:
                        case NomChampAvanceEnum.ProduitLibCourt:
                        case NomChampAvanceEnum.CondiCode:
                        case NomChampAvanceEnum.CondiLib:
                        case NomChampAvanceEnum.CuveeLib:
                        case NomChampAvanceEnum.CuveeCode:
                        case NomChampAvanceEnum.NrLot:
                        case NomChampAvanceEnum.LotDtTirage:
                        case NomChampAvanceEnum.LotTypeCommercialisationLib:
                        case NomChampAvanceEnum.LotTypeCommercialisationComptamatADate:
                        case NomChampAvanceEnum.EmplacementLib:
                        case NomChampAvanceEnum.EtatFiscLib:
                        case NomChampAvanceEnum.DetDroitLib:
                        case NomChampAvanceEnum.UniteStockLib:
                        case NomChampAvanceEnum.Car1Code:
                        case NomChampAvanceEnum.Car2Code:
                        case NomChampAvanceEnum.Car3Code:
                        case NomChampAvanceEnum.Car4Code:
                        case NomChampAvanceEnum.Car5Code:
                        case NomChampAvanceEnum.Car6Code:
                        case NomChampAvanceEnum.Car7Code:
                        case NomChampAvanceEnum.Car8Code:
                        case NomChampAvanceEnum.Car9Code:
                            // Only these keys have a matching case in TraiterStock's string loop
                            // and are compared. VinAlcOrdreTri, LotDtTirage and the two
                            // LotTypeCommercialisation fields have no case there, so the first
                            // refresh drops them.
                            this._listIdString.Add(eChamp, null);
                            break;
                        // ProduitLibLong and MillesimeCode sit in the Guid group, so a break on
                        // them is judged by the product or vintage identifier, not by text.
                        // VinAlcId has no case in TraiterStock, so it is never compared and is
                        // lost at the first refresh.
                        case NomChampAvanceEnum.DepotId:
                        case NomChampAvanceEnum.FamId:
                        case NomChampAvanceEnum.VinAlcId:
                        case NomChampAvanceEnum.ProduitId:
                        case NomChampAvanceEnum.ProduitLibLong:
                        case NomChampAvanceEnum.CondiId:
                        case NomChampAvanceEnum.MillesimeId:
                        case NomChampAvanceEnum.MillesimeCode:
                        case NomChampAvanceEnum.CuveeId:
                        case NomChampAvanceEnum.LotId:
                            this._listIdGuid.Add(eChamp, null);
                            break;
                    }
                }
            }

            #region Private Methods

            /// <summary>
            /// Runs in one of two modes. With determinerRupture true, it compares the current row
            /// to the stored values and sets rupture on the first mismatch, leaving state
            /// unchanged. With it false, it copies the row's values for every handled key into the
            /// stored dictionaries and always reports rupture as true.
            /// </summary>
            private void TraiterStock(bool determinerRupture, ImpressionStockIterationARTICLE iteration, out bool rupture) {
                rupture = false;

                // Values for the refresh mode are gathered here and copied into the fields only
                // after both loops finish. The stored dictionaries are never written while they
                // are being enumerated.
                Dictionary<NomChampAvanceEnum, Guid?> listeGuid = new Dictionary<NomChampAvanceEnum, Guid?>();
                Dictionary<NomChampAvanceEnum, string> listeString = new Dictionary<NomChampAvanceEnum, string>();

                // Identifier fields are checked before text fields. A change of depot or product
                // is found without running the string comparisons.
                foreach (KeyValuePair<NomChampAvanceEnum, Guid?> infoChampGuid in this._listIdGuid) {
                    switch (infoChampGuid.Key) {
                        case NomChampAvanceEnum.DepotId:
                            if (determinerRupture) {
                                // A break here means the row's depot identifier differs from the
                                // stored one, as judged by the IsEqual extension on nullable
                                // Guids.
                                rupture = !iteration.DepotId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.DepotId);
                            }
                            break;

                        case NomChampAvanceEnum.FamId:
                            if (determinerRupture) {
                                rupture = !iteration.FamArtId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.FamArtId);
                            }
                            break;

                        // Both keys read ProduitId. If both fields are selected, the refresh
                        // stores the same identifier under two keys.
                        case NomChampAvanceEnum.ProduitId:
                        case NomChampAvanceEnum.ProduitLibLong:
                            if (determinerRupture) {
                                rupture = !iteration.ProduitId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.ProduitId);
                            }
                            break;

                        case NomChampAvanceEnum.CondiId:
                            if (determinerRupture) {
                                rupture = !iteration.CondiProduitId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.CondiProduitId);
                            }
                            break;

                        // The code field is tracked through MillesimeId, so two rows with the same
                        // vintage identifier never break on MillesimeCode.
                        case NomChampAvanceEnum.MillesimeId:
                        case NomChampAvanceEnum.MillesimeCode:
                            if (determinerRupture) {
                                rupture = !iteration.MillesimeId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.MillesimeId);
                            }
                            break;

                        case NomChampAvanceEnum.CuveeId:
                            if (determinerRupture) {
                                rupture = !iteration.CuveeId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.CuveeId);
                            }
                            break;

                        case NomChampAvanceEnum.LotId:
                            if (determinerRupture) {
                                rupture = !iteration.LotId.IsEqual(infoChampGuid.Value);
                            }
                            else {
                                listeGuid.Add(infoChampGuid.Key, iteration.LotId);
                            }
                            break;
                    }

                    // rupture is overwritten for each key. Leaving at the first true keeps a later
                    // matching field from resetting it to false.
                    if (determinerRupture && rupture) {
                        break;
                    }
                }

                // In detection mode, a break already found among identifiers skips the text loop.
                // In refresh mode both loops must always run so that every handled key is
                // captured.
                if (!rupture || !determinerRupture) {

                    // Same pattern as the identifier loop. Each handled field is either compared
                    // or copied, depending on the mode.
                    foreach (KeyValuePair<NomChampAvanceEnum, string> infoChampString in this._listIdString) {
                        switch (infoChampString.Key) {
                            case NomChampAvanceEnum.SocieteCode:
                                if (determinerRupture) {
                                    // Any non-zero result of CompareNullable, in either direction,
                                    // counts as a change.
                                    rupture = iteration.DonneesEtatAvance.CodeSociete.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CodeSociete);
                                }
                                break;
                            case NomChampAvanceEnum.SocieteLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.LibSociete.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.LibSociete);
                                }
                                break;
                            case NomChampAvanceEnum.DepotCode:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.CodeDepot.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CodeDepot);
                                }
                                break;
                            case NomChampAvanceEnum.DepotLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.LibDepot.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.LibDepot);
                                }
                                break;
                            case NomChampAvanceEnum.FamArtCode:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.FamArtCode.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.FamArtCode);
                                }
                                break;
                            case NomChampAvanceEnum.FamArtLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.FamArtLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.FamArtLib);
                                }
                                break;
                            case NomChampAvanceEnum.VinAlcCode:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.FamVACode.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.FamVACode);
                                }
                                break;
                            case NomChampAvanceEnum.VinAlcLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.FamVALib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.FamVALib);
                                }
                                break;
                            case NomChampAvanceEnum.CouleurLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.FamVACouleur.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.FamVACouleur);
                                }
                                break;
                            case NomChampAvanceEnum.INAOAppel:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.INAOAppel.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.INAOAppel);
                                }
                                break;
                            case NomChampAvanceEnum.INAODenom:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.INAODenom.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.INAODenom);
                                }
                                break;
                            case NomChampAvanceEnum.ProduitCode:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.ArtCode.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.ArtCode);
                                }
                                break;
                            case NomChampAvanceEnum.ProduitLibCourt:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.ArtLibCourt.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.ArtLibCourt);
                                }
                                break;
                            case NomChampAvanceEnum.CondiCode:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.CondiCode.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CondiCode);
                                }
                                break;
                            case NomChampAvanceEnum.CondiLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.CondiLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CondiLib);
                                }
                                break;
                            case NomChampAvanceEnum.CuveeCode:
                                if (determinerRupture) {
                                    // The CuveeCode field is matched against CuveeCodeCompo on the
                                    // row's advanced data, not against a field named CuveeCode.
                                    rupture = iteration.DonneesEtatAvance.CuveeCodeCompo.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CuveeCodeCompo);
                                }
                                break;
                            case NomChampAvanceEnum.CuveeLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.CuveeLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.CuveeLib);
                                }
                                break;
                            case NomChampAvanceEnum.NrLot:
                                if (determinerRupture) {
                                    // The NrLot field compares the row's LotCode text. LotId is
                                    // tracked separately in the Guid dictionary.
                                    rupture = iteration.DonneesEtatAvance.LotCode.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.LotCode);
                                }
                                break;
                            case NomChampAvanceEnum.EmplacementLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Emplacement.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Emplacement);
                                }
                                break;
                            case NomChampAvanceEnum.EtatFiscLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.EtatFiscLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.EtatFiscLib);
                                }
                                break;
                            case NomChampAvanceEnum.DetDroitLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.DetDroitLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.DetDroitLib);
                                }
                                break;
                            case NomChampAvanceEnum.UniteStockLib:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.UniteStockLib.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.UniteStockLib);
                                }
                                break;
                            case NomChampAvanceEnum.Car1Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car1Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car1Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car2Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car2Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car2Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car3Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car3Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car3Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car4Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car4Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car4Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car5Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car5Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car5Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car6Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car6Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car6Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car7Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car7Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car7Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car8Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car8Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car8Code);
                                }
                                break;
                            case NomChampAvanceEnum.Car9Code:
                                if (determinerRupture) {
                                    rupture = iteration.DonneesEtatAvance.Car9Code.CompareNullable(infoChampString.Value) != 0;
                                }
                                else {
                                    listeString.Add(infoChampString.Key, iteration.DonneesEtatAvance.Car9Code);
                                }
                                break;
                        }
                        // Stops at the first differing text field so the break flag is not cleared
                        // by a later equal field.
                        if (determinerRupture && rupture) {
                            break;
                        }
                    }
                }

                // Refresh mode: the stored state becomes exactly the keys gathered above. Keys the
                // switches do not handle are not carried over.
                if (!determinerRupture) {

                    this._listIdString.Clear();
                    foreach (KeyValuePair<NomChampAvanceEnum, string> infoChampsString in listeString) {
                        this._listIdString.Add(infoChampsString.Key, infoChampsString.Value);
                    }

                    this._listIdGuid.Clear();
                    foreach (KeyValuePair<NomChampAvanceEnum, Guid?> infoChampGuid in listeGuid) {
                        this._listIdGuid.Add(infoChampGuid.Key, infoChampGuid.Value);
                    }
                    // Refresh mode always returns true. RuptureStockJournalAvance then returns
                    // true after refreshing.
                    rupture = true;
                }
            }
            #endregion

            /// <summary>
            /// Returns true when any tracked field changed since the last break, and stores the row
            /// as the new reference. Example: fields DepotId and ProduitCode, stored (A, "X"). A
            /// row (A, "X") returns false and changes nothing. A row (A, "Y") passes the Guid loop,
            /// fails the string loop, is stored as (A, "Y"), and returns true. With no fields
            /// selected it always returns false.
            /// </summary>
            public bool RuptureStockJournalAvance(ImpressionStockIterationARTICLE iteration) {
                bool rupture;

                // Detection pass first. It leaves the stored values untouched.
                this.TraiterStock(true, iteration, out rupture);
                if (rupture) {
                    // Refresh pass, run only on a break. It overwrites rupture with true.
                    this.TraiterStock(false, iteration, out rupture);
                }
                return rupture;
            }
        }

        #endregion

        #region OptionsImpression

        /// <summary>
        /// Print settings read by the stock printing code. Most are public fields. The DataMember
        /// attributes mark some properties for data-contract serialization.
        /// </summary>
        public class OptionsImpression {
            public bool EditionEtatStock;
            public bool EditionSimplifiee;
            public StockCst.TypeEditionSimplifieeStockEnum TypeEditionSimplifiee;
            public bool DetailArticle;
            public bool DetailLot;
            public bool AfficherArtNonVisibles;
            public bool AvecContreValeur;
            public StockCst.VolAExprimerEnum ContreValeurAExprimer;
            /// <summary>
            /// Created empty, so it is non-null unless a caller replaces it.
            /// </summary>
            public List<NomChampAvanceEnum> CritereTri = new List<NomChampAvanceEnum>();
            public StockCst.ImpressionStockTriNotionEnum? ChampADetailler;
            public bool AvecInfoQtDisponible;
            public bool TriParDepot;
            public bool PresenceVolumeAlcoolPur;

            [DataMember]
            public StockCst.VolAExprimerEnum? ContreValeurTotauxAvances {
                get;
                set;
            }

            [DataMember]
            public StockCst.ChoixLibelleEditionEnum ChoixLibArticles {
                get;
                set;
            }

            [DataMember]
            public StockCst.ChoixLibelleEditionEnum ChoixLibDepots {
                get;
                set;
            }

            [DataMember]
            public bool GererEtatFiscalReel {
                get;
                set;
            }
            [DataMember]
            public bool GererLotReel {
                get;
                set;
            }

            public bool AfficherLotsStockZero {
                get;
                set;
            }

            /// <summary>
            /// Derived: any print that is not a stock-state print is a journal print. It cannot be
            /// set directly.
            /// </summary>
            public bool EditionJournal => !this.EditionEtatStock;

            /// <summary>
            /// Derived as the opposite of EditionSimplifiee, so exactly one of simplified or
            /// advanced is true.
            /// </summary>
            public bool EditionAvancee => !this.EditionSimplifiee;
        }
        #endregion

        #region FiltresImpression

        /// <summary>
        /// Selection criteria for the stock print. These include product type flags, an optional
        /// date range and lists of identifiers to restrict on.
        /// </summary>
        public class FiltresImpression {
            public bool ProduitTypeVA;
            public bool ProduitTypeCapsule;
            public bool ProduitTypeAutre;

            public DateTime? DateDebut;
            public DateTime? DateFin;

            public bool SelectionnerNonMouvementes;

            /// <summary>
            /// These lists are not initialized and start as null. Only EditionAvanceeSelectionMvt
            /// below is created with the object.
            /// </summary>
            public List<Guid> Societes;
            public List<Guid> Depots;
            public List<Guid> Emplacements;
            public List<Guid> Produits;
            public List<Guid> ProduitsConsultStock;
            public List<Guid> FamillesVA;
            public List<Guid> Lots;
            public List<Guid> Clients;
            public StockCst.ImpressionStockExclusionStockFinZero ExclureStockFinZero {
                get;
                set;
            }

            public bool VoirFamilleNonVisible;

            /// <summary>
            /// Created with the filter, so the movement selection is always available for the
            /// advanced journal.
            /// </summary>
            public EditionAvanceeJournalSelectionMvt EditionAvanceeSelectionMvt = new EditionAvanceeJournalSelectionMvt();
        }
        #endregion

        #region EditionAvanceeJournalSelectionMvt
        /// <summary>
        /// Sélection des mouvements pour le journal avancé
        /// </summary>
        public partial class EditionAvanceeJournalSelectionMvt {

            /// <summary>
            /// Compared with EditionJournalStockAvanceTypeSelection values. DonnerNatureMvtSql
            /// treats Tout as "no restriction" for the sales and purchase document flags.
            /// </summary>
            public StockCst.EditionJournalStockAvanceTypeSelection AvecSelectionSensMvt {
                get; set;
            }

            public StockCst.EditionJournalStockAvanceTypeSelection AvecSelectionDocVenteHorsRCAAutonome {
                get; set;
            }

            public StockCst.EditionJournalStockAvanceTypeSelection AvecSelectionDocAchateHorsRCAAutonome {
                get; set;
            }

            /// <summary>
            /// True only when RefInventaires holds at least one character. Null and the empty
            /// string both mean no inventory reference selection.
            /// </summary>
            public bool AvecSelectionRefInventaire {
                get {
                    return !string.IsNullOrEmpty(this.RefInventaires);
                }
            }

            /// <summary>
            /// Renvoie la clause SQL (SQL Server) sur le sens des mouvements sélectionnés
            /// </summary>
            public string DonnerSensMvtSql(string nomChampSensMvt, string suffixeParamSql, DataAccessCommand command) {

                // Builds a comma-separated list of parameter names, one for each selected
                // direction (entry, then exit). Each name is registered on the command with the
                // direction code as its value. Example: both flags set gives "field IN (pE,pS) ",
                // where each p is the sense parameter name followed by the suffix, "_" and the
                // code.
                string paramsSql = "";
                string virgule = "";

                if (this.MvtEntrees) {
                    // The suffix and code are appended to the base parameter name. Different
                    // suffixes give different names, so the clause can be built more than once on
                    // the same command.
                    string monParam = ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName + suffixeParamSql + "_" + StockCst.MvtStockSensCode.Entree;
                    SQLParameterHelper.SqlParameterAjouter(monParam, StockCst.MvtStockSensCode.Entree, command);
                    paramsSql = paramsSql + virgule + monParam;
                    virgule = ",";
                }

                if (this.MvtSorties) {
                    string monParam = ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName + suffixeParamSql + "_" + StockCst.MvtStockSensCode.Sortie;
                    // Exit is the last candidate, so the separator is not advanced after it.
                    SQLParameterHelper.SqlParameterAjouter(monParam, StockCst.MvtStockSensCode.Sortie, command);
                    paramsSql = paramsSql + virgule + monParam;
                }


                if (!string.IsNullOrEmpty(paramsSql)) {
                    // The trailing space lets callers append further SQL directly.
                    return nomChampSensMvt + " IN (" + paramsSql + ") ";
                }
                else {
                    // With no direction selected, the clause is always false, so the query returns
                    // no movement rather than all of them.
                    return "1=2";
                }
            }

            /// <summary>
            /// Renvoie la clause SQL (SQL Server) sur la nature des mouvements sélectionnées
            /// </summary>
            public string DonnerNatureMvtSql(string nomChampNatureMvt, string suffixeParamSql, bool estRegistreCaveAutonome, DataAccessCommand command) {

                // Collects one parameter name per selected movement nature. It registers each with
                // its nature code and joins them into an IN clause. Outside the autonomous cellar
                // register, sales and purchase documents count only when their selection mode is
                // not Tout. Flagged nature codes, inventories and depot transfers follow.
                string paramsSql = "";

                List<string> retNatureSql = new List<string>();

                // In the autonomous cellar register, the sales and purchase document natures are
                // never added by this block.
                if (!estRegistreCaveAutonome) {
                    if (this.AvecSelectionDocVenteHorsRCAAutonome != StockCst.EditionJournalStockAvanceTypeSelection.Tout) {
                        // When neither invoice nor delivery flag is set, AjouterSqlIn returns an
                        // empty string. That entry is filtered out at the join.
                        retNatureSql.Add(AjouterSqlIn(suffixeParamSql, command, (this.FactureVente || this.BLVente), StockCst.MvtStockNatureCode.DocVente));
                    }
                    if (this.AvecSelectionDocAchateHorsRCAAutonome != StockCst.EditionJournalStockAvanceTypeSelection.Tout) {
                        retNatureSql.Add(AjouterSqlIn(suffixeParamSql, command, (this.FactureAchat || this.BLAchat), StockCst.MvtStockNatureCode.DocAchat));
                    }
                }

                // Every flagged nature code is offered here, independent of the instance's own
                // flags.
                foreach (string curNatureCode in NatureMouvementStockEnum.GetFlagedDataValues()) {
                    // In C#, | binds tighter than &&, so this reads: code not empty AND (code
                    // differs from the AUTRES data value OR the register is autonomous). Empty
                    // codes are never added. The AUTRES code is added only in the autonomous
                    // register.
                    if (!EnumerableHelper.IsNullOrEmpty<char>(curNatureCode) && !string.Equals(curNatureCode, NatureMouvementStockEnum.AUTRES.GetDataValue(), StringComparison.OrdinalIgnoreCase) | estRegistreCaveAutonome) {
                        retNatureSql.Add(AjouterSqlIn(suffixeParamSql, command, true, curNatureCode));
                    }
                }

                if (this.Inventaires) {
                    // The flag is already true inside this if, so AjouterSqlIn always produces a
                    // parameter here. The same holds for transfers below.
                    retNatureSql.Add(AjouterSqlIn(suffixeParamSql, command, this.Inventaires, StockCst.MvtStockNatureCode.Inventaire));
                }

                if (this.TransfertsDepots) {
                    retNatureSql.Add(AjouterSqlIn(suffixeParamSql, command, this.TransfertsDepots, StockCst.MvtStockNatureCode.DocTrfDepot));
                }

                // Drops the empty strings returned for unselected natures, so no stray commas
                // reach the SQL.
                paramsSql = string.Join(",", retNatureSql.Where(item => !string.IsNullOrEmpty(item)));

                if (!string.IsNullOrEmpty(paramsSql)) {
                    return nomChampNatureMvt + " IN (" + paramsSql + ") ";
                }
                else {
                    // Nothing selected yields an always-false condition, matching
                    // DonnerSensMvtSql.
                    return "1=2";
                }
            }

            /// <summary>
            /// Returns "" and touches nothing when indicateurAjout is false. Otherwise it builds
            /// the parameter name from the nature base name, the suffix, "_" and the code,
            /// registers the code as that parameter's value on the command, and returns the name
            /// for use in an IN list.
            /// </summary>
            private static string AjouterSqlIn(string suffixeParamSql, DataAccessCommand command, bool indicateurAjout, string codeAjout) {
                string retNatureSql = "";
                if (indicateurAjout) {
                    retNatureSql = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + suffixeParamSql + "_" + codeAjout;
                    SQLParameterHelper.SqlParameterAjouter(retNatureSql, codeAjout, command);
                }
                return retNatureSql;
            }
        }

        #endregion

    }
}
