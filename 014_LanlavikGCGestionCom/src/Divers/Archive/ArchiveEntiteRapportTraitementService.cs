namespace Lanlavik.GC.GestionCom.Divers.Archive
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.GestionCom.Divers.Archive.DAL;
    using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.Treatment;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;

    [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteService.tt", "1.0.0.0")]
    internal class ArchiveEntiteRapportTraitementService : ArchiveEntiteServiceBase
    {
        internal override string NomArchive
        {
            get
            {
                return EnumHelper.GetDataValue(FichierArchiveEnum.RapportTraitements);
            }
        }

        internal override BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre)
        {
            BusinessResult<List<string[]>> bResult = new BusinessResult<List<string[]>>();

            TreatmentReportFilter trFilter = new TreatmentReportFilter
            {
                DomainId = GCService.RenvoyerDomaine()
            };
            trFilter.DateIntervalFiltersValues.Add(TreatmentReportProperty.StartDate,
                new TreatmentReportFilterDateInterval()
                {
                    StartDT = filtre.DateIntervaleExercice.StartDate ?? DateTime.MinValue,
                    EndDT = (filtre.DateIntervaleExercice.EndDate ?? filtre.DateArchive).Value
                });

            trFilter.FilterTreatmentReportInformations = new Collection<TreatmentReportInformation>
            {
                new TreatmentReportInformation
                {
                    Id = CommonCst.GCTreatmentReportInformation.CodeSociete,
                    Comment = filtre.CodeSociete
                }
            };

            var brTreatment = new TreatmentReportService().LoadByQuery(
                new TreatmentReportParameters
                {
                    TreatmentReportFilter = trFilter,
                    TreatmentReportInformationsToLoad = new Collection<string>
                    {
                        CommonCst.GCTreatmentReportInformation.CodeSociete,
                        CommonCst.GCTreatmentReportInformation.CodeSite
                    }
                });
            bResult.Merge(brTreatment.Br);

            if (bResult.IsSuccess)
            {
                var trrep = (TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(brTreatment.Stream);
                bResult.Value = new List<string[]>() { ArchiveDescriptionHelper.DonnerEnteteColonne(FichierArchiveEnum.RapportTraitements) };
                if (!trrep.TreatmentReports.IsNullOrEmpty())
                {
                    bResult.Value.AddRange(trrep.TreatmentReports.Select(treatmentReport => new[] 
            { 
                (JournalRules.DonnerInformation(treatmentReport, CommonCst.GCTreatmentReportInformation.CodeSociete) ?? string.Empty).PadRight(7),
                (JournalRules.DonnerInformation(treatmentReport, CommonCst.GCTreatmentReportInformation.CodeSite) ?? string.Empty).PadRight(7), 
                (treatmentReport.TreatmentType.Id.ToString(CultureInfo.CurrentCulture) ?? string.Empty).PadLeft(4, '0'), 
                (treatmentReport.TreatmentState.ToString() ?? string.Empty).PadRight(4),
                (treatmentReport.StartDate.ToShortDateString()), 
                (treatmentReport.EndDate.HasValue ? treatmentReport.EndDate.Value.ToShortDateString() : string.Empty), 
                (treatmentReport.Title ?? string.Empty).PadRight(90), 
                (treatmentReport.ComputerName ?? string.Empty).PadRight(90) 
            }
                        ));
                }
            }

            return bResult;
        }
    }
}
