// Missing from the first commit, written from its caller (part 001's MoulinetteInteropService: the native migration manager's
// command ExecuterMoulinetteRapportTraitement, with a company, a site and whether it is the central site): the integrity
// records of the dossier's treatment reports that have none yet, so that the integrity check (ControleIntegriteService,
// ControleIntegriteRules.ControlerIntegriterRapportsDeTraitements) finds them chained. Each report of the GC's treatment
// types with no record in Commun.IntegriteRapportDeTraitements gets one, oldest first, for the company and site given,
// numbered after the site's last record, its fingerprint chained to the previous one (the first of a site to
// CommonCst.ControleIntegrite.EmpreinteRapportDeTraitement) from the same values and salts the check reads back. All in one
// session, committed only when every record is written. No file shows which company a report with no record is of, nor the
// records' synchronisation state: chosen the company given, and Envoye
// on the central site, AEnvoyer elsewhere (a remote site's record still to send).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Common
{
    public class MoulinetteControleIntegriteRapportDeTraitementService : ServiceBase, IMoulinetteControleIntegriteRapportDeTraitementService
    {
        private const string RequeteEnregistrements = "SELECT TreatmentReportId, SiteId, NrEnregistrement, Empreinte FROM Commun.IntegriteRapportDeTraitements WHERE DomaineId = @DOMAINEID";

        private const string RequeteAjouter = "INSERT INTO Commun.IntegriteRapportDeTraitements (DomaineId, TreatmentReportId, TreatmentReportTreatmentTypeId, EtatSynchroId,"
            + " SocieteId, SiteId, Empreinte, NrEnregistrement, DtSysteme) VALUES (@DOMAINEID, @ID, @TYPE, @ETATSYNCHRO, @SOCIETEID, @SITEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

        public BusinessResult SauverMoulinetteControleIntegriteRapportDeTraitement(Guid societeId, Guid siteId, bool estSiteCentral)
        {
            var resultat = new BusinessResult();
            List<TreatmentReport> rapports = ChargerRapports(resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            string etatSynchro = EnumHelper.GetDataValue(estSiteCentral ? CommonCst.EtatSynchro.Envoye : CommonCst.EtatSynchro.AEnvoyer);
            using (var session = new GCDataAccessSession(resultat, typeof(MoulinetteControleIntegriteRapportDeTraitementService)))
            {
                var enregistres = new HashSet<Guid>();
                int nrEnregistrement = 0;
                string empreintePrecedente = CommonCst.ControleIntegrite.EmpreinteRapportDeTraitement;
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteEnregistrements))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            enregistres.Add(reader.GetGuidValue("TreatmentReportId"));
                            int nr = reader.GetValue<int>("NrEnregistrement");
                            if (reader.GetGuidValue("SiteId") == siteId && nr > nrEnregistrement)
                            {
                                nrEnregistrement = nr;
                                empreintePrecedente = reader.GetStringValue("Empreinte");
                            }
                        }
                    }
                }
                foreach (TreatmentReport rapport in rapports.Where(r => !enregistres.Contains(r.Id)).OrderBy(r => r.StartDate))
                {
                    var controle = new ControleIntegriteRapportDeTraitement
                    {
                        Id = rapport.Id,
                        TypeOperation = rapport.TreatmentTypeId,
                        EtatSynchroId = etatSynchro,
                        SocieteId = societeId,
                        SiteId = siteId,
                        NrEnregistrement = ++nrEnregistrement,
                        DtSysteme = DateTimeHelper.RetraiterDatePourSQL(DateTime.Now),
                        // as the check reads them back from the report
                        DtDebut = rapport.StartDate,
                        Commentaire = new string(rapport.Comment),
                        CodeUtilisateur = rapport.UserCode,
                        TitreOperation = rapport.Title,
                        SelStatique = CommonCst.ControleIntegrite.SelStatiqueRapportDeTraitement,
                        SelVariable = ControleIntegriteHelper.GenererSelVariable(rapport.Id.ToString()),
                        EmpreintePrecedente = empreintePrecedente,
                    };
                    controle.Empreinte = ControleIntegriteHelper.GenererEmpreinteElement(controle, TypeSeparateurDecimalEnum.Point);
                    using (DataAccessCommand command = session.CreateSqlCommand(RequeteAjouter))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", controle.Id);
                        command.SetParam("TYPE", (short)controle.TypeOperation);
                        command.SetParam("ETATSYNCHRO", controle.EtatSynchroId);
                        command.SetParam("SOCIETEID", controle.SocieteId);
                        command.SetParam("SITEID", controle.SiteId);
                        command.SetParam("EMPREINTE", controle.Empreinte);
                        command.SetParam("NRENREGISTREMENT", controle.NrEnregistrement);
                        command.SetParam("DTSYSTEME", controle.DtSysteme);
                        command.ExecuteNonQuery();
                    }
                    empreintePrecedente = controle.Empreinte;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>The domain's reports of the GC's treatment types, from the journal's store.</summary>
        private static List<TreatmentReport> ChargerRapports(BusinessResult resultat)
        {
            var filtre = new TreatmentReportFilter { DomainId = ServiceContext.Current.DomainId };
            filtre.SetOfFiltersValues.Add(TreatmentReportProperty.Type, GCEnumHelper.GetNumericValues<CommonCst.GCTreatmentTypeEnum>().Cast<object>().ToList());
            using (StreamResponse reponse = new TreatmentReportService().LoadByQuery(new TreatmentReportParameters { TreatmentReportFilter = filtre }))
            {
                resultat.Merge(reponse.Br);
                if (!resultat.IsSuccess)
                {
                    return new List<TreatmentReport>();
                }
                var lues = (TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(reponse.Stream);
                return lues.TreatmentReports ?? new List<TreatmentReport>();
            }
        }
    }
}
