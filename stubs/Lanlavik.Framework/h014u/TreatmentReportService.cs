// Stand-in for the maker's framework (Lanlavik.Progiciel.Treatment.TreatmentReportService and its query types): the
// treatment-report journal store read by query. A filter's values become a parameterised WHERE clause on the reports table
// (the domain, equal values, sets of values, date intervals, and informations a report must carry); the reports come
// back oldest first, with the informations asked for, serialised as a TreatmentReportResponse in the response's stream.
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
        };

        public StreamResponse LoadByQuery(TreatmentReportParameters parameters)
        {
            var response = new StreamResponse { Br = new BusinessResult() };
            var reports = new List<TreatmentReport>();
            using (var session = new DataAccessSession(response.Br))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    command.CommandText = ConstruireRequete(parameters.TreatmentReportFilter, command);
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
                if (parameters.TreatmentReportInformationsToLoad != null && parameters.TreatmentReportInformationsToLoad.Count > 0)
                {
                    foreach (TreatmentReport report in reports)
                    {
                        ChargerInformations(session, report, parameters.TreatmentReportInformationsToLoad);
                    }
                }
                session.Complete();
            }
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(TreatmentReportResponse)).WriteObject(stream, new TreatmentReportResponse { TreatmentReports = reports });
            stream.Position = 0;
            response.Stream = stream;
            return response;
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

        private static void ChargerInformations(DataAccessSession session, TreatmentReport report, Collection<string> codes)
        {
            string noms = string.Join(", ", codes.Select((code, i) => "@C" + i));
            using (DataAccessCommand command = session.CreateSqlCommand(string.Format(SelectInformations, noms)))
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
