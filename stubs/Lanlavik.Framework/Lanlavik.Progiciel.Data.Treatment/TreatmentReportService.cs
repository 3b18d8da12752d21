// Stand-in for the maker's framework (Lanlavik.Progiciel.Treatment.TreatmentReportService and its query types): the
// treatment-report journal store of the domain. LoadByQuery turns a filter's values into a parameterised WHERE clause on
// the reports table (the domain, equal values, sets of values, date intervals, and informations a report must carry);
// Load reads the given reports by id; both answer oldest first, with the informations asked for (Load: all of them),
// serialised as a TreatmentReportResponse in the response's stream. Save writes each report and its informations
// (one row per report and code, replaced when it exists).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Data.Treatment
{
    /// <summary>The type of a report, as the framework's type object (its number is TreatmentTypeId).</summary>
    public partial class TreatmentType
    {
        public short Id { get; set; }
    }

    public partial class TreatmentReport
    {
        public TreatmentType TreatmentType
        {
            get { return new TreatmentType { Id = (short)TreatmentTypeId }; }
            set { TreatmentTypeId = value.Id; }
        }
    }
}

namespace Lanlavik.Progiciel.Treatment
{
    /// <summary>A property of a report a filter can test.</summary>
    public enum TreatmentReportProperty
    {
        Type,
        StartDate,
        StartDateDT,
        // named by the integrity check (part 015: its reports, "domain 3001"): the number the report's type is stored under
        Domain,
        // named by the history purge (part 015: its reports by type): the report's type
        TreatmentType,
    }

    public partial class TreatmentReportFilterDateInterval
    {
        public DateTime StartDT { get; set; }
        public DateTime EndDT { get; set; }
    }

    public partial class TreatmentReportFilter
    {
        public TreatmentReportFilter()
        {
            FiltersValues = new Dictionary<TreatmentReportProperty, object>();
            SetOfFiltersValues = new Dictionary<TreatmentReportProperty, List<object>>();
            DateIntervalFiltersValues = new Dictionary<TreatmentReportProperty, TreatmentReportFilterDateInterval>();
        }

        public int DomainId { get; set; }
        public Dictionary<TreatmentReportProperty, object> FiltersValues { get; private set; }
        public Dictionary<TreatmentReportProperty, List<object>> SetOfFiltersValues { get; private set; }
        public Dictionary<TreatmentReportProperty, TreatmentReportFilterDateInterval> DateIntervalFiltersValues { get; private set; }

        /// <summary>Informations (code and value) a report must carry.</summary>
        public Collection<TreatmentReportInformation> FilterTreatmentReportInformations { get; set; }
    }

    public partial class TreatmentReportParameters : ParametersBase
    {
        public TreatmentReportFilter TreatmentReportFilter { get; set; }

        /// <summary>Codes of the informations read with each report.</summary>
        public Collection<string> TreatmentReportInformationsToLoad { get; set; }

        /// <summary>The reports to save, or to load by id.</summary>
        public List<TreatmentReport> TreatmentReports { get; set; }
    }

    [DataContract]
    public partial class TreatmentReportResponse
    {
        [DataMember] public List<TreatmentReport> TreatmentReports { get; set; }
    }

    public partial class TreatmentReportService
    {
        // no file shows the journal store's table and column names but TRR_DOM_ID, TRR_TRE_TYPE and TRR_DateDebut; chosen
        private const string Select =
            "SELECT TRR_ID, TRR_TRE_TYPE, TRR_Titre, TRR_Commentaire, TRR_CodeUtilisateur, TRR_NomPoste, TRR_CodeSite, " +
            "TRR_DateDebut, TRR_DateFin, TRR_Etat FROM TreatmentReport WHERE TRR_DOM_ID = @DomId";
        private const string SelectInformations =
            "SELECT TRI_Code, TRI_Commentaire FROM TreatmentReportInformation WHERE TRI_TRR_ID = @TrrId AND TRI_Code IN ({0})";

        private static readonly Dictionary<TreatmentReportProperty, string> Colonnes = new Dictionary<TreatmentReportProperty, string>
        {
            { TreatmentReportProperty.Type, "TRR_TRE_TYPE" },
            { TreatmentReportProperty.StartDate, "TRR_DateDebut" },
            { TreatmentReportProperty.StartDateDT, "TRR_DateDebut" },
            { TreatmentReportProperty.Domain, "TRR_TRE_TYPE" },
            { TreatmentReportProperty.TreatmentType, "TRR_TRE_TYPE" },
        };

