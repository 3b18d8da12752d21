// Missing from the first commit, written from their callers (part 014's inventories, cellar register, demat regularisation,
// stock purge, documents and family entry): the monthly excise declarations (DRM, GCComptaMat.DRM as MvtComptaMatDAL reads
// it, one column per member of DRM), the movement lines they close (MvtComptaMatDetail.DRMId) and their reopening
// (GCComptaMat.DRMDecloture, one column per member of DRMDecloture).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMService : ServiceBase, IDRMService
    {
        /// <summary>The warehouse's declaration of the latest month (null when it has none).</summary>
        public DRM ChargerDernier(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ImpressionDRMDAL.ChargerDRM(" ORDER BY MoisDeclaration DESC", entrFiscId, null, businessResult).FirstOrDefault();
        }

        /// <summary>The warehouse's declaration of the month of moisDeclaration (Value null when none).</summary>
        public BusinessResult<DRM> ChargerParEntrFiscDt(Guid entrFiscId, DateTime moisDeclaration)
        {
            var resultat = new BusinessResult<DRM>();
            resultat.Value = ImpressionDRMDAL.ChargerDRM(" AND MoisDeclaration >= @DEBUT AND MoisDeclaration < DATEADD(MONTH, 1, @DEBUT)", entrFiscId,
                new DateTime(moisDeclaration.Year, moisDeclaration.Month, 1), resultat).FirstOrDefault();
            return resultat;
        }

        /// <summary>
        /// Reopens the warehouse's declarations from the month of MoisDecloture on: their lines are open again, the
        /// declarations are deleted and the reopening is recorded; the journal event (DeclotureDRM) comes back. An error
        /// (DeclotureImpossible) when no declaration covers that month.
        /// </summary>
        public List<TreatmentReport> DeCloturer(DRMDecloture drmDecloture, ContexteJournal contexteJournal, out BusinessResult businessResult)
        {
            Requires.NotNull(drmDecloture, nameof(drmDecloture));
            businessResult = new BusinessResult();
            var evenements = new List<TreatmentReport>();
            using (var session = new GCDataAccessSession(businessResult, typeof(DRMService)))
            {
                drmDecloture.Id = drmDecloture.Id == Guid.Empty ? Guid.NewGuid() : drmDecloture.Id;
                drmDecloture.DtSysteme = DateTime.Now;
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "DECLARE @DRMS TABLE (Id UNIQUEIDENTIFIER); INSERT INTO @DRMS SELECT Id FROM GCComptaMat.DRM"
                    + " WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID AND MoisDeclaration >= @MOIS;"
                    + " IF EXISTS (SELECT 1 FROM @DRMS) BEGIN"
                    + " UPDATE GCComptaMat.MvtComptaMatDetail SET DRMId = NULL WHERE DomaineId = @DOMAINEID AND DRMId IN (SELECT Id FROM @DRMS);"
                    + " UPDATE GCComptaMat.InventaireFinCpgDetail SET DRMId = NULL WHERE DomaineId = @DOMAINEID AND DRMId IN (SELECT Id FROM @DRMS);"
                    + " DELETE FROM GCComptaMat.DRM WHERE DomaineId = @DOMAINEID AND Id IN (SELECT Id FROM @DRMS);"
                    + " INSERT INTO GCComptaMat.DRMDecloture (DomaineId, Id, CampagneId, EntrFiscId, MoisDecloture, DtSysteme, Commentaire)"
                    + " VALUES (@DOMAINEID, @ID, @CAMPAGNEID, @ENTRFISCID, @MOIS, @DTSYSTEME, @COMMENTAIRE) END;"
                    + " SELECT COUNT(*) FROM @DRMS"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", drmDecloture.Id);
                    command.SetParam("CAMPAGNEID", drmDecloture.CampagneId);
                    command.SetParam("ENTRFISCID", drmDecloture.EntrFiscId);
                    command.SetParam("MOIS", new DateTime(drmDecloture.MoisDecloture.Year, drmDecloture.MoisDecloture.Month, 1));
                    command.SetParam("DTSYSTEME", drmDecloture.DtSysteme);
                    command.SetParam("COMMENTAIRE", drmDecloture.Commentaire);
                    if ((command.ExecuteScalar().CommandResultAsInt ?? 0) == 0)
                    {
                        businessResult.AddError(BusinessErrorKindsComptaMat.DRM.DeclotureImpossible, BusinessErrorResComptaMat.DRM.DeclotureImpossible);
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (businessResult.IsSuccess && contexteJournal != null)
            {
                evenements.Add(JournalRules.CreerEvenementJournal(contexteJournal, drmDecloture.Commentaire,
                    drmDecloture.MoisDecloture.ToString("MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), CommonCst.GCTreatmentTypeEnum.DeclotureDRM));
            }
            return evenements;
        }

        /// <summary>
        /// Closes the months before drm.MoisDeclaration: a declaration of the month before (in the campaign of dtLimite, found or
        /// created) takes every open line of the warehouse dated before drm.MoisDeclaration. sansEdition: closed without any
        /// printed document (every Edite flag false); otherwise the balance is marked printed.
        /// </summary>
        public void CloturerMoisAnciens(DRM drm, DateTime dtLimite, ExoComptaMat exoComptaSocieNegociant, bool sansEdition, ref BusinessResult businessResult)
        {
            Requires.NotNull(drm, nameof(drm));
            businessResult = new BusinessResult();
            BusinessResult resultatCampagne;
            Campagne campagne = new CampagneService().TrouverOuCreerCampagne(drm.EntrFiscId, dtLimite, exoComptaSocieNegociant, out resultatCampagne);
            businessResult.Merge(resultatCampagne);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            DateTime debutMois = new DateTime(drm.MoisDeclaration.Year, drm.MoisDeclaration.Month, 1);
            drm.Id = drm.Id == Guid.Empty ? Guid.NewGuid() : drm.Id;
            drm.CampagneId = campagne.Id;
            drm.MoisDeclaration = debutMois.AddMonths(-1);
            drm.BalanceDeclarantEdite = !sansEdition;
            using (var session = new GCDataAccessSession(businessResult, typeof(DRMService)))
            {
                ImpressionDRMDAL.AjouterDRM(session, drm);
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.MvtComptaMatDetail SET DRMId = @DRMID"
                    + " WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID AND Dt < @DEBUT AND DRMId IS NULL"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DRMID", drm.Id);
                    command.SetParam("ENTRFISCID", drm.EntrFiscId);
                    command.SetParam("DEBUT", debutMois);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }

    public partial class ImpressionDRMService : ServiceBase, IImpressionDRMService
    {
        /// <summary>The months the warehouse declared, the latest first.</summary>
        public List<ImpressionDRMUIMoisHisto> ChargerListeMoisDRM(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ImpressionDRMDAL.ChargerDRM(" ORDER BY MoisDeclaration DESC", entrFiscId, null, businessResult)
                .Select(drm => new ImpressionDRMUIMoisHisto { Mois = drm.MoisDeclaration }).ToList();
        }

        /// <summary>
        /// Reserves the entries a declaration up to dt will close: the warehouse's non-cancelled movements with an open line dated
        /// up to dt (up to the end of dt's month unless sansDernierJourCampagne), counted at the reservation time handed back.
        /// </summary>
        public void ReserverEcritures(Guid entrFiscId, DateTime dt, bool sansDernierJourCampagne, out Guid reservationEcritureId, out int nbOperationDansCompteur, out DateTime dateReservationEcritures, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            reservationEcritureId = Guid.NewGuid();
            dateReservationEcritures = DateTime.Now;
            nbOperationDansCompteur = 0;
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT COUNT(DISTINCT M.Id) FROM GCComptaMat.MvtComptaMat M"
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail MD ON MD.DomaineId = M.DomaineId AND MD.MvtComptaMatId = M.Id"
                    + " WHERE M.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND (M.DtSysteme IS NULL OR M.DtSysteme <= @DATERESERVATION) AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DT AND MD.DRMId IS NULL"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DATERESERVATION", dateReservationEcritures);
                    command.SetParam("DT", sansDernierJourCampagne ? dt : new DateTime(dt.Year, dt.Month, 1).AddMonths(1).AddDays(-1));
                    nbOperationDansCompteur = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// The duties of a duty-paid line of the movement: the sum of the rates in force at its date of the duties its
        /// wine/alcohol bears (GCComptaMat.VinAlcDroitTaxeDouane, rates in GCComptaMat.DroitTaxeDouaneTaux), per hectolitre of
        /// pure alcohol for what VinAlcRules.EstConcerneParAlcoolPur, per hectolitre of volume otherwise, rounded to the cent;
        /// 0 for a line under bond. No file shows this computation nor the rates table: chosen.
        /// </summary>
        public static decimal CalculMtTaxeLigneDocument(MvtComptaMat mvtComptaMat, Guid mvtComptaMatDetailId, EntrFisc entrFisc, ParamRegion paramRegion, string typeTitreMvtId, ref BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            MvtComptaMatDetail ligne = mvtComptaMat?.Details?.FirstOrDefault(d => d.Id == mvtComptaMatDetailId);
            if (ligne == null || !ligne.VinAlcId.HasValue || !string.Equals(ligne.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }
            decimal taux = 0;
            bool alcoolPur = false;
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId,"
                    + " (SELECT SUM(T.Montant) FROM GCComptaMat.VinAlcDroitTaxeDouane VD INNER JOIN GCComptaMat.DroitTaxeDouaneTaux T ON T.DroitsTaxesDouaneId = VD.DroitTaxeDouaneId"
                    + " WHERE VD.DomaineId = V.DomaineId AND VD.VinAlcId = V.Id AND T.Dt = (SELECT MAX(T2.Dt) FROM GCComptaMat.DroitTaxeDouaneTaux T2"
                    + " WHERE T2.DroitsTaxesDouaneId = VD.DroitTaxeDouaneId AND T2.Dt <= @DT)) AS Taux FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID AND V.Id = @VINALCID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", ligne.VinAlcId.Value);
                    command.SetParam("DT", ligne.Dt);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            taux = lecteur.LitDataReader<decimal>("Taux", 0);
                            int? typeVinAlcId = lecteur.LitDataReader<int?>("TypeVinAlcId", null);
                            alcoolPur = typeVinAlcId.HasValue && VinAlcRules.EstConcerneParAlcoolPur(typeVinAlcId.Value,
                                lecteur.LitDataReader<string>("QualiteAlcId", null), lecteur.LitDataReader<string>("DRMDematLibelleFiscalId", null));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            decimal hectolitres = ligne.Volume / 100m * (alcoolPur ? (decimal)ligne.Degre / 100m : 1m);
            return System.Math.Round(taux * hectolitres, 2, MidpointRounding.AwayFromZero);
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class ImpressionDRMDAL
    {
        private static readonly string[] ColonnesDRM =
        {
            "Id", "CampagneId", "DtDeclaration", "MoisDeclaration", "Commentaire", "BalanceDeclarantEdite", "BalanceDouaneEdite", "LiquidationEdite",
            "RegistreDetentionEdite", "NonApurementEdite", "RegistreEmbouEdite", "RegistreManipEdite", "ListeDAADSAEdite", "AnivinEdite",
            "ArchiveBalance", "ArchiveListeDAADSA", "ArchiveAnivin", "BalanceInterprof1Edite", "BalanceInterprof2Edite", "EntrFiscId",
            "RegistreESEdite", "DAIEdite", "BalanceDematEnvoye", "ArchiveDAI"
        };

        /// <summary>
        /// The condition keeping the movement lines (of alias) the cellar register lists: wines and spirits (the line kind
        /// MvtComptaMatType.VinAlc, as MvtComptaMatRules writes it). No file shows this condition: chosen.
        /// </summary>
        public static string FiltreRegistreCave(string alias)
        {
            return alias + ".TypeMvtId = '" + ParametreCst.MvtComptaMatType.VinAlc.GetDataValue() + "'";
        }

        /// <summary>The warehouse's declarations, with the condition and order given (@DEBUT bound to debut when given).</summary>
        internal static List<DRM> ChargerDRM(string suite, Guid entrFiscId, DateTime? debut, BusinessResult businessResult)
        {
            var liste = new List<DRM>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + string.Join(", ", ColonnesDRM)
                    + " FROM GCComptaMat.DRM WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID" + suite))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    if (debut.HasValue)
                    {
                        command.SetParam("DEBUT", debut.Value);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            var drm = new DRM();
                            foreach (string colonne in ColonnesDRM)
                            {
                                object valeur = lecteur[colonne];
                                if (!(valeur is DBNull))
                                {
                                    typeof(DRM).GetProperty(colonne).SetValue(drm, valeur);
                                }
                            }
                            liste.Add(drm);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }

        internal static void AjouterDRM(DataAccessSession session, DRM drm)
        {
            using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.DRM (DomaineId, " + string.Join(", ", ColonnesDRM)
                + ") VALUES (@DOMAINEID, " + string.Join(", ", ColonnesDRM.Select(c => "@" + c.ToUpperInvariant())) + ")"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                foreach (string colonne in ColonnesDRM)
                {
                    command.SetParam(colonne.ToUpperInvariant(), typeof(DRM).GetProperty(colonne).GetValue(drm));
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
