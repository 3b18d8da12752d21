// Missing from the first commit, written from its callers (part 014 CalculStockDAL, CalculStockServices, InventaireServices,
// Produits/SaisieFamArtService): the excise (ComptaMat) stock at a date, summed over the lines of the non-cancelled movements
// (GCComptaMat.MvtComptaMatDetail, entries "E" added, exits "S" taken off), and the lines added to an existing movement.
// The wine/alcohol lines carry the code of MvtComptaMatType.VinAlc, the oenological ones that of ProduitOenologique, as
// MvtComptaMatRules writes and reads them; the line kinds FamilleVA and ProduitOeno the callers name stand for those.
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class MvtComptaMatDAL
    {
        private const string VolumeSigne = "CASE WHEN MD.MvtComptaMatSensId = @SENSSORTIE THEN -MD.Volume ELSE MD.Volume END";

        private const string DepuisLignesNonAnnulees = " FROM GCComptaMat.MvtComptaMatDetail MD"
            + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId"
            + " WHERE MD.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DTFIN";

        /// <summary>
        /// The stock of the wine/alcohol lines matching the range (a null criterion matches a null column, or anything when
        /// GestionInutilisable; the state under seal only when ParamStockPhyBtParFisca; an end-of-season inventory being
        /// entered leaves the season-end lines out).
        /// </summary>
        public static BusinessResult<decimal> DonnerVolStockFinComptaMat(StockFinPlageDonnees plageDonnees)
        {
            var resultat = new BusinessResult<decimal>();
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = DonnerCommandPourRequeteVolStockFinComptaMat(session, plageDonnees, resultat))
                {
                    resultat.Value = LireSomme(command);
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>The command giving the stock of the range: one row (Volume), or one per degree (Volume, Degre) when StockParDegre.</summary>
        public static DataAccessCommand DonnerCommandPourRequeteVolStockFinComptaMat(DataAccessSession session, StockFinPlageDonnees plageDonnees, BusinessResult br)
        {
            Requires.NotNull(plageDonnees, nameof(plageDonnees));
            var criteres = new Dictionary<string, object>
            {
                { "VinAlcId", plageDonnees.VinAlcId },
                { "MillesimeId", plageDonnees.MillesimeId },
                { "ProduitId", plageDonnees.ProduitId },
                { "DetentionDroitId", plageDonnees.DetentionDroitId },
            };
            if (plageDonnees.ParamStockPhyBtParFisca && !string.IsNullOrEmpty(plageDonnees.EtatFiscalLogeId))
            {
                criteres.Add("EtatFiscalLogeId", plageDonnees.EtatFiscalLogeId);
            }
            if (plageDonnees.Centilisation != 0)
            {
                criteres.Add("Centilisation", plageDonnees.Centilisation);
            }
            if (plageDonnees.TypeCommercialisation.HasValue)
            {
                criteres.Add("TypeCommercialisation", plageDonnees.TypeCommercialisation.Value.GetDataValue());
            }
            return CommandeSomme(session, ParametreCst.MvtComptaMatType.VinAlc, plageDonnees.DateFin, plageDonnees.EntrFiscId,
                plageDonnees.CalculPourSaisieInventaireFinCpgEnCours, criteres, plageDonnees.GestionInutilisable, plageDonnees.StockParDegre ? "MD.Degre" : null);
        }

        /// <summary>The stock of the capsules of that type, colour, taxable category, size and packaging.</summary>
        public static BusinessResult<decimal> DonnerVolStockFinComptaMatCapsule(DateTime dtFin, Guid entrFiscId, string typeCapsuleId, string couleurCapsuleId, string categPdtImposableId, decimal centilisation, TypeConditionnementEnum typeConditionnement, bool calculPourSaisieInventaireFinCpgEnCours)
        {
            return SommerLignes(ParametreCst.MvtComptaMatType.Capsule, dtFin, entrFiscId, calculPourSaisieInventaireFinCpgEnCours, new Dictionary<string, object>
            {
                { "TypeCapsuleId", typeCapsuleId },
                { "CouleurCapsuleId", couleurCapsuleId },
                { "CategPdtImposableId", categPdtImposableId },
                { "Centilisation", centilisation },
                { "TypeConditionnementId", typeConditionnement.GetDataValue() },
            });
        }

        /// <summary>The stock of the derived product (lees, marc...) of that size.</summary>
        public static BusinessResult<decimal> DonnerVolStockFinComptaMatProduitDerive(DateTime dtFin, Guid entrFiscId, string produitDeriveId, decimal centilisation)
        {
            return SommerLignes(ParametreCst.MvtComptaMatType.ProduitDerive, dtFin, entrFiscId, false,
                new Dictionary<string, object> { { "ProduitDeriveId", produitDeriveId }, { "Centilisation", centilisation } });
        }

        /// <summary>The stock of the oenological product.</summary>
        public static BusinessResult<decimal> DonnerStockFinComptaMatProduitOeno(DateTime dtFin, Guid entrFiscId, Guid produitId)
        {
            return SommerLignes(ParametreCst.MvtComptaMatType.ProduitOenologique, dtFin, entrFiscId, false, new Dictionary<string, object> { { "ProduitId", produitId } });
        }

        /// <summary>
        /// The command giving the excise stock of the warehouse at dtFin for an inventory, one row per line kind (product, size,
        /// holding, state under seal when paramStockPhyBtParFisca, wine/alcohol, vintage, container) with what the inventory
        /// reads of the product and of its wine/alcohol; capsules per product, size, holding and taxable category.
        /// </summary>
        public static DataAccessCommand DonnerCommandPourRequeteStockComptaMat(DataAccessSession session, ParametreCst.MvtComptaMatType typeMouvement, DateTime dtFin, Guid entrFiscId, string detentionDroitId, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            var groupe = new List<string> { "MD.ProduitId", "MD.Centilisation", "MD.DetentionDroitId", "P.UniteStockId" };
            if (paramStockPhyBtParFisca)
            {
                groupe.Add("MD.EtatFiscalLogeId");
            }
            string colonnesEnPlus = string.Empty;
            if (typeMouvement == ParametreCst.MvtComptaMatType.Capsule)
            {
                groupe.Add("MD.CategPdtImposableId");
            }
            else
            {
                groupe.AddRange(new[] { "MD.VinAlcId", "MD.MillesimeId", "MD.TypeContenantId", "P.CondiProduitId", "P.EmbalProduitId", "P.FamPdtId", "P.CuveeId",
                    "P.TypeProduitId", "P.GestionStockLot", "P.Visibilite", "V.TypeVinAlcId", "V.QualiteAlcId", "V.EstMillesime", "V.DRMDematLibelleFiscalId" });
                colonnesEnPlus = ", SUM((" + VolumeSigne + ") * MD.Degre / 100) AS VolumeAP"
                    + ", CASE WHEN SUM(" + VolumeSigne + ") = 0 THEN 0 ELSE SUM((" + VolumeSigne + ") * MD.Degre) / SUM(" + VolumeSigne + ") END AS Degre";
            }
            string colonnes = string.Join(", ", groupe);
            string sql = "SELECT " + colonnes + ", SUM(" + VolumeSigne + ") AS Volume" + colonnesEnPlus + DepuisLignesNonAnnulees.Replace(" WHERE ",
                    " LEFT JOIN GCGestCom.Produit P ON P.DomaineId = MD.DomaineId AND P.Id = MD.ProduitId"
                    + " LEFT JOIN GCComptaMat.VinAlc V ON V.DomaineId = MD.DomaineId AND V.Id = MD.VinAlcId WHERE ")
                + " AND MD.TypeMvtId = @TYPEMVTID"
                + (string.IsNullOrEmpty(detentionDroitId) ? string.Empty : " AND MD.DetentionDroitId = @DETENTIONDROITID")
                + " GROUP BY " + colonnes;
            DataAccessCommand command = session.CreateSqlCommand(sql);
            ParametresCommuns(command, entrFiscId, dtFin);
            command.SetParam("TYPEMVTID", (typeMouvement == ParametreCst.MvtComptaMatType.FamilleVA ? ParametreCst.MvtComptaMatType.VinAlc : typeMouvement).GetDataValue());
            if (!string.IsNullOrEmpty(detentionDroitId))
            {
                command.SetParam("DETENTIONDROITID", detentionDroitId);
            }
            return command;
        }

        /// <summary>Adds one line to its (existing) movement.</summary>
        public static void AjouterDetail(MvtComptaMatDetail detail, BusinessResult br)
        {
            Requires.NotNull(detail, nameof(detail));
            if (detail.Id == Guid.Empty)
            {
                detail.Id = Guid.NewGuid();
            }
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.MvtComptaMatDetail", detail, ColonnesDetail);
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>The movement with its lines (null when none).</summary>
        public static MvtComptaMat ChargerMvtComptaMat(Guid mvtComptaMatId, BusinessResult br)
        {
            MvtComptaMat mvtComptaMat;
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                mvtComptaMat = Charger(session, mvtComptaMatId);
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return mvtComptaMat;
        }

        private static BusinessResult<decimal> SommerLignes(ParametreCst.MvtComptaMatType typeMvt, DateTime dtFin, Guid entrFiscId, bool sansFinCampagne, Dictionary<string, object> criteres)
        {
            var resultat = new BusinessResult<decimal>();
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = CommandeSomme(session, typeMvt, dtFin, entrFiscId, sansFinCampagne, criteres, false, null))
                {
                    resultat.Value = LireSomme(command);
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// SELECT SUM(signed volume) AS Volume [, groupe] over the lines of that type matching each criterion (column = value;
        /// a null value matches a null column, or is no criterion when nullSansCritere), grouped by groupe when given.
        /// </summary>
        private static DataAccessCommand CommandeSomme(DataAccessSession session, ParametreCst.MvtComptaMatType typeMvt, DateTime dtFin, Guid entrFiscId, bool sansFinCampagne, Dictionary<string, object> criteres, bool nullSansCritere, string groupe)
        {
            var sql = new StringBuilder("SELECT SUM(" + VolumeSigne + ") AS Volume").Append(groupe == null ? string.Empty : ", " + groupe)
                .Append(DepuisLignesNonAnnulees).Append(" AND MD.TypeMvtId = @TYPEMVTID");
            foreach (KeyValuePair<string, object> critere in criteres)
            {
                if (critere.Value != null || !nullSansCritere)
                {
                    sql.Append(" AND MD.").Append(critere.Key).Append(critere.Value == null ? " IS NULL" : " = @" + critere.Key.ToUpperInvariant());
                }
            }
            if (sansFinCampagne)
            {
                sql.Append(" AND MD.FinCampagne = 0");
            }
            if (groupe != null)
            {
                sql.Append(" GROUP BY ").Append(groupe);
            }
            DataAccessCommand command = session.CreateSqlCommand(sql.ToString());
            ParametresCommuns(command, entrFiscId, dtFin);
            command.SetParam("TYPEMVTID", typeMvt.GetDataValue());
            foreach (KeyValuePair<string, object> critere in criteres)
            {
                if (critere.Value != null)
                {
                    command.SetParam(critere.Key.ToUpperInvariant(), critere.Value);
                }
            }
            return command;
        }

        private static void ParametresCommuns(DataAccessCommand command, Guid entrFiscId, DateTime dtFin)
        {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ENTRFISCID", entrFiscId);
            command.SetParam("DTFIN", dtFin);
            command.SetParam("SENSSORTIE", ParametreCst.MvtComptaMatSens.Sortie.GetDataValue());
        }

        private static decimal LireSomme(DataAccessCommand command)
        {
            using (DataAccessReaderResult lecteur = command.ExecuteReader())
            {
                return lecteur.Read() ? lecteur.LitDataReader<decimal>("Volume", 0) : 0;
            }
        }
    }
}
