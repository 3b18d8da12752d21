// Missing from the first commit: the members of MvtComptaMatDAL that the movement-title DAL and the excise transformations
// of part 014 and the Cuverie services of part 006 call, over GCComptaMat.MvtComptaMat/MvtComptaMatDetail, GCComptaMat.DRM and
// the customs counters GCComptaMat.MvtComptaMatCompteur (columns of MvtComptaMatCompteur; its warehouse key, spelled EntrFiscIs
// in the entity, is taken as the column EntrFiscId).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class MvtComptaMatDAL
    {
        /// <summary>What may be done with a movement that a changed or deleted piece wrote.</summary>
        public enum MvtAModifier
        {
            /// <summary>Not closed: the movement is deleted with its piece.</summary>
            Supprimer,
            /// <summary>Closed (declared in a DRM, or dated in a closed month of its bonded warehouse): it is only cancelled.</summary>
            Annuler,
            /// <summary>Not closed, in the register (RCA) context: dated after the last closing, it may be rewritten.</summary>
            ModifierApresDernierCloture
        }

        /// <summary>
        /// For each bonded warehouse, the last day of the last month whose electronic DRM was sent (Dico [EntrFisc.Id] /
        /// [DtFinClotureMois]): movements dated up to that day are closed.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, DateTime>> ChargerDicoDateClotureDrm()
        {
            var resultat = new BusinessResult<Dictionary<Guid, DateTime>> { Value = new Dictionary<Guid, DateTime>() };
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT EntrFiscId, MAX(MoisDeclaration) AS MoisDeclaration FROM GCComptaMat.DRM"
                    + " WHERE DomaineId = @DOMAINEID AND BalanceDematEnvoye = 1 GROUP BY EntrFiscId"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            DateTime mois = lecteur.LitDataReader<DateTime>("MoisDeclaration");
                            resultat.Value[lecteur.LitDataReader<Guid>("EntrFiscId")] = new DateTime(mois.Year, mois.Month, 1).AddMonths(1).AddDays(-1);
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>The movement line of this id (null when none).</summary>
        public static MvtComptaMatDetail ChargerMvtComptaMatDetail(Guid mvtComptaMatDetailId, BusinessResult br)
        {
            MvtComptaMatDetail detail = null;
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("MD", ColonnesDetail)
                    + " FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = @DOMAINEID AND MD.Id = @MVTCOMPTAMATDETAILID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTCOMPTAMATDETAILID", mvtComptaMatDetailId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            detail = ComptaMatLectureEcriture.Lire<MvtComptaMatDetail>(lecteur, ColonnesDetail);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return detail;
        }

        /// <summary>
        /// The closing state of the movement as regards its bonded warehouses: closed when a line is declared in a DRM or dated
        /// up to the last closing of its warehouse (Annuler); otherwise ModifierApresDernierCloture in the register (RCA)
        /// context, Supprimer elsewhere.
        /// </summary>
        public static MvtAModifier DeterminerEtatMvt(Guid mvtComptaMatId, bool estContexteRCA, BusinessResult br)
        {
            BusinessResult<Dictionary<Guid, DateTime>> clotures = ChargerDicoDateClotureDrm();
            br.Merge(clotures);
            if (!br.IsSuccess)
            {
                return MvtAModifier.Annuler;
            }
            bool cloture = false;
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT EntrFiscId, Dt, DRMId FROM GCComptaMat.MvtComptaMatDetail WHERE DomaineId = @DOMAINEID AND MvtComptaMatId = @MVTCOMPTAMATID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            DateTime dtCloture;
                            cloture |= lecteur.LitDataReader<Guid?>("DRMId").HasValue
                                || (clotures.Value.TryGetValue(lecteur.LitDataReader<Guid>("EntrFiscId"), out dtCloture) && lecteur.LitDataReader<DateTime>("Dt") <= dtCloture);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (cloture)
            {
                return MvtAModifier.Annuler;
            }
            return estContexteRCA ? MvtAModifier.ModifierApresDernierCloture : MvtAModifier.Supprimer;
        }

        /// <summary>
        /// The next customs counter of the warehouse's register in the campaign: its last number plus one, written back
        /// (the first number is 1).
        /// </summary>
        public static int RenvoyerEtIncrementeCompteurDouane(Guid entrFiscId, Guid campagneId, string registreId, BusinessResult br)
        {
            int numero = 0;
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "DECLARE @NUMERO INT; "
                    + "UPDATE GCComptaMat.MvtComptaMatCompteur SET @NUMERO = DernierNumero = DernierNumero + 1"
                    + " WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID AND CampagneId = @CAMPAGNEID AND RegistreId = @REGISTREID; "
                    + "IF @NUMERO IS NULL BEGIN SET @NUMERO = 1; INSERT INTO GCComptaMat.MvtComptaMatCompteur (DomaineId, EntrFiscId, CampagneId, RegistreId, DernierNumero)"
                    + " VALUES (@DOMAINEID, @ENTRFISCID, @CAMPAGNEID, @REGISTREID, @NUMERO) END; "
                    + "SELECT @NUMERO"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("CAMPAGNEID", campagneId);
                    command.SetParam("REGISTREID", registreId);
                    numero = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return numero;
        }
    }
}
