/*
 * Works out which fields a stock report query must fetch, and which extra movement-level fields a
 * journal needs. Column names from the edited, grouped and sorted lists pass through
 * DonnerNomChamp, which maps each name to a NomChampAvanceEnum value. Both the plain spelling and
 * the "Mvt"-suffixed spelling map to the same value, and unknown names give null and are dropped.
 * The journal constructor only preloads three complement fields. The column constructor fills
 * ListeChamps in first-seen order without duplicates, and it also fills the complement list from
 * the edited movement columns. RuptureStockInfo is a plain holder for one row's comparison keys
 * and identifiers.
 */
using System;
using System.Collections.Generic;

using Lanlavik.GC.GestionCom.Stock.Entities;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {
        #region Structure pour les executions sql

        private partial class StockResultatChampRequete
        {
            private List<StockResultatChampSql> _listeStockResultatChampSql = new List<StockResultatChampSql>();
            /// <summary>
            /// Holds fields in first-seen order: edited columns first, then grouped, then sorted,
            /// with each enum value stored once. It stays empty when the estJournal constructor is
            /// used.
            /// </summary>
            private List<NomChampAvanceEnum> _listeChamps = new List<NomChampAvanceEnum>();
            /// <summary>
            /// Holds movement-level fields for the journal. The estJournal constructor fills it
            /// with a fixed three, and ConstuiteListeChamps fills it from edited movement columns
            /// only; it never holds duplicates.
            /// </summary>
            private List<NomChampAvanceEnum> _listeChampsComplementlJournal = new List<NomChampAvanceEnum>();

            /// <summary>
            /// Construit la liste des champs à récupérer pour les états de stock
            /// </summary>
            public StockResultatChampRequete(bool estJournal)
            {
                // Le journal doit toujours afficher la Date, la Nature et la reference de la piece
                if (estJournal)
                {
                    // Adds the fields in the fixed order date, nature, piece reference. With
                    // estJournal false, both lists stay empty.
                    _listeChampsComplementlJournal.Add(NomChampAvanceEnum.DateMvt);
                    _listeChampsComplementlJournal.Add(NomChampAvanceEnum.NatureMvtLibMvt);
                    _listeChampsComplementlJournal.Add(NomChampAvanceEnum.RefPieceMvt);
                }
            }

            /// <summary>
            /// Construit la liste des champs à récupérer pour les états de stock
            /// </summary>
            public StockResultatChampRequete(
                List<ImpressionStockAvanceColonneAEditer> stockAvanceChampsAEditer,
                List<ImpressionStockAvanceColonneARegrouper> stockAvanceChampsARegrouper,
                List<string> stockAvanceChampsATrier)
            {
                // Any of the three lists may be null. A null list is skipped rather than rejected.
                ConstuiteListeChamps(stockAvanceChampsAEditer, stockAvanceChampsARegrouper, stockAvanceChampsATrier);
            }

            /// <summary>
            /// Liste des champs à récupérer pour l'état de stock
            /// </summary>
            public List<NomChampAvanceEnum> ListeChamps
            {
                get
                {
                    // Returns the same list instance the object fills, not a copy, so changes made
                    // by a caller are seen by this object too.
                    return this._listeChamps;
                }
            }

            /// <summary>
            /// Liste des champs complémentaires à récupérer pour le journal
            /// </summary>
            public List<NomChampAvanceEnum> ListeChampsComplementJournal
            {
                get
                {
                    // Also returns the live internal list. It is empty for a non-journal object
                    // built with the bool constructor.
                    return this._listeChampsComplementlJournal;
                }
            }

            /// <summary>
            /// Construit la liste des champs à partir des colonnes éditées, regroupées et triées
            /// </summary>
            private void ConstuiteListeChamps(
                List<ImpressionStockAvanceColonneAEditer> stockAvanceChampsAEditer,
                List<ImpressionStockAvanceColonneARegrouper> stockAvanceChampsARegrouper,
                List<string> stockAvanceChampsATrier)
            {
                NomChampAvanceEnum? nomChamp;

                // Edited columns are processed first, so their order decides the leading part of
                // ListeChamps.
                if (stockAvanceChampsAEditer != null)
                {
                    foreach (ImpressionStockAvanceColonneAEditer colonneAEditer in stockAvanceChampsAEditer)
                    {
                        // A name that DonnerNomChamp does not know returns null and is ignored
                        // without error.
                        nomChamp = DonnerNomChamp(colonneAEditer.NomColonne);
                        if (nomChamp.HasValue)
                        {
                            // The linear IndexOf check keeps the list free of duplicates. For
                            // example, editing "ArtCode" and later grouping by "ArtCodeMvt" both
                            // resolve to ProduitCode, which then appears once, at the edited
                            // column's position.
                            if (_listeChamps.IndexOf(nomChamp.Value) == -1)
                            {
                                _listeChamps.Add(nomChamp.Value);
                            }

                            // A movement-level field goes into both lists. Any other value matches
                            // no case and leaves the complement list untouched.
                            switch (nomChamp.Value)
                            {
                                case NomChampAvanceEnum.NatureMvtLibMvt:
                                case NomChampAvanceEnum.CommentaireMvt:
                                case NomChampAvanceEnum.DateMvt:
                                case NomChampAvanceEnum.DtSystemeMvt:
                                case NomChampAvanceEnum.RefPieceMvt:
                                case NomChampAvanceEnum.ClientCode:
                                case NomChampAvanceEnum.ClientNom:
                                case NomChampAvanceEnum.FournisseurCode:
                                case NomChampAvanceEnum.FournisseurNom:
                                case NomChampAvanceEnum.DegreMvt:
                                    // Deduplicates here as well, so two columns that resolve to
                                    // the same movement field, such as "CodeClientMvt" twice, add
                                    // ClientCode once.
                                    if (_listeChampsComplementlJournal.IndexOf(nomChamp.Value) == -1)
                                    {
                                        _listeChampsComplementlJournal.Add(nomChamp.Value);
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Grouped columns only extend ListeChamps. A movement field used only for grouping
                // does not reach the complement list.
                if (stockAvanceChampsARegrouper != null)
                {
                    foreach (ImpressionStockAvanceColonneARegrouper colonneARegrouper in stockAvanceChampsARegrouper)
                    {
                        nomChamp = DonnerNomChamp(colonneARegrouper.NomColonneARegrouper);
                        // Skips a value already added from the edited columns or an earlier
                        // grouping, so earlier positions are kept.
                        if (nomChamp.HasValue && _listeChamps.IndexOf(nomChamp.Value) == -1)
                        {
                            _listeChamps.Add(nomChamp.Value);
                        }
                    }
                }

                // Sort entries are plain column names rather than column objects, but they resolve
                // through the same mapping.
                if (stockAvanceChampsATrier != null)
                {
                    foreach (string colonneATrier in stockAvanceChampsATrier)
                    {
                        nomChamp = DonnerNomChamp(colonneATrier);
                        // Same rule as for grouping: a value is added to ListeChamps only, and
                        // only on first appearance.
                        if (nomChamp.HasValue && _listeChamps.IndexOf(nomChamp.Value) == -1)
                        {
                            _listeChamps.Add(nomChamp.Value);
                        }
                    }
                }
            }

            /// <summary>
            /// Donne le nom Champ en fonction du nom fourni
            /// </summary>
            public static NomChampAvanceEnum? DonnerNomChamp(string nomChamp)
            {
                // The match is exact and case-sensitive. A null or unlisted name falls to default
                // and yields null, which ConstuiteListeChamps treats as "no field".
                switch (nomChamp)
                {
                    case "SocieteCode":
                    case "SocieteCodeMvt":
                        return NomChampAvanceEnum.SocieteCode;
                    case "SocieteLib":
                    case "SocieteLibMvt":
                        return NomChampAvanceEnum.SocieteLib;
                        
                    case "DepotCode":
                    case "DepotCodeMvt":
                        return NomChampAvanceEnum.DepotCode;
                    case "DepotLib":
                    case "DepotLibMvt":
                        return NomChampAvanceEnum.DepotLib;

                    case "FamArtCode":
                    case "FamArtCodeMvt":
                        return NomChampAvanceEnum.FamArtCode;
                    case "FamArtLib":
                    case "FamArtLibMvt":
                        return NomChampAvanceEnum.FamArtLib;

                    // The "FamVA" column names resolve to the VinAlc enum values, not to values
                    // named after FamVA.
                    case "FamVACode":
                    case "FamVACodeMvt":
                        return NomChampAvanceEnum.VinAlcCode;
                    case "FamVALib":
                    case "FamVALibMvt":
                        return NomChampAvanceEnum.VinAlcLib;

                    // Both couleur spellings resolve to CouleurLib. The enum has no separate code
                    // value here.
                    case "FamVACouleur":
                    case "FamVACouleurMvt":
                        return NomChampAvanceEnum.CouleurLib;

                    case "INAOAppel":
                    case "INAOAppelMvt":
                        return NomChampAvanceEnum.INAOAppel;
                    case "INAODenom":
                    case "INAODenomMvt":
                        return NomChampAvanceEnum.INAODenom;

                    case "ArtCode":
                    case "ArtCodeMvt":
                        return NomChampAvanceEnum.ProduitCode;
                    case "ArtLibCourt":
                    case "ArtLibCourtMvt":
                        return NomChampAvanceEnum.ProduitLibCourt;
                    case "ArtLibLong":
                    case "ArtLibLongMvt":
                        return NomChampAvanceEnum.ProduitLibLong;
                    // Only the plain spelling exists for ArtId, so "ArtIdMvt" would yield null.
                    case "ArtId":
                        return NomChampAvanceEnum.ProduitId;

                    case "CondiCode":
                    case "CondiCodeMvt":
                        return NomChampAvanceEnum.CondiCode;
                    case "CondiLib":
                    case "CondiLibMvt":
                        return NomChampAvanceEnum.CondiLib;

                    case "Millesime":
                    case "MillesimeMvt":
                        return NomChampAvanceEnum.MillesimeCode;
                    // Like ArtId, MillesimeId has no "Mvt" spelling. The vintage code uses
                    // MillesimeCode from the two names above.
                    case "MillesimeId":
                        return NomChampAvanceEnum.MillesimeId;

                    case "CuveeLib":
                    case "CuveeLibMvt":
                        return NomChampAvanceEnum.CuveeLib;
                    case "CuveeCodeCompo":
                    case "CuveeCodeCompoMvt":
                        return NomChampAvanceEnum.CuveeCode;

                    // Both lot code spellings resolve to NrLot, not to a value named LotCode.
                    case "LotCode":
                    case "LotCodeMvt":
                        return NomChampAvanceEnum.NrLot;

                    case "LotDtTirage":
                    case "LotDtTirageMvt":
                        return NomChampAvanceEnum.LotDtTirage;

                    case "LotTypeCommercialisationLib":
                    case "LotTypeCommercialisationLibMvt":
                        return NomChampAvanceEnum.LotTypeCommercialisationLib;

                    // Only the plain spelling is mapped for this field.
                    case "LotTypeCommercialisationComptamatADate":
                        return NomChampAvanceEnum.LotTypeCommercialisationComptamatADate;

                    // "Degre" and "ArtDegreMvt" resolve to Degre. "DegreMvt" resolves to the
                    // separate DegreMvt value, and only DegreMvt is in the journal complement set.
                    case "Degre":
                    case "ArtDegreMvt":
                        return NomChampAvanceEnum.Degre;
                    case "DegreMvt":
                        return NomChampAvanceEnum.DegreMvt;

                    case "Emplacement":
                    case "EmplacementMvt":
                        return NomChampAvanceEnum.EmplacementLib;

                    case "EtatFiscLib":
                    case "EtatFiscLibMvt":
                        return NomChampAvanceEnum.EtatFiscLib;
                    case "DetDroitLib":
                    case "DetDroitLibMvt":
                        return NomChampAvanceEnum.DetDroitLib;

                    case "UniteStock":
                    case "UniteStockMvt":
                        return NomChampAvanceEnum.UniteStockLib;

                    // These movement fields have only their "Mvt" spelling. Each of the resulting
                    // values belongs to the journal complement set in ConstuiteListeChamps.
                    case "NatureMvtLibMvt":
                        return NomChampAvanceEnum.NatureMvtLibMvt;
                    case "CommentaireMvt":
                        return NomChampAvanceEnum.CommentaireMvt;
                    case "DateMvt":
                        return NomChampAvanceEnum.DateMvt;
                    case "DtSystemeMvt":
                        return NomChampAvanceEnum.DtSystemeMvt;
                    case "RefPieceMvt":
                        return NomChampAvanceEnum.RefPieceMvt;
                    // The client and supplier column names put Code/Nom before the party name, the
                    // reverse of the enum names they resolve to.
                    case "CodeClientMvt":
                        return NomChampAvanceEnum.ClientCode;
                    case "NomClientMvt":
                        return NomChampAvanceEnum.ClientNom;
                    case "CodeFournisseurMvt":
                        return NomChampAvanceEnum.FournisseurCode;
                    case "NomFournisseurMvt":
                        return NomChampAvanceEnum.FournisseurNom;
                    // Centilisation has both spellings but, unlike the movement fields above, it
                    // is not in the journal complement set.
                    case "Centilisation":
                    case "CentilisationMvt":
                        return NomChampAvanceEnum.Centilisation;

                    case "EtatFiscCode":
                    case "EtatFiscCodeMvt":
                        return NomChampAvanceEnum.EtatFiscCode;
                    case "DetDroitCode":
                    case "DetDroitCodeMvt":
                        return NomChampAvanceEnum.DetDroitCode;
                    case "UniteStockCode":
                    case "UniteStockCodeMvt":
                        return NomChampAvanceEnum.UniteStockCode;

                    // Code and label names collapse to the single CarNCode value. A report that
                    // edits both "Car1Code" and "Car1Lib" therefore gets one Car1Code entry. The
                    // same holds for criteria 2 to 9.
                    case "Car1Code":
                    case "Car1CodeMvt":
                    case "Car1Lib":
                    case "Car1LibMvt":
                        return NomChampAvanceEnum.Car1Code;
                    case "Car2Code":
                    case "Car2CodeMvt":
                    case "Car2Lib":
                    case "Car2LibMvt":
                        return NomChampAvanceEnum.Car2Code;
                    case "Car3Code":
                    case "Car3CodeMvt":
                    case "Car3Lib":
                    case "Car3LibMvt":
                        return NomChampAvanceEnum.Car3Code;
                    case "Car4Code":
                    case "Car4CodeMvt":
                    case "Car4Lib":
                    case "Car4LibMvt":
                        return NomChampAvanceEnum.Car4Code;
                    case "Car5Code":
                    case "Car5CodeMvt":
                    case "Car5Lib":
                    case "Car5LibMvt":
                        return NomChampAvanceEnum.Car5Code;
                    case "Car6Code":
                    case "Car6CodeMvt":
                    case "Car6Lib":
                    case "Car6LibMvt":
                        return NomChampAvanceEnum.Car6Code;
                    case "Car7Code":
                    case "Car7CodeMvt":
                    case "Car7Lib":
                    case "Car7LibMvt":
                        return NomChampAvanceEnum.Car7Code;
                    case "Car8Code":
                    case "Car8CodeMvt":
                    case "Car8Lib":
                    case "Car8LibMvt":
                        return NomChampAvanceEnum.Car8Code;
                    case "Car9Code":
                    case "Car9CodeMvt":
                    case "Car9Lib":
                    case "Car9LibMvt":
                        return NomChampAvanceEnum.Car9Code;

                    // These identifier and code fields are only reachable through their "Mvt"
                    // spelling. Their plain forms yield null.
                    case "MvtComptaMatIdMvt":
                        return NomChampAvanceEnum.MvtComptaMatId;
                    case "MvtStockIdMvt":
                        return NomChampAvanceEnum.MvtStockId;
                    case "EtatFiscIdMvt":
                        return NomChampAvanceEnum.EtatFiscIdMvt;
                    case "NatureCodeMvt":
                        return NomChampAvanceEnum.NatureCode;
                    case "SensCodeMvt":
                        return NomChampAvanceEnum.SensCode;

                    // Each capsule attribute accepts both spellings and resolves to its own enum
                    // value.
                    case "CentilisationCapsule":
                    case "CentilisationCapsuleMvt":
                        return NomChampAvanceEnum.CentilisationCapsule;
                    case "CouleurCapsule":
                    case "CouleurCapsuleMvt":
                        return NomChampAvanceEnum.CouleurCapsule;
                    case "TypeCapsule":
                    case "TypeCapsuleMvt":
                        return NomChampAvanceEnum.TypeCapsule;
                    // Any other name, including the empty string, returns null.
                    default:
                        return null;
                }

            }
        }


        /// <summary>
        /// Carries the values of one row: a Guid and a label for comparison, product and lot
        /// identifiers, and nullable MillesimeId and four nullable criteria. It has no behaviour of
        /// its own.
        /// </summary>
        private class RuptureStockInfo
        {
            /// <summary>
            /// ChampAComparer and LibAComparer are set independently. Nothing here keeps them
            /// consistent with each other.
            /// </summary>
            public Guid ChampAComparer;
            public string LibAComparer;
            public Guid ProduitId;
            /// <summary>
            /// Nullable, unlike ProduitId and LotId, so a row may carry no MillesimeId.
            /// </summary>
            public Guid? MillesimeId;
            public Guid LotId;
            /// <summary>
            /// The four criteria are nullable Guids. Null is a distinct value from any Guid,
            /// including Guid.Empty.
            /// </summary>
            public Guid? Crit1;
            public Guid? Crit2;
            public Guid? Crit3;
            public Guid? Crit4;
            public RuptureStockInfoJournalAvance RuptureStockInfoAvance; // pour l'avancé
        }

        #endregion

        
    }
}