        public StreamResponse LoadByQuery(TreatmentReportParameters parameters)
        {
            return Lire(parameters.TreatmentReportInformationsToLoad, command => ConstruireRequete(parameters.TreatmentReportFilter, command));
        }

        public StreamResponse Load(TreatmentReportParameters parameters)
        {
            return Lire(null, command =>
            {
                command.SetParam("@DomId", ServiceContext.Current.DomainId);
                var noms = parameters.TreatmentReports.Select((report, i) => "@Id" + i).ToList();
                for (int i = 0; i < noms.Count; i++)
                {
                    command.SetParam(noms[i], parameters.TreatmentReports[i].Id);
                }
                return Select + (noms.Count == 0 ? " AND 1 = 0" : " AND TRR_ID IN (" + string.Join(", ", noms) + ")") + " ORDER BY TRR_DateDebut ASC";
            });
        }

        public StreamResponse Save(TreatmentReportParameters parameters)
        {
            var response = new StreamResponse { Br = new BusinessResult() };
            using (var session = new DataAccessSession(response.Br))
            {
                foreach (TreatmentReport report in parameters.TreatmentReports)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(SaveReport))
                    {
                        command.SetParam("@TrrId", report.Id);
                        command.SetParam("@DomId", ServiceContext.Current.DomainId);
                        command.SetParam("@Type", report.TreatmentTypeId);
                        command.SetParam("@Titre", report.Title);
                        command.SetParam("@Commentaire", report.Comment == null ? null : new string(report.Comment));
                        command.SetParam("@CodeUtilisateur", report.UserCode);
                        command.SetParam("@NomPoste", report.ComputerName);
                        command.SetParam("@CodeSite", report.CodeSite);
                        command.SetParam("@DateDebut", report.StartDate);
                        command.SetParam("@DateFin", report.EndDate);
                        command.SetParam("@Etat", (int)report.TreatmentState);
                        command.ExecuteNonQuery();
                    }
                    foreach (TreatmentReportInformation information in report.TreatmentReportInformations)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(SaveInformation))
                        {
                            command.SetParam("@TrrId", report.Id);
                            command.SetParam("@Code", information.Id);
                            command.SetParam("@Commentaire", information.Comment);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                session.Complete();
            }
            response.Stream = Serialiser(parameters.TreatmentReports);
            return response;
        }

        private const string SaveReport =
            "UPDATE TreatmentReport SET TRR_TRE_TYPE = @Type, TRR_Titre = @Titre, TRR_Commentaire = @Commentaire, " +
            "TRR_CodeUtilisateur = @CodeUtilisateur, TRR_NomPoste = @NomPoste, TRR_CodeSite = @CodeSite, TRR_DateDebut = @DateDebut, " +
            "TRR_DateFin = @DateFin, TRR_Etat = @Etat WHERE TRR_ID = @TrrId AND TRR_DOM_ID = @DomId; " +
            "IF @@ROWCOUNT = 0 INSERT INTO TreatmentReport (TRR_ID, TRR_DOM_ID, TRR_TRE_TYPE, TRR_Titre, TRR_Commentaire, TRR_CodeUtilisateur, " +
            "TRR_NomPoste, TRR_CodeSite, TRR_DateDebut, TRR_DateFin, TRR_Etat) VALUES (@TrrId, @DomId, @Type, @Titre, @Commentaire, " +
            "@CodeUtilisateur, @NomPoste, @CodeSite, @DateDebut, @DateFin, @Etat)";
        private const string SaveInformation =
            "UPDATE TreatmentReportInformation SET TRI_Commentaire = @Commentaire WHERE TRI_TRR_ID = @TrrId AND TRI_Code = @Code; " +
            "IF @@ROWCOUNT = 0 INSERT INTO TreatmentReportInformation (TRI_TRR_ID, TRI_Code, TRI_Commentaire) VALUES (@TrrId, @Code, @Commentaire)";

