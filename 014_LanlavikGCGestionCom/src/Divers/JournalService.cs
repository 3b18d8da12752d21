// Missing from the first commit, written from its callers (parts 001, 005, 009, 014, 015): the dossier's journal. Each
// report is written through the framework's report store with the company and site codes of the journal context as
// informations (the archive of treatment reports reads them back). Checked first unless the caller says not: its type
// must be one of the GC's treatment types and its start must not follow its end. The integrity records of the decentralised
// entry's synchronisation lines and headers go to the tables the integrity check reads (Commun.IntegriteSyncLi/SyncEn), once
// per site and record number.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Common
{
    public partial class JournalService : ServiceBase, IJournalService
    {
        // The contract calls the flag checkTreatment; ParamStockService names it isRecalculationDonneesCompte.
        public BusinessResult AjouterTreatmentReport(TreatmentReport treatmentReport, ContexteJournal contexteJournal, bool isRecalculationDonneesCompte = true)
        {
            return AjouterListeTreatmentReport(new List<TreatmentReport> { treatmentReport }, contexteJournal, isRecalculationDonneesCompte);
        }

        public BusinessResult AjouterListeTreatmentReport(List<TreatmentReport> listeTreatmentReport, ContexteJournal contexteJournal, bool checkTreatment = true)
        {
            Requires.NotNull(listeTreatmentReport, "listeTreatmentReport");
            Requires.NotNull(contexteJournal, "contexteJournal");
            var resultat = new BusinessResult();
            foreach (TreatmentReport report in listeTreatmentReport)
            {
                if (checkTreatment)
                {
                    resultat.Merge(ControlerTreatmentReport(report));
                }
                AjouterInformation(report, CommonCst.GCTreatmentReportInformation.CodeSociete, contexteJournal.CodeSociete);
                AjouterInformation(report, CommonCst.GCTreatmentReportInformation.CodeSite, contexteJournal.CodeSite);
            }
            if (!resultat.IsSuccess || listeTreatmentReport.Count == 0)
            {
                return resultat;
            }
            using (StreamResponse response = new TreatmentReportService().Save(new TreatmentReportParameters { TreatmentReports = listeTreatmentReport }))
            {
                resultat.Merge(response.Br);
            }
            return resultat;
        }

        public BusinessResult SauverControleIntegriteSyncLi(ControleIntegriteSyncLi controleIntegriteSyncLi)
        {
            Requires.NotNull(controleIntegriteSyncLi, "controleIntegriteSyncLi");
            return SauverIntegrite("IntegriteSyncLi", ", NrSync", ", @NRSYNC", controleIntegriteSyncLi, controleIntegriteSyncLi.Guid, controleIntegriteSyncLi.Site,
                controleIntegriteSyncLi.TypeLigne, controleIntegriteSyncLi.DateId, command => command.SetParam("NRSYNC", controleIntegriteSyncLi.Nr));
        }

        public BusinessResult SauverControleIntegriteSyncEn(ControleIntegriteSyncEn controleIntegriteSyncEn)
        {
            Requires.NotNull(controleIntegriteSyncEn, "controleIntegriteSyncEn");
            return SauverIntegrite("IntegriteSyncEn", string.Empty, string.Empty, controleIntegriteSyncEn, controleIntegriteSyncEn.Guid, controleIntegriteSyncEn.Site,
                controleIntegriteSyncEn.TypeLigne, controleIntegriteSyncEn.DateId, command => { });
        }

        private static BusinessResult SauverIntegrite(string table, string colonneSuite, string valeurSuite, ControleIntegrite controle, Guid id, string codeSite,
            string typeSync, DateTime dtSync, Action<DataAccessCommand> parametrerSuite)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(JournalService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format("IF NOT EXISTS (SELECT 1 FROM Commun.{0} WHERE DomaineId = @DOMAINEID"
                    + " AND CodeSite = @CODESITE AND NrEnregistrement = @NRENREGISTREMENT) INSERT INTO Commun.{0} (DomaineId, Id, Empreinte, NrEnregistrement,"
                    + " DtSysteme, CodeSite, TypeSync, DtSync{1}) VALUES (@DOMAINEID, @ID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME, @CODESITE, @TYPESYNC, @DTSYNC{2})",
                    table, colonneSuite, valeurSuite)))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", id);
                    command.SetParam("EMPREINTE", controle.Empreinte);
                    command.SetParam("NRENREGISTREMENT", controle.NrEnregistrement);
                    command.SetParam("DTSYSTEME", controle.DtSysteme);
                    command.SetParam("CODESITE", codeSite);
                    command.SetParam("TYPESYNC", typeSync);
                    command.SetParam("DTSYNC", dtSync);
                    parametrerSuite(command);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        internal static BusinessResult ControlerTreatmentReport(TreatmentReport report)
        {
            var resultat = new BusinessResult();
            // A type's number is the one CreerEvenementJournal gives it: its code's, else its own.
            if (!Enum.GetValues(typeof(CommonCst.GCTreatmentTypeEnum)).Cast<CommonCst.GCTreatmentTypeEnum>()
                .Any(type => (EnumHelper.GetValueDescription(type)?.sortOrder ?? (int)type) == report.TreatmentTypeId))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.DonneeObligatoire);
            }
            if (report.EndDate.HasValue && report.StartDate > report.EndDate.Value)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.DtDebutSupDtFin, BusinessErrorResCommon.ErreursCommunes.DtDebutSupDtFin);
            }
            return resultat;
        }

        private static void AjouterInformation(TreatmentReport report, string code, string valeur)
        {
            if (!string.IsNullOrEmpty(valeur) && JournalRules.DonnerInformation(report, code) == null)
            {
                report.TreatmentReportInformations.Add(new TreatmentReportInformation { Id = code, Comment = valeur });
            }
        }
    }
}
