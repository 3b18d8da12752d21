// Missing from the first commit, written from its callers (ImpressionTPVService, and the till prints of part 015 that read
// the columns named Remboursement_* and MvtEspeces_*): the data of the till prints, from the till days (TPVJourneeCaisse and
// TPVJourneeCaisseSociete), cash movements (TPVMvtEspece), refunds (TPVRemboursement) and monthly closings
// (TPVClotureMensuelle, TPVClotureMensuelleSociete). No file shows the columns of the Z-till breakdowns and the monthly edition
// (part 015 names them through ImpressionTPVLibelleColonne, which no file holds): chosen after the report's fields.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.TPV.DAL
{
    public static class ImpressionTPVDAL
    {
        /// <summary>The till days of the filter's sites and companies in its period: the open ones for an X print, the closed ones otherwise.</summary>
        public static List<ImpressionTPVJourneeCaisse> ChargerListe(ImpressionTPVCritereFiltre filtre, TPVCst.TypeEditionEnum typeEdition, BusinessResult br)
        {
            var liste = new List<ImpressionTPVJourneeCaisse>();
            var sql = new StringBuilder("SELECT JC.CollaborateurCloTiersId, JCS.SocieteId, C.SiteId, JC.Dt FROM GCGestCom.TPVJourneeCaisse JC"
                + " INNER JOIN GCGestCom.TPVJourneeCaisseSociete JCS ON JCS.DomaineId = JC.DomaineId AND JCS.TPVJourneeCaisseId = JC.Id"
                + " INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = JC.DomaineId AND C.Id = JC.TPVCaisseId"
                + " INNER JOIN @LISTESITEID LS ON LS.DomainId = C.DomaineId AND LS.Value = C.SiteId"
                + " INNER JOIN @LISTESOCIETEID LSO ON LSO.DomainId = JCS.DomaineId AND LSO.Value = JCS.SocieteId"
                + " WHERE JC.DomaineId = @DOMAINEID AND JC.EstOuverte = @ESTOUVERTE");
            using (var session = new GCDataAccessSession(br, typeof(ImpressionTPVDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ESTOUVERTE", typeEdition == TPVCst.TypeEditionEnum.XCaisse);
                    FiltrerPeriodeSitesSocietes(command, sql, filtre, "JC.Dt");
                    command.CommandText = sql.Append(" ORDER BY C.SiteId, JC.Dt").ToString();
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new ImpressionTPVJourneeCaisse
                            {
                                CollaborateurId = lecteur.GetNullableValue<Guid>("CollaborateurCloTiersId") ?? Guid.Empty,
                                SocieteId = lecteur.GetGuidValue("SocieteId"),
                                SiteId = lecteur.GetGuidValue("SiteId"),
                                DateCloture = lecteur.GetValue<DateTime>("Dt"),
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }

        /// <summary>The cash movements of the filter's sites and companies in its period; type, code and staff name are the print's to fill.</summary>
        public static DataTable ChargerListeMvtEspece(ImpressionTPVCritereFiltre filtre, BusinessResult br)
        {
            var sql = new StringBuilder("SELECT M.Libelle AS MvtEspeces_Type, CAST(NULL AS NVARCHAR(100)) AS MvtEspeces_Colla, CAST(NULL AS NVARCHAR(5)) AS MvtEspeces_Code,"
                + " M.Mt AS MvtEspeces_Montant, M.TPVMvtEspeceSensId AS MvtEspeces_SensId, M.CollaborateurTiersId AS MvtEspeces_CollaId, M.Dt AS MvtEspeces_Date,"
                + " M.SocieteId AS MvtEspeces_SocieteId, C.SiteId AS MvtEspeces_SiteId FROM GCGestCom.TPVMvtEspece M"
                + " INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = M.DomaineId AND C.Id = M.TPVCaisseId"
                + " INNER JOIN @LISTESITEID LS ON LS.DomainId = C.DomaineId AND LS.Value = C.SiteId"
                + " INNER JOIN @LISTESOCIETEID LSO ON LSO.DomainId = M.DomaineId AND LSO.Value = M.SocieteId"
                + " WHERE M.DomaineId = @DOMAINEID");
            return LireTable(br, "MvtEspeces", command => FiltrerPeriodeSitesSocietes(command, sql, filtre, "M.Dt"), sql);
        }

        /// <summary>The refund's payment mode code, amount and credit note number.</summary>
        public static BusinessResult<DataTable> ChargerRemboursement(Guid remboursementId)
        {
            var sql = new StringBuilder("SELECT R.ModeReglement AS Remboursement_ModRegltCode, R.Mt AS Remboursement_Montant, D.NrDocument AS Remboursement_NumAV,"
                + " R.Dt AS Remboursement_Date FROM GCGestCom.TPVRemboursement R"
                + " LEFT JOIN GCGestCom.Document D ON D.DomaineId = R.DomaineId AND D.Id = R.DocumentId WHERE R.DomaineId = @DOMAINEID AND R.Id = @ID");
            return Resultat(br => LireTable(br, "Remboursement", command => command.SetParam("ID", remboursementId), sql));
        }

        /// <summary>The company's refunds on the site's till up to the closing, by payment mode (LibelleReglement holds the mode's code).</summary>
        public static BusinessResult<DataTable> ChargerVentilationReglementRemboursement(Guid societeId, Guid siteId, DateTime? dateDebut, DateTime dtCloture)
        {
            var sql = new StringBuilder("SELECT R.ModeReglement AS LibelleReglement, SUM(R.Mt) AS MontantReglement FROM GCGestCom.TPVRemboursement R"
                + " INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = R.DomaineId AND C.Id = R.TPVCaisseId"
                + " WHERE R.DomaineId = @DOMAINEID AND R.SocieteId = @SOCIETEID AND C.SiteId = @SITEID AND R.Dt <= @DATEFIN AND (@DATEDEBUT IS NULL OR R.Dt >= @DATEDEBUT)"
                + " GROUP BY R.ModeReglement");
            return Resultat(br => LireTable(br, "VentilationReglementRemboursement", command => ParametrerCloture(command, societeId, siteId, dateDebut, dtCloture), sql));
        }

        /// <summary>The company's cash movements on the site's till up to the closing, by direction and label.</summary>
        public static BusinessResult<DataTable> ChargerVentilationMvtEspece(Guid societeId, Guid siteId, DateTime? dateDebut, DateTime dtCloture)
        {
            var sql = new StringBuilder("SELECT M.TPVMvtEspeceSensId AS Sens, M.Libelle AS Libelle, SUM(M.Mt) AS Montant FROM GCGestCom.TPVMvtEspece M"
                + " INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = M.DomaineId AND C.Id = M.TPVCaisseId"
                + " WHERE M.DomaineId = @DOMAINEID AND M.SocieteId = @SOCIETEID AND C.SiteId = @SITEID AND M.Dt <= @DATEFIN AND (@DATEDEBUT IS NULL OR M.Dt >= @DATEDEBUT)"
                + " GROUP BY M.TPVMvtEspeceSensId, M.Libelle");
            return Resultat(br => LireTable(br, "VentilationMvtEspece", command => ParametrerCloture(command, societeId, siteId, dateDebut, dtCloture), sql));
        }

        /// <summary>The company's monthly closings of the site's till up to the month of dt, with their grand totals.</summary>
        public static BusinessResult<DataTable> ChargerEditionMensuelle(Guid societeId, Guid siteId, DateTime dt)
        {
            // The collaborator who closed the month is given by his full name (first name, then usage name), as the Z report shows it.
            var sql = new StringBuilder("SELECT CM.DtSystemeCloture AS DateCloture, CM.CollaborateurId AS CollaborateurId, CMS.GrandTotal AS TotalMensuel,"
                + " LTRIM(ISNULL(PP.Prenom, '') + ' ' + ISNULL(PPD.NomUsage, '')) AS NomComplet,"
                + " CMS.GrandTotalPerpetuel AS TotalPerpetuel, CMS.GrandTotalPeriodique AS TotalPeriodique FROM GCGestCom.TPVClotureMensuelle CM"
                + " INNER JOIN GCGestCom.TPVClotureMensuelleSociete CMS ON CMS.DomaineId = CM.DomaineId AND CMS.TPVClotureMensuelleTPVCaisseId = CM.TPVCaisseId"
                + " AND CMS.TPVClotureMensuelleMoisAnnee = CM.MoisAnnee INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = CM.DomaineId AND C.Id = CM.TPVCaisseId"
                + " LEFT JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = CM.DomaineId AND PP.TiersId = CM.CollaborateurId"
                + " LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId"
                + " AND PPD.ADate = PP.DerniereDescriptionADate"
                + " WHERE CM.DomaineId = @DOMAINEID AND CMS.SocieteId = @SOCIETEID AND C.SiteId = @SITEID AND CM.MoisAnnee <= @DATEFIN ORDER BY CM.MoisAnnee");
            return Resultat(br => LireTable(br, "EditionMensuelle", command => ParametrerCloture(command, societeId, siteId, null, dt), sql));
        }

        private static void ParametrerCloture(DataAccessCommand command, Guid societeId, Guid siteId, DateTime? dateDebut, DateTime dateFin)
        {
            command.SetParam("SOCIETEID", societeId);
            command.SetParam("SITEID", siteId);
            command.SetParam("DATEDEBUT", dateDebut);
            command.SetParam("DATEFIN", dateFin);
        }

        private static void FiltrerPeriodeSitesSocietes(DataAccessCommand command, StringBuilder sql, ImpressionTPVCritereFiltre filtre, string colonneDate)
        {
            command.SetParam(filtre.ListeSite.AlimenterSqlParameterpourJointureTypeTableDomainGuid("LISTESITEID"));
            command.SetParam(filtre.ListeSociete.AlimenterSqlParameterpourJointureTypeTableDomainGuid("LISTESOCIETEID"));
            if (filtre.DateDebut.HasValue)
            {
                sql.Append(" AND " + colonneDate + " >= @DATEDEBUT");
                command.SetParam("DATEDEBUT", filtre.DateDebut.Value);
            }
            if (filtre.DateFin.HasValue)
            {
                sql.Append(" AND " + colonneDate + " <= @DATEFIN");
                command.SetParam("DATEFIN", filtre.DateFin.Value);
            }
        }

        private static DataTable LireTable(BusinessResult br, string nom, Action<DataAccessCommand> parametrer, StringBuilder sql)
        {
            DataTable table = null;
            using (var session = new GCDataAccessSession(br, typeof(ImpressionTPVDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    parametrer(command);
                    command.CommandText = sql.ToString();
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        table = DataTableRules.ConvertDataReaderToDataTable(lecteur, nom);
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return table;
        }

        private static BusinessResult<DataTable> Resultat(Func<BusinessResult, DataTable> lire)
        {
            var resultat = new BusinessResult<DataTable>();
            resultat.Value = lire(resultat);
            return resultat;
        }
    }
}
