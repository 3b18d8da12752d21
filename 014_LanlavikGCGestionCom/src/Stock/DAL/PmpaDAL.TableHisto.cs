// Missing from the first commit, written from its callers (PmpaService: real-time PMPA, valuation history, stock valuation
// and valued stock editions): the reads and writes of GCGestCom.PMPATempsReel and GCGestCom.PMPAHistoValorisation. No file
// shows the history's other columns: chosen PMPAHistoValorisation's property names, its recalculation state stored as the
// enum's data value. A history row whose state is not Aucun is still to recalculate; saving a recalculated row marks the next
// row of the same stock line (JourActuel) so the valuation walks forward date by date.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class PmpaDAL
    {
        private const string TableHisto = "GCGestCom.PMPAHistoValorisation";

        private const string CriteresLigne = "CondiProduitId, MillesimeId, CuveeId, EtatFiscalLogeId";

        private static readonly string[] ColonnesHisto =
        {
            "Id", "Dt", "DepotId", "SocieteId", "ProduitId", "VinAlcId", "CondiProduitId", "MillesimeId", "CuveeId", "EtatFiscalLogeId", "Pmpa",
            "PmpaHorsInvValo", "StockDebutQt", "PmpaDebut", "StockFinQt"
        };

        /// <summary>The stock line's real-time PMPA (of the exercise when one is given; 0 when the line has none).</summary>
        public static double DonnerPMPATempsReel(Guid? exerciceId, CriteresCalculPMPA criteres, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                object pmpa = Scalaire(session, "SELECT TOP 1 Pmpa FROM GCGestCom.PMPATempsReel WHERE " + WhereCriteres
                    + (exerciceId.HasValue ? " AND ExerciceId = @EXERCICEID" : " AND ExerciceId IS NULL"), criteres, EntiteSql.P("ExerciceId", exerciceId));
                Terminer(session, br);
                return pmpa == null ? 0d : Convert.ToDouble(pmpa);
            }
        }

        /// <summary>The stock line's latest history row on or before dt (null when there is none).</summary>
        public static PMPAHistoValorisation DonnerPMPAHistoValorisation(DateTime dt, CriteresCalculPMPA criteres, BusinessResult br)
        {
            return LireHisto(" AND Dt <= @DT AND " + WhereCriteres + " ORDER BY Dt DESC", criteres, dt, br).FirstOrDefault();
        }

        /// <summary>
        /// For each stock line, its latest history row on or before dt: as it is when historiqueExistant, otherwise a new row
        /// dated dt carrying on from it (from zero when the line has none), to recalculate.
        /// </summary>
        public static BusinessResult<List<PMPAHistoValorisation>> DonnerPMPAHistoValorisation(DateTime dt, List<CriteresCalculPMPA> listeCriteres, bool historiqueExistant)
        {
            var retour = new BusinessResult<List<PMPAHistoValorisation>> { Value = new List<PMPAHistoValorisation>() };
            foreach (CriteresCalculPMPA criteres in listeCriteres)
            {
                PMPAHistoValorisation histo = DonnerPMPAHistoValorisation(dt, criteres, retour);
                if (historiqueExistant)
                {
                    if (histo != null)
                    {
                        retour.Value.Add(histo);
                    }
                    continue;
                }
                retour.Value.Add(new PMPAHistoValorisation
                {
                    Id = Guid.NewGuid(), Dt = dt, SocieteId = criteres.SocieteId, DepotId = criteres.DepotId, ProduitId = criteres.ProduitId,
                    CondiProduitId = criteres.CondiProduitId, MillesimeId = criteres.MillesimeId, CuveeId = criteres.CuveeId,
                    EtatFiscalLogeId = criteres.EtatFiscalLogeId, VinAlcId = histo != null ? histo.VinAlcId : null,
                    StockDebutQt = histo != null ? histo.StockFinQt : 0d, PmpaDebut = histo != null ? histo.Pmpa : 0d,
                    Pmpa = histo != null ? histo.Pmpa : 0d, PmpaHorsInvValo = histo != null ? histo.Pmpa : 0d,
                    StockFinQt = histo != null ? histo.StockFinQt : 0d, EtatRecalculPmpaId = StockCst.EtatRecalculPmpa.NouvelEnreg
                });
            }
            return retour;
        }

        /// <summary>For each stock line, the quantity entered from dtDebut (excluded) to dtFin (excluded) and its weighted price.</summary>
        public static BusinessResult<List<PMPAHistoValorisation>> DonnerCumulEntreeSurExerciceAvantDate(List<CriteresCalculPMPA> listeCriteres, DateTime dtDebut, DateTime dtFin)
        {
            var retour = new BusinessResult<List<PMPAHistoValorisation>> { Value = new List<PMPAHistoValorisation>() };
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                foreach (CriteresCalculPMPA criteres in listeCriteres)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("SELECT SUM(Quantite) AS Quantite, SUM(Quantite * PrixUnitaire) AS Valeur"
                        + " FROM GCGestCom.MvtStockDetail WHERE MvtStockSensId = @SENS AND Dt > @DTDEBUT AND Dt < @DTFIN AND " + WhereCriteres))
                    {
                        RenseignerCriteres(command, criteres, null);
                        command.SetParam("SENS", StockCst.MvtStockSensCode.Entree);
                        command.SetParam("DTDEBUT", dtDebut);
                        command.SetParam("DTFIN", dtFin);
                        using (DataAccessReaderResult lecteur = command.ExecuteReader())
                        {
                            double quantite = lecteur.Read() ? lecteur.GetValue<double>("Quantite") : 0d;
                            if (quantite != 0d)
                            {
                                retour.Value.Add(new PMPAHistoValorisation
                                {
                                    Id = Guid.NewGuid(), Dt = dtFin, SocieteId = criteres.SocieteId, DepotId = criteres.DepotId, ProduitId = criteres.ProduitId,
                                    CondiProduitId = criteres.CondiProduitId, MillesimeId = criteres.MillesimeId, CuveeId = criteres.CuveeId,
                                    EtatFiscalLogeId = criteres.EtatFiscalLogeId, StockFinQt = quantite, Pmpa = lecteur.GetValue<double>("Valeur") / quantite
                                });
                            }
                        }
                    }
                }
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>The stock lines an option change makes to recalculate: every line holding a real-time PMPA.</summary>
        public static BusinessResult<List<CriteresCalculPMPA>> DonnerListeCritereARecalculerPourChangementOptionStock(StockCst.ChangementOptionStockEtPMP changementOption, ParamStock paramStock)
        {
            var retour = new BusinessResult<List<CriteresCalculPMPA>>();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                retour.Value = EntiteSql.Lire(session, "SELECT DISTINCT SocieteId, DepotId, ProduitId, " + CriteresLigne + " FROM GCGestCom.PMPATempsReel WHERE DomaineId = @DOMAINEID",
                    null, lecteur => EntiteSql.Renseigner(new CriteresCalculPMPA(), lecteur,
                        new[] { "SocieteId", "DepotId", "ProduitId", "CondiProduitId", "MillesimeId", "CuveeId", "EtatFiscalLogeId" }));
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>Deletes the real-time PMPA of these stock lines (of every line when null).</summary>
        public static BusinessResult EffacerPmpaTempsReel(List<CriteresCalculPMPA> listeCriteres, StockCst.ChangementOptionStockEtPMP changementOption)
        {
            return Effacer("GCGestCom.PMPATempsReel", listeCriteres);
        }

        /// <summary>Deletes the valuation history of these stock lines (of every line when null).</summary>
        public static BusinessResult EffacerPmpaHistoValorisation(List<CriteresCalculPMPA> listeCriteres, StockCst.ChangementOptionStockEtPMP changementOption)
        {
            return Effacer(TableHisto, listeCriteres);
        }

        /// <summary>
        /// Starts the history again: one row per stock line (of these lines, or of every line of the stock movements when null)
        /// at the line's first movement, to recalculate from there.
        /// </summary>
        public static BusinessResult InitialiserPmpaHistoValorisation(List<CriteresCalculPMPA> listeCriteres, ParamStock paramStock, StockCst.ChangementOptionStockEtPMP changementOption)
        {
            var retour = new BusinessResult();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                string insertion = "INSERT INTO " + TableHisto + " (DomaineId, Id, Dt, SocieteId, DepotId, ProduitId, " + CriteresLigne
                    + ", Pmpa, PmpaHorsInvValo, StockDebutQt, PmpaDebut, StockFinQt, EtatRecalculPmpaId) SELECT @DOMAINEID, NEWID(), MIN(Dt), SocieteId, DepotId, ProduitId, "
                    + CriteresLigne + ", 0, 0, 0, 0, 0, @ETAT FROM GCGestCom.MvtStockDetail WHERE DomaineId = @DOMAINEID";
                const string groupe = " GROUP BY SocieteId, DepotId, ProduitId, " + CriteresLigne;
                string etat = EnumHelper.GetDataValue(StockCst.EtatRecalculPmpa.NouvelEnreg);
                if (listeCriteres == null)
                {
                    EntiteSql.Executer(session, insertion + groupe, EntiteSql.P("Etat", etat));
                }
                else
                {
                    foreach (CriteresCalculPMPA criteres in listeCriteres)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(insertion + " AND " + WhereCriteres + groupe))
                        {
                            RenseignerCriteres(command, criteres, null);
                            command.SetParam("ETAT", etat);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>The earliest date of the history still to recalculate (null when it is up to date).</summary>
        public static BusinessResult<DateTime?> DonnerPremiereDatePmpARecalculer()
        {
            var retour = new BusinessResult<DateTime?>();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                object dt = EntiteSql.Scalaire(session, "SELECT MIN(Dt) FROM " + TableHisto + " WHERE DomaineId = @DOMAINEID AND EtatRecalculPmpaId <> @AUCUN", AucunParametre());
                retour.Value = dt == null ? (DateTime?)null : Convert.ToDateTime(dt);
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>
        /// The history rows of the earliest date still to recalculate (none when up to date), those to recalculate given first the
        /// stock (quantity and PMPA) their line ended the previous row with.
        /// </summary>
        public static BusinessResult<List<PMPAHistoValorisation>> DonnerPremiereDatePmpHistoValorisationARecalculerEtMajStockDebut()
        {
            var retour = new BusinessResult<List<PMPAHistoValorisation>> { Value = new List<PMPAHistoValorisation>() };
            BusinessResult<DateTime?> dt = DonnerPremiereDatePmpARecalculer();
            retour.Merge(dt);
            if (!retour.IsSuccess || !dt.Value.HasValue)
            {
                return retour;
            }
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                Dictionary<string, object> parametres = AucunParametre();
                parametres["Dt"] = dt.Value.Value;
                EntiteSql.Executer(session, "UPDATE H SET StockDebutQt = ISNULL(P.StockFinQt, 0), PmpaDebut = ISNULL(P.Pmpa, 0) FROM " + TableHisto + " H"
                    + " OUTER APPLY (SELECT TOP 1 StockFinQt, Pmpa FROM " + TableHisto + " P WHERE P.DomaineId = H.DomaineId AND P.SocieteId = H.SocieteId"
                    + " AND P.DepotId = H.DepotId AND P.ProduitId = H.ProduitId AND " + MemeLigne("P", "H") + " AND P.Dt < H.Dt ORDER BY P.Dt DESC) P"
                    + " WHERE H.DomaineId = @DOMAINEID AND H.Dt = @DT AND H.EtatRecalculPmpaId <> @AUCUN", parametres);
                retour.Value = EntiteSql.Lire(session, "SELECT * FROM " + TableHisto + " WHERE DomaineId = @DOMAINEID AND Dt = @DT", parametres, LireHisto);
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>Writes the recalculated rows (a new row is inserted), sets them done and marks the next row of each line to recalculate.</summary>
        public static BusinessResult SauverPmpHistoValorisation(List<PMPAHistoValorisation> listePmpaHisto)
        {
            var retour = new BusinessResult();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                foreach (PMPAHistoValorisation histo in listePmpaHisto.Where(h => h.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.Aucun))
                {
                    Dictionary<string, object> valeurs = EntiteSql.Valeurs(histo, ColonnesHisto);
                    valeurs["EtatRecalculPmpaId"] = EnumHelper.GetDataValue(StockCst.EtatRecalculPmpa.Aucun);
                    if (Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM " + TableHisto + " WHERE DomaineId = @DOMAINEID AND Id = @ID", EntiteSql.P("Id", histo.Id))) == 0)
                    {
                        EntiteSql.Inserer(session, TableHisto, valeurs);
                    }
                    else
                    {
                        EntiteSql.Modifier(session, TableHisto, valeurs);
                    }
                    valeurs["Etat"] = EnumHelper.GetDataValue(StockCst.EtatRecalculPmpa.JourActuel);
                    EntiteSql.Executer(session, "UPDATE " + TableHisto + " SET EtatRecalculPmpaId = @ETAT WHERE Id = (SELECT TOP 1 N.Id FROM " + TableHisto + " N"
                        + " WHERE N.DomaineId = @DOMAINEID AND N.SocieteId = @SOCIETEID AND N.DepotId = @DEPOTID AND N.ProduitId = @PRODUITID AND "
                        + MemeLigne("N", null) + " AND N.Dt > @DT ORDER BY N.Dt)", valeurs);
                }
                Terminer(session, retour);
            }
            return retour;
        }

        /// <summary>Once the valuation is over, the real-time PMPA of each line becomes that of its latest history row.</summary>
        public static BusinessResult MettreAJourPmpTempsReelApresValorisation(ParamStock paramStock)
        {
            var retour = new BusinessResult();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                EntiteSql.Executer(session, "UPDATE T SET Pmpa = H.Pmpa FROM GCGestCom.PMPATempsReel T CROSS APPLY (SELECT TOP 1 Pmpa FROM " + TableHisto + " H"
                    + " WHERE H.DomaineId = T.DomaineId AND H.SocieteId = T.SocieteId AND H.DepotId = T.DepotId AND H.ProduitId = T.ProduitId AND " + MemeLigne("H", "T")
                    + " ORDER BY H.Dt DESC) H WHERE T.DomaineId = @DOMAINEID", null);
                Terminer(session, retour);
            }
            return retour;
        }

        public static BusinessResult<List<Fabrication>> DonnerListeFabricationsDepuisNrPiece(List<int> listeNrPiece)
        {
            var retour = new BusinessResult<List<Fabrication>>();
            retour.Value = FabricationDAL.ChargerListeParNrPiece(listeNrPiece, retour);
            return retour;
        }

        public static BusinessResult<List<Habillage>> DonnerListeHabillagesDepuisNrPiece(List<int> listeNrPiece)
        {
            var retour = new BusinessResult<List<Habillage>>();
            retour.Value = HabillageDAL.ChargerListeParNrPiece(listeNrPiece, retour);
            return retour;
        }

        /// <summary>The bottlings of these piece numbers (their ids read, then loaded whole by MisesBtDAL).</summary>
        public static BusinessResult<List<MisesBt>> DonnerListeMisesBtDepuisNrPiece(List<int> listeNrPiece)
        {
            var ids = new BusinessResult<List<Guid>>();
            ids.Value = LireIdsParNrPiece("GCGestCom.MiseBt", listeNrPiece, ids);
            if (!ids.IsSuccess)
            {
                var echec = new BusinessResult<List<MisesBt>> { Value = new List<MisesBt>() };
                echec.Merge(ids);
                return echec;
            }
            return MisesBtDAL.ChargerParListeId(ids.Value);
        }

        /// <summary>The lines of the inventories of these piece numbers.</summary>
        public static BusinessResult<List<InventaireDetail>> DonnerListeInventaireDetailPourValorisation(List<int> listeNrPieceInventaire)
        {
            var retour = new BusinessResult<List<InventaireDetail>> { Value = new List<InventaireDetail>() };
            foreach (Guid inventaireId in LireIdsParNrPiece("GCGestCom.Inventaire", listeNrPieceInventaire, retour))
            {
                Guid? suivant = null;
                do
                {
                    BusinessResult<List<InventaireDetail>> page = InventaireDAL.ChargerListeInventaireDetail(inventaireId, suivant, out suivant);
                    retour.Merge(page);
                    if (!retour.IsSuccess)
                    {
                        return retour;
                    }
                    retour.Value.AddRange(page.Value);
                }
                while (suivant.HasValue);
            }
            return retour;
        }

        /// <summary>Each printed line's price: its stock line's PMPA on the edition's end date (or its real-time PMPA).</summary>
        public static void DonnerPmpaPourEditionValorise(StockCst.TypeEditionSimplifieeStockEnum typeEdition, List<ImpressionStockIterationARTICLE> donneesAImprimer,
            ImpressionStockCritereFiltre critereFiltre, ImpressionStockOptions options, BusinessResult br)
        {
            RenseignerPrixEdition(donneesAImprimer, br, "SELECT TOP 1 Pmpa FROM " + TableHisto + " WHERE " + WhereCriteres + " AND Dt <= ISNULL(@DT, Dt) ORDER BY Dt DESC",
                "SELECT TOP 1 Pmpa FROM GCGestCom.PMPATempsReel WHERE " + WhereCriteres + " ORDER BY ExerciceId DESC", critereFiltre);
        }

        /// <summary>Each printed line's cost price: the unit price of its stock line's latest entry on or before the edition's end date.</summary>
        public static void DonnerPrixRevientPourEditionValorise(StockCst.TypeEditionSimplifieeStockEnum typeEdition, List<ImpressionStockIterationARTICLE> donneesAImprimer,
            ImpressionStockCritereFiltre critereFiltre, ImpressionStockOptions options, BusinessResult br)
        {
            RenseignerPrixEdition(donneesAImprimer, br, "SELECT TOP 1 PrixUnitaire FROM GCGestCom.MvtStockDetail WHERE " + WhereCriteres
                + " AND MvtStockSensId = @SENS AND Dt <= ISNULL(@DT, Dt) ORDER BY Dt DESC", null, critereFiltre);
        }

        /// <summary>Whether a real-time PMPA other than zero exists.</summary>
        public static bool ExisterPMP(BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                bool existe = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.PMPATempsReel WHERE DomaineId = @DOMAINEID AND Pmpa <> 0", null)) > 0;
                Terminer(session, br);
                return existe;
            }
        }

        private static void RenseignerPrixEdition(List<ImpressionStockIterationARTICLE> donneesAImprimer, BusinessResult br, string requete, string requeteSinon,
            ImpressionStockCritereFiltre critereFiltre)
        {
            using (var session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                foreach (ImpressionStockIterationARTICLE ligne in donneesAImprimer)
                {
                    var criteres = new CriteresCalculPMPA
                    {
                        SocieteId = ligne.SocieteId, DepotId = ligne.DepotId, ProduitId = ligne.ProduitId, CondiProduitId = ligne.CondiProduitId,
                        MillesimeId = ligne.MillesimeId, CuveeId = ligne.CuveeId
                    };
                    object prix = Scalaire(session, requete, criteres, EntiteSql.P("Dt", critereFiltre == null ? null : critereFiltre.DateFin, "Sens", StockCst.MvtStockSensCode.Entree));
                    if (prix == null && requeteSinon != null)
                    {
                        prix = Scalaire(session, requeteSinon, criteres, null);
                    }
                    ligne.PrixProduit = prix == null ? (double?)null : Convert.ToDouble(prix);
                }
                Terminer(session, br);
            }
        }

        private static object Scalaire(DataAccessSession session, string requete, CriteresCalculPMPA criteres, IDictionary<string, object> parametres)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(requete))
            {
                RenseignerCriteres(command, criteres, null);
                foreach (var parametre in parametres ?? new Dictionary<string, object>())
                {
                    if (command.Parameters.Contains(parametre.Key.ToUpperInvariant()))
                    {
                        command.Parameters[parametre.Key.ToUpperInvariant()].Value = parametre.Value ?? DBNull.Value;
                    }
                    else
                    {
                        command.SetParam(parametre.Key.ToUpperInvariant(), parametre.Value);
                    }
                }
                object resultat = command.ExecuteScalar().CommandResult;
                return resultat is DBNull ? null : resultat;
            }
        }

        private static List<PMPAHistoValorisation> LireHisto(string filtre, CriteresCalculPMPA criteres, DateTime dt, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                var liste = new List<PMPAHistoValorisation>();
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 * FROM " + TableHisto + " WHERE 1 = 1" + filtre))
                {
                    RenseignerCriteres(command, criteres, null);
                    command.SetParam("DT", dt);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LireHisto(lecteur));
                        }
                    }
                }
                Terminer(session, br);
                return liste;
            }
        }

        private static PMPAHistoValorisation LireHisto(DataAccessReaderResult lecteur)
        {
            PMPAHistoValorisation histo = EntiteSql.Renseigner(new PMPAHistoValorisation(), lecteur, ColonnesHisto);
            StockCst.EtatRecalculPmpa etat;
            EnumHelper.Parse(lecteur.GetStringValue("EtatRecalculPmpaId"), out etat);
            histo.EtatRecalculPmpaId = etat;
            return histo;
        }

        private static BusinessResult Effacer(string table, List<CriteresCalculPMPA> listeCriteres)
        {
            var retour = new BusinessResult();
            using (var session = new GCDataAccessSession(retour, typeof(PmpaDAL)))
            {
                if (listeCriteres == null)
                {
                    EntiteSql.Executer(session, "DELETE FROM " + table + " WHERE DomaineId = @DOMAINEID", null);
                }
                else
                {
                    foreach (CriteresCalculPMPA criteres in listeCriteres)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM " + table + " WHERE " + WhereCriteres))
                        {
                            RenseignerCriteres(command, criteres, null);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                Terminer(session, retour);
            }
            return retour;
        }

        private static List<Guid> LireIdsParNrPiece(string table, List<int> listeNrPiece, BusinessResult br)
        {
            var ids = new List<Guid>();
            using (var session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                foreach (int nrPiece in listeNrPiece.Distinct())
                {
                    ids.AddRange(EntiteSql.Lire(session, "SELECT Id FROM " + table + " WHERE DomaineId = @DOMAINEID AND NrPiece = @NRPIECE",
                        EntiteSql.P("NrPiece", nrPiece), lecteur => lecteur.GetGuidValue("Id")));
                }
                Terminer(session, br);
            }
            return ids;
        }

        /// <summary>Same packaging, vintage, cuvée and fiscal state in both aliases (in a as in the parameters when b is null).</summary>
        private static string MemeLigne(string a, string b)
        {
            return string.Join(" AND ", CriteresLigne.Split(new[] { ", " }, StringSplitOptions.None).Select(c => string.Format(
                "ISNULL(CAST({0}.{1} AS NVARCHAR(50)), '') = ISNULL(CAST({2} AS NVARCHAR(50)), '')", a, c, b == null ? "@" + c.ToUpperInvariant() : b + "." + c)));
        }

        private static Dictionary<string, object> AucunParametre()
        {
            return EntiteSql.P("Aucun", EnumHelper.GetDataValue(StockCst.EtatRecalculPmpa.Aucun));
        }

        private static void Terminer(DataAccessSession session, BusinessResult br)
        {
            if (br.IsSuccess)
            {
                session.Complete();
            }
        }
    }
}
