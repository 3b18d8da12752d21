// Missing from the first commit, written from its callers (HabillageService, PmpaService; MutageDAL names it for its session):
// the dressings in GCGestCom.Habillage, their lines in GCGestCom.HabillageDetail (HabillageId, PdtUtiliseProduitId,
// CondiUtiliseProduitId, PdtUtiliseLotId, MillesimeId, CuveeId, QtUtilise, PdtHabilleProduitId, PdtHabilleLotId, QtHabille,
// PuHabille, MvtStockInstructionId: the columns the other DALs read), their supplies in GCGestCom.HabillageFourniture
// (HabillageDetailId, DepotId, ProduitId, LotId, UniteStockId, Quantite, TiersId, Pmpa) and the link to a manufacturing order
// in GCGestCom.OrdreFabricationHabillage. No file shows the other columns: chosen the properties' names, with the
// PdtUtilise/PdtHabille prefixes of the SQL parameters (ParametresSQLStock.HabillageDetail).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static class HabillageDAL
    {
        private static readonly string[] Colonnes = { "Id", "MvtStockId", "MvtComptaMatId", "NrPiece", "Commentaire", "Dt", "DtSysteme", "SocieteId", "DepotId" };

        private static readonly Dictionary<string, string> ColonnesDetail = new Dictionary<string, string>
        {
            { "Id", "Id" }, { "ClientId", "ClientId" }, { "ProduitUtiliseId", "PdtUtiliseProduitId" }, { "CondiUtiliseId", "CondiUtiliseProduitId" },
            { "MillesimeUtiliseId", "MillesimeId" }, { "CuveeUtiliseId", "CuveeId" }, { "LotUtiliseId", "PdtUtiliseLotId" },
            { "EmplacementUtiliseId", "PdtUtiliseEmplacementId" }, { "NomencUtiliseId", "PdtUtiliseNomenclatureId" },
            { "UniteStockUtiliseId", "PdtUtiliseUniteStockId" }, { "PdtUtiliseDetentionDroitId", "PdtUtiliseDetentionDroitId" }, { "QtUtilise", "QtUtilise" },
            { "ProduitHabilleId", "PdtHabilleProduitId" }, { "CondiHabilleId", "CondiHabilleProduitId" }, { "LotHabilleId", "PdtHabilleLotId" },
            { "EmplacementHabilleId", "PdtHabilleEmplacementId" }, { "NomencHabilleId", "PdtHabilleNomenclatureId" },
            { "UniteStockHabilleId", "PdtHabilleUniteStockId" }, { "QtHabille", "QtHabille" }, { "PuHabille", "PuHabille" }, { "Degre", "Degre" },
            { "CapsuleId", "CapsuleId" }, { "AppositionModeId", "AppositionModeId" },
            // the capsule lot and the apposition alone of the dressing screen's line (ParametresSQLStock.HabillageDetail names them)
            { "CapsuleLotId", "CapsuleLotId" }, { "AppositionSeule", "AppositionSeule" }
        };

        private static readonly Dictionary<string, string> ColonnesFourniture = new Dictionary<string, string>
        {
            { "Id", "Id" }, { "DepotId", "DepotId" }, { "EmplacementId", "EmplacementId" }, { "FournisseurId", "TiersId" }, { "ProduitId", "ProduitId" },
            { "LotId", "LotId" }, { "UniteStockId", "UniteStockId" }, { "Qt", "Quantite" }, { "QtDispo", "QtDispo" }, { "Pmpa", "Pmpa" }
        };

        private const string RequeteEntete = "SELECT H.*, o.Id AS OrdreFabricationId, o.NrOrdre FROM GCGestCom.Habillage H"
            + " LEFT JOIN (GCGestCom.OrdreFabricationHabillage oh INNER JOIN GCGestCom.OrdreFabrication o ON o.DomaineId = oh.DomaineId AND o.Id = oh.OrdreFabricationId)"
            + " ON oh.DomaineId = H.DomaineId AND oh.HabillageId = H.Id WHERE H.DomaineId = @DOMAINEID";

        public static bool Exister(Guid id, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(HabillageDAL)))
            {
                bool existe = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.Habillage WHERE DomaineId = @DOMAINEID AND Id = @ID",
                    EntiteSql.P("Id", id))) > 0;
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
                return existe;
            }
        }

        /// <summary>The dressing with its lines and supplies (null when it does not exist).</summary>
        public static Habillage ChargerParId(Guid id, BusinessResult gestionErreurs)
        {
            return Charger(" AND H.Id = @ID", EntiteSql.P("Id", id), gestionErreurs).FirstOrDefault();
        }

        /// <summary>Every dressing of the domain, with its lines and supplies, by piece number.</summary>
        public static BusinessResult<List<Habillage>> ChargerHabillages()
        {
            var retour = new BusinessResult<List<Habillage>>();
            retour.Value = Charger(" ORDER BY H.NrPiece", null, retour);
            return retour;
        }

        /// <summary>The dressings of these piece numbers.</summary>
        internal static List<Habillage> ChargerListeParNrPiece(List<int> listeNrPiece, BusinessResult gestionErreurs)
        {
            var liste = new List<Habillage>();
            foreach (int nrPiece in listeNrPiece.Distinct())
            {
                liste.AddRange(Charger(" AND H.NrPiece = @NRPIECE", EntiteSql.P("NrPiece", nrPiece), gestionErreurs));
            }
            return liste;
        }

        /// <summary>Writes the dressing, its lines, their supplies and its manufacturing order link; id is the dressing's.</summary>
        public static void Ajouter(Habillage habillage, out Guid id, BusinessResult gestionErreurs)
        {
            if (GuidHelper.IsNullOrEmpty(habillage.Id))
            {
                habillage.Id = Guid.NewGuid();
            }
            id = habillage.Id;
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(HabillageDAL)))
            {
                EntiteSql.Inserer(session, "GCGestCom.Habillage", ValeursEntete(habillage));
                AjouterDetails(session, habillage);
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Rewrites the dressing; its lines, supplies and order link are replaced.</summary>
        public static void Modifier(Habillage habillage, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(HabillageDAL)))
            {
                EntiteSql.Modifier(session, "GCGestCom.Habillage", ValeursEntete(habillage));
                SupprimerDetails(session, habillage.Id);
                AjouterDetails(session, habillage);
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static void Supprimer(Habillage habillage, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(HabillageDAL)))
            {
                SupprimerDetails(session, habillage.Id);
                EntiteSql.Executer(session, "DELETE FROM GCGestCom.Habillage WHERE DomaineId = @DOMAINEID AND Id = @ID", EntiteSql.P("Id", habillage.Id));
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static void RenvoyerIdMvt(Guid habillageId, out Guid? mvtStockId, out Guid? mvtComptaMatId, BusinessResult gestionErreurs)
        {
            mvtComptaMatId = AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(
                "SELECT MvtComptaMatId as Result FROM GCGestCom.Habillage WHERE DomaineId = @DOMAINEID AND Id = @ID", habillageId, gestionErreurs);
            mvtStockId = AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(
                "SELECT MvtStockId as Result FROM GCGestCom.Habillage WHERE DomaineId = @DOMAINEID AND Id = @ID", habillageId, gestionErreurs);
        }

        /// <summary>
        /// Carries the valued prices: each line's unit price on it and on its stock entry line (same dressed product, lot and
        /// quantity), each supply's PMPA on it and on the exit line of the same product, lot and quantity under that entry.
        /// </summary>
        public static void MettreAJourSuiteValorisation(Habillage habillage, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(HabillageDAL)))
            {
                MvtStock mvtStock = MvtStockDAL.ChargerMvtStock(habillage.MvtStockId, br);
                List<MvtStockDetail> details = mvtStock != null && mvtStock.MvtStockDetail != null ? mvtStock.MvtStockDetail : new List<MvtStockDetail>();
                const string majPrix = "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire = @PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id = @ID";
                foreach (HabillageDetail detail in habillage.Detail)
                {
                    EntiteSql.Executer(session, "UPDATE GCGestCom.HabillageDetail SET PuHabille = @PUHABILLE WHERE DomaineId = @DOMAINEID AND Id = @ID",
                        EntiteSql.P("Id", detail.Id, "PuHabille", detail.PuHabille));
                    MvtStockDetail entree = details.FirstOrDefault(d => string.Equals(d.MvtStockSensId, StockCst.MvtStockSensCode.Entree)
                        && d.ProduitId.Equals(detail.ProduitHabilleId) && Equals(d.LotId, detail.LotHabilleId) && d.Quantite == detail.QtHabille);
                    if (entree == null)
                    {
                        continue;
                    }
                    EntiteSql.Executer(session, majPrix, EntiteSql.P("Id", entree.Id, "PrixUnitaire", detail.PuHabille));
                    foreach (HabillageFourniture fourniture in detail.Fourniture)
                    {
                        EntiteSql.Executer(session, "UPDATE GCGestCom.HabillageFourniture SET Pmpa = @PMPA WHERE DomaineId = @DOMAINEID AND Id = @ID",
                            EntiteSql.P("Id", fourniture.Id, "Pmpa", fourniture.Pmpa));
                        MvtStockDetail sortie = details.FirstOrDefault(d => string.Equals(d.MvtStockSensId, StockCst.MvtStockSensCode.Sortie)
                            && Equals(d.ParentMvtStockDetailId, entree.Id) && d.ProduitId.Equals(fourniture.ProduitId) && Equals(d.LotId, fourniture.LotId)
                            && d.Quantite == fourniture.Qt);
                        if (sortie != null)
                        {
                            EntiteSql.Executer(session, majPrix, EntiteSql.P("Id", sortie.Id, "PrixUnitaire", fourniture.Pmpa));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static BusinessResult PurgerHistoriqueHabillageFourniture(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            Purger("DELETE hf FROM GCGestCom.HabillageFourniture hf"
                + " INNER JOIN GCGestCom.HabillageDetail hd ON hd.DomaineId = hf.DomaineId AND hd.Id = hf.HabillageDetailId"
                + " INNER JOIN GCGestCom.Habillage h ON h.DomaineId = hd.DomaineId AND h.Id = hd.HabillageId"
                + " WHERE hf.DomaineId = @DOMAINEID AND h.SocieteId = @SOCIETEID AND h.Dt <= @DTSUP", dtSuppression, societeId, retour);
            return retour;
        }

        public static BusinessResult PurgerHistoriqueHabillageDetail(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            Purger("DELETE hd FROM GCGestCom.HabillageDetail hd INNER JOIN GCGestCom.Habillage h ON h.DomaineId = hd.DomaineId AND h.Id = hd.HabillageId"
                + " WHERE hd.DomaineId = @DOMAINEID AND h.SocieteId = @SOCIETEID AND h.Dt <= @DTSUP", dtSuppression, societeId, retour);
            return retour;
        }

        /// <summary>The number of dressings deleted.</summary>
        public static BusinessResult<int> PurgerHistoriqueHabillage(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();
            retour.Value = Purger("DELETE FROM GCGestCom.Habillage WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP",
                dtSuppression, societeId, retour);
            return retour;
        }

        /// <summary>The number of dressings PurgerHistoriqueHabillage would delete.</summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(retour, typeof(HabillageDAL)))
            {
                retour.Value = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.Habillage"
                    + " WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP", EntiteSql.P("SocieteId", societeId, "DtSup", dtSuppression)));
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }

        private static int Purger(string sql, DateTime dtSuppression, Guid societeId, BusinessResult retour)
        {
            using (var session = new GCDataAccessSession(retour, typeof(HabillageDAL)))
            {
                int nombre = EntiteSql.Executer(session, sql, EntiteSql.P("SocieteId", societeId, "DtSup", dtSuppression));
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
                return nombre;
            }
        }

        private static List<Habillage> Charger(string filtre, Dictionary<string, object> parametres, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(HabillageDAL)))
            {
                List<Habillage> liste = EntiteSql.Lire(session, RequeteEntete + filtre, parametres, lecteur =>
                {
                    Habillage habillage = EntiteSql.Renseigner(new Habillage(), lecteur, Colonnes);
                    habillage.OrdreFabricationId = lecteur.GetNullableValue<Guid>("OrdreFabricationId");
                    habillage.NrOrdreFabrication = lecteur.GetStringValue("NrOrdre");
                    return habillage;
                });
                foreach (Habillage habillage in liste)
                {
                    var instructions = new Dictionary<HabillageDetail, Guid?>();
                    habillage.Detail = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.HabillageDetail WHERE DomaineId = @DOMAINEID AND HabillageId = @ID",
                        EntiteSql.P("Id", habillage.Id), lecteur =>
                        {
                            HabillageDetail detail = EntiteSql.Renseigner(new HabillageDetail(), lecteur, ColonnesDetail.Keys, ColonnesDetail);
                            instructions[detail] = lecteur.GetNullableValue<Guid>("MvtStockInstructionId");
                            return detail;
                        });
                    foreach (HabillageDetail detail in habillage.Detail)
                    {
                        detail.Fourniture = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.HabillageFourniture WHERE DomaineId = @DOMAINEID AND HabillageDetailId = @ID",
                            EntiteSql.P("Id", detail.Id), lecteur => EntiteSql.Renseigner(new HabillageFourniture(), lecteur, ColonnesFourniture.Keys, ColonnesFourniture));
                        if (instructions[detail].HasValue)
                        {
                            BusinessResult<MvtStockInstruction> instruction = MvtStockInstructionDAL.ChargerMvtStockInstructionParId(instructions[detail].Value);
                            gestionErreurs.Merge(instruction);
                            detail.MvtStockInstruction = instruction.Value;
                        }
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
                return liste;
            }
        }

        /// <summary>The dressing's columns; its system date is the time of the save.</summary>
        private static Dictionary<string, object> ValeursEntete(Habillage habillage)
        {
            habillage.DtSysteme = DateTime.Now;
            return EntiteSql.Valeurs(habillage, Colonnes);
        }

        private static void AjouterDetails(GCDataAccessSession session, Habillage habillage)
        {
            if (habillage.OrdreFabricationId.HasValue)
            {
                EntiteSql.Executer(session, "INSERT INTO GCGestCom.OrdreFabricationHabillage (DomaineId, OrdreFabricationId, HabillageId) VALUES (@DOMAINEID, @ORDREFABRICATIONID, @ID)",
                    EntiteSql.P("Id", habillage.Id, "OrdreFabricationId", habillage.OrdreFabricationId.Value));
            }
            foreach (HabillageDetail detail in habillage.Detail)
            {
                if (GuidHelper.IsNullOrEmpty(detail.Id))
                {
                    detail.Id = Guid.NewGuid();
                }
                Dictionary<string, object> valeurs = ColonnesDetail.ToDictionary(c => c.Value, c => typeof(HabillageDetail).GetProperty(c.Key).GetValue(detail));
                valeurs["HabillageId"] = habillage.Id;
                valeurs["MvtStockInstructionId"] = detail.MvtStockInstruction == null ? (object)null : detail.MvtStockInstruction.Id;
                EntiteSql.Inserer(session, "GCGestCom.HabillageDetail", valeurs);
                foreach (HabillageFourniture fourniture in detail.Fourniture)
                {
                    if (GuidHelper.IsNullOrEmpty(fourniture.Id))
                    {
                        fourniture.Id = Guid.NewGuid();
                    }
                    Dictionary<string, object> valeursFourniture = ColonnesFourniture.ToDictionary(c => c.Value, c => typeof(HabillageFourniture).GetProperty(c.Key).GetValue(fourniture));
                    valeursFourniture["HabillageDetailId"] = detail.Id;
                    EntiteSql.Inserer(session, "GCGestCom.HabillageFourniture", valeursFourniture);
                }
            }
        }

        private static void SupprimerDetails(GCDataAccessSession session, Guid habillageId)
        {
            EntiteSql.Executer(session, "DELETE hf FROM GCGestCom.HabillageFourniture hf INNER JOIN GCGestCom.HabillageDetail hd"
                + " ON hd.DomaineId = hf.DomaineId AND hd.Id = hf.HabillageDetailId WHERE hf.DomaineId = @DOMAINEID AND hd.HabillageId = @ID; "
                + "DELETE FROM GCGestCom.HabillageDetail WHERE DomaineId = @DOMAINEID AND HabillageId = @ID; "
                + "DELETE FROM GCGestCom.OrdreFabricationHabillage WHERE DomaineId = @DOMAINEID AND HabillageId = @ID", EntiteSql.P("Id", habillageId));
        }
    }
}