        private static StreamResponse Lire(Collection<string> informations, Func<DataAccessCommand, string> requete)
        {
            var response = new StreamResponse { Br = new BusinessResult() };
            var reports = new List<TreatmentReport>();
            using (var session = new DataAccessSession(response.Br))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    command.CommandText = requete(command);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            reports.Add(new TreatmentReport
                            {
                                Id = reader.GetGuidValue("TRR_ID"),
                                TreatmentTypeId = reader.GetValue<int>("TRR_TRE_TYPE"),
                                Title = reader.GetStringValue("TRR_Titre"),
                                Comment = reader.GetStringValue("TRR_Commentaire")?.ToCharArray(),
                                UserCode = reader.GetStringValue("TRR_CodeUtilisateur"),
                                ComputerName = reader.GetStringValue("TRR_NomPoste"),
                                CodeSite = reader.GetStringValue("TRR_CodeSite"),
                                StartDate = reader.GetValue<DateTime>("TRR_DateDebut"),
                                EndDate = reader.GetNullableValue<DateTime>("TRR_DateFin"),
                                TreatmentState = (TreatmentState)reader.GetValue<int>("TRR_Etat"),
                            });
                        }
                    }
                }
                if (informations == null || informations.Count > 0)
                {
                    foreach (TreatmentReport report in reports)
                    {
                        ChargerInformations(session, report, informations);
                    }
                }
                session.Complete();
            }
            response.Stream = Serialiser(reports);
            return response;
        }

        private static Stream Serialiser(List<TreatmentReport> reports)
        {
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(TreatmentReportResponse)).WriteObject(stream, new TreatmentReportResponse { TreatmentReports = reports });
            stream.Position = 0;
            return stream;
        }

        /// <summary>The query of the filter's conditions, their values set on the command; oldest report first.</summary>
        internal static string ConstruireRequete(TreatmentReportFilter filter, DataAccessCommand command)
        {
            var sql = new StringBuilder(Select);
            command.SetParam("@DomId", filter.DomainId);
            int n = 0;
            foreach (KeyValuePair<TreatmentReportProperty, object> valeur in filter.FiltersValues)
            {
                sql.AppendFormat(" AND {0} = @P{1}", Colonnes[valeur.Key], n);
                command.SetParam("@P" + n++, valeur.Value);
            }
            foreach (KeyValuePair<TreatmentReportProperty, List<object>> ensemble in filter.SetOfFiltersValues)
            {
                var noms = new List<string>();
                foreach (object valeur in ensemble.Value)
                {
                    noms.Add("@P" + n);
                    command.SetParam("@P" + n++, valeur);
                }
                sql.AppendFormat(noms.Count == 0 ? " AND 1 = 0" : " AND {0} IN ({1})", Colonnes[ensemble.Key], string.Join(", ", noms));
            }
            foreach (KeyValuePair<TreatmentReportProperty, TreatmentReportFilterDateInterval> intervalle in filter.DateIntervalFiltersValues)
            {
                sql.AppendFormat(" AND {0} BETWEEN @P{1} AND @P{2}", Colonnes[intervalle.Key], n, n + 1);
                command.SetParam("@P" + n++, intervalle.Value.StartDT);
                command.SetParam("@P" + n++, intervalle.Value.EndDT);
            }
            if (filter.FilterTreatmentReportInformations != null)
            {
                foreach (TreatmentReportInformation information in filter.FilterTreatmentReportInformations)
                {
                    sql.AppendFormat(" AND EXISTS (SELECT 1 FROM TreatmentReportInformation WHERE TRI_TRR_ID = TRR_ID AND TRI_Code = @P{0} AND TRI_Commentaire = @P{1})", n, n + 1);
                    command.SetParam("@P" + n++, information.Id);
                    command.SetParam("@P" + n++, information.Comment);
                }
            }
            sql.Append(" ORDER BY TRR_DateDebut ASC");
            return sql.ToString();
        }

        /// <summary>The report's informations of the given codes (all of them for null).</summary>
        private static void ChargerInformations(DataAccessSession session, TreatmentReport report, Collection<string> codes)
        {
            codes = codes ?? new Collection<string>();
            string noms = string.Join(", ", codes.Select((code, i) => "@C" + i));
            using (DataAccessCommand command = session.CreateSqlCommand(codes.Count == 0 ? SelectInformations.Replace(" AND TRI_Code IN ({0})", string.Empty) : string.Format(SelectInformations, noms)))
            {
                command.SetParam("@TrrId", report.Id);
                for (int i = 0; i < codes.Count; i++)
                {
                    command.SetParam("@C" + i, codes[i]);
                }
                using (DataAccessReaderResult reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        report.TreatmentReportInformations.Add(new TreatmentReportInformation
                        {
                            Id = reader.GetStringValue("TRI_Code"),
                            Comment = reader.GetStringValue("TRI_Commentaire"),
                        });
                    }
                }
            }
        }
    }
}
