using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>Contrat du service des mouvements de comptabilité matières.</summary>
    [ServiceContract]
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        MvtComptaMat ChargerMvtComptaMat(Guid mvtComptaMatId, out BusinessResult businessResult);

        [OperationContract]
        void AjouterEcriture(MvtComptaMat mvtComptaMat, out Guid mvtComptaMatId, out BusinessResult businessResult);

        [OperationContract]
        void Supprimer(Guid mvtComptaMatId, out BusinessResult businessResult, bool enModeSuppression);
    }

    /// <summary>
    /// Service des mouvements de comptabilité matières (GCComptaMat.MvtComptaMat et ses lignes MvtComptaMatDetail).
    /// </summary>
    public partial class MvtComptaMatService : ServiceBase, IMvtComptaMatService
    {
        /// <summary>Charge le mouvement et ses lignes (null s'il n'existe pas).</summary>
        public MvtComptaMat ChargerMvtComptaMat(Guid mvtComptaMatId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            MvtComptaMat mvtComptaMat;
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                mvtComptaMat = MvtComptaMatDAL.Charger(session, mvtComptaMatId);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return mvtComptaMat;
        }

        /// <summary>
        /// Enregistre un nouveau mouvement et ses lignes ; son id (nouveau si vide) est rendu dans mvtComptaMatId
        /// et porté par chaque ligne.
        /// </summary>
        public void AjouterEcriture(MvtComptaMat mvtComptaMat, out Guid mvtComptaMatId, out BusinessResult businessResult)
        {
            Requires.NotNull(mvtComptaMat, nameof(mvtComptaMat));
            businessResult = new BusinessResult();
            if (mvtComptaMat.Id == Guid.Empty)
            {
                mvtComptaMat.Id = Guid.NewGuid();
            }
            foreach (MvtComptaMatDetail detail in mvtComptaMat.Details ?? new List<MvtComptaMatDetail>())
            {
                detail.MvtComptaMatId = mvtComptaMat.Id;
                if (detail.Id == Guid.Empty)
                {
                    detail.Id = Guid.NewGuid();
                }
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                MvtComptaMatDAL.Inserer(session, mvtComptaMat);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            mvtComptaMatId = businessResult.IsSuccess ? mvtComptaMat.Id : Guid.Empty;
        }

        /// <summary>
        /// Supprime le mouvement et ses lignes. enModeSuppression : true quand l'appelant supprime l'ancien mouvement
        /// d'une pièce qu'il modifie (il en écrit un nouveau), false pour la suppression de la pièce ; les deux suppriment
        /// les mêmes lignes.
        /// </summary>
        public void Supprimer(Guid mvtComptaMatId, out BusinessResult businessResult, bool enModeSuppression = false)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                MvtComptaMatDAL.Supprimer(session, mvtComptaMatId);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Vrai si une ligne de mouvement porte ce vin/alcool.</summary>
        public bool ExisteMvtComptaMatPourVinAlc(Guid vinAlcId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            bool existe;
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                existe = MvtComptaMatDAL.ExisteDetailPourVinAlc(session, vinAlcId);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return existe;
        }

        /// <summary>La date de la première opération (ligne d'un mouvement non annulé) de l'entrepôt fiscal ; null s'il n'en a pas.</summary>
        public DateTime? PremiereDt(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            DateTime? premiereDt;
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT MIN(MD.Dt) AS Dt FROM GCComptaMat.MvtComptaMatDetail MD INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId" +
                    " WHERE MD.DomaineId = @DOMAINEID AND MD.EntrFiscId = @ENTRFISCID AND M.EstAnnule = 0"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    using (Lanlavik.Data.SqlClient.DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        premiereDt = lecteur.Read() ? lecteur.GetNullableValue<DateTime>("Dt") : null;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return premiereDt;
        }

        /// <summary>Marque le mouvement annulé (EstAnnule), ses lignes restant en place.</summary>
        public static BusinessResult MarquerMvtEstAnnule(Guid mvtComptaMatId)
        {
            return Executer("UPDATE GCComptaMat.MvtComptaMat SET EstAnnule = 1 WHERE DomaineId = @DOMAINEID AND Id = @MVTCOMPTAMATID", mvtComptaMatId, null);
        }

        /// <summary>Rattache les lignes du mouvement à la DRM (déclaration récapitulative mensuelle).</summary>
        public static BusinessResult AffecterDRMMvtComptaMat(Guid drmId, Guid mvtComptaMatId)
        {
            return Executer("UPDATE GCComptaMat.MvtComptaMatDetail SET DRMId = @DRMID WHERE DomaineId = @DOMAINEID AND MvtComptaMatId = @MVTCOMPTAMATID", mvtComptaMatId, drmId);
        }

        private static BusinessResult Executer(string sql, Guid mvtComptaMatId, Guid? drmId)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                    if (drmId != null)
                    {
                        command.SetParam("DRMID", drmId.Value);
                    }
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>Note sur la ligne si elle est le retour d'un relogement (titre de mouvement de retour).</summary>
        public static BusinessResult MettreAJourInfoRetourRelogement(Guid? mvtComptaMatDetailId, bool estRetourRelogement)
        {
            var businessResult = new BusinessResult();
            if (mvtComptaMatDetailId == null)
            {
                return businessResult;
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                MvtComptaMatDAL.MettreAJourInfoRetourRelogement(session, mvtComptaMatDetailId.Value, estRetourRelogement);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.ComptaMat.DAL;

    /// <summary>Accès aux tables GCComptaMat.MvtComptaMat et GCComptaMat.MvtComptaMatDetail.</summary>
    public static partial class MvtComptaMatDAL
    {
        private static readonly string[] ColonnesEntete =
        {
            "Id", "DtReference", "DtSysteme", "NrReference", "PieceReference", "Observations", "TiersId", "Annule",
            "MarquageEditionId", "EstVenteDirecte", "EstTrfDepotEntreEF"
        };

        /// <summary>Colonnes dont le nom n'est pas celui de la propriété (GCComptaMat.MvtComptaMat.EstAnnule).</summary>
        private static readonly Dictionary<string, string> NomsColonnesEntete = new Dictionary<string, string> { { "Annule", "EstAnnule" } };

        private static readonly string[] ColonnesDetail =
        {
            "Id", "MvtComptaMatId", "EntrFiscId", "CampagneId", "DRMId", "RegistreId", "TypeMvtId", "MvtComptaMatNatureId",
            "VinAlcId", "ProduitDeriveId", "ProduitId", "Quantite", "Volume", "Degre", "MillesimeId", "Centilisation",
            "TypeContenantId", "TypeCapsuleId", "CouleurCapsuleId", "MvtComptaMatSensId", "DetentionDroitId", "EtatFiscalLogeId",
            "NrLot", "Dt", "TitreMvtDetailId", "CompteurDouane", "EstRetourRelogement", "OrdreTri", "TypeMvtRegistreId", "NrContratAchat", "NrBordRetiraison",
            "ForcerTaxable"
        };

        internal static MvtComptaMat Charger(DataAccessSession session, Guid mvtComptaMatId)
        {
            MvtComptaMat mvtComptaMat = null;
            string sql = "SELECT " + ComptaMatLectureEcriture.ListeColonnes("M", ColonnesEntete, NomsColonnesEntete)
                + " FROM GCComptaMat.MvtComptaMat M WHERE M.DomaineId = @DOMAINEID AND M.Id = @MVTCOMPTAMATID";
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    if (lecteur.Read())
                    {
                        mvtComptaMat = ComptaMatLectureEcriture.Lire<MvtComptaMat>(lecteur, ColonnesEntete, NomsColonnesEntete);
                    }
                }
            }
            if (mvtComptaMat == null)
            {
                return null;
            }

            sql = "SELECT " + ComptaMatLectureEcriture.ListeColonnes("MD", ColonnesDetail)
                + " FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = @DOMAINEID AND MD.MvtComptaMatId = @MVTCOMPTAMATID ORDER BY MD.OrdreTri";
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        // Sans renvoi vers le mouvement : le contrat de données bouclerait (MvtComptaMat.Details).
                        mvtComptaMat.Details.Add(ComptaMatLectureEcriture.Lire<MvtComptaMatDetail>(lecteur, ColonnesDetail));
                    }
                }
            }
            return mvtComptaMat;
        }

        internal static void Inserer(DataAccessSession session, MvtComptaMat mvtComptaMat)
        {
            ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.MvtComptaMat", mvtComptaMat, ColonnesEntete, NomsColonnesEntete);
            foreach (MvtComptaMatDetail detail in mvtComptaMat.Details ?? new List<MvtComptaMatDetail>())
            {
                ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.MvtComptaMatDetail", detail, ColonnesDetail);
            }
        }

        internal static void Supprimer(DataAccessSession session, Guid mvtComptaMatId)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(
                "DELETE FROM GCComptaMat.MvtComptaMatDetail WHERE DomaineId = @DOMAINEID AND MvtComptaMatId = @MVTCOMPTAMATID; " +
                "DELETE FROM GCComptaMat.MvtComptaMat WHERE DomaineId = @DOMAINEID AND Id = @MVTCOMPTAMATID"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                command.ExecuteNonQuery();
            }
        }

        internal static bool ExisteDetailPourVinAlc(DataAccessSession session, Guid vinAlcId)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(
                "SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID) THEN 1 ELSE 0 END"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("VINALCID", vinAlcId);
                return command.ExecuteScalar().CommandResultAsInt == 1;
            }
        }

        internal static void MettreAJourInfoRetourRelogement(DataAccessSession session, Guid mvtComptaMatDetailId, bool estRetourRelogement)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(
                "UPDATE GCComptaMat.MvtComptaMatDetail SET EstRetourRelogement = @ESTRETOURRELOGEMENT WHERE DomaineId = @DOMAINEID AND Id = @MVTCOMPTAMATDETAILID"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("MVTCOMPTAMATDETAILID", mvtComptaMatDetailId);
                command.SetParam("ESTRETOURRELOGEMENT", estRetourRelogement);
                command.ExecuteNonQuery();
            }
        }
    }
}
