using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// L'avancement d'une étape de purge, tenu dans son rapport de traitement : l'état du rapport et une information par
    /// concept (le nombre d'enregistrements supprimés) ou sous-concept (« traités/total »).
    /// </summary>
    public static class PurgeConceptBase
    {
        /// <summary>Enregistre l'état et les informations du rapport dans le journal.</summary>
        public static BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");
            using (StreamResponse response = new TreatmentReportService().Save(new TreatmentReportParameters { TreatmentReports = new List<TreatmentReport> { treatmentReport } }))
            {
                return response.Br;
            }
        }

        /// <summary>Relit le rapport du traitement et en donne l'avancement de l'étape du concept et de ses sous-concepts.</summary>
        public static BusinessResult<EtapePurge> RegarderAvancement(string concept, IList<string> sousConcepts, Guid treatmentId)
        {
            var result = new BusinessResult<EtapePurge>();
            var parameters = new TreatmentReportParameters { TreatmentReports = new List<TreatmentReport> { new TreatmentReport { Id = treatmentId } } };
            using (StreamResponse response = new TreatmentReportService().Load(parameters))
            {
                result.Merge(response.Br);
                if (!result.IsSuccess)
                {
                    return result;
                }
                var reports = ((TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(response.Stream)).TreatmentReports;
                TreatmentReport report = reports?.FirstOrDefault();
                if (report == null)
                {
                    return result;
                }
                result.Value = new EtapePurge { Etat = report.TreatmentState };
                ConceptPurgeEnum conceptPurge;
                if (TrouverConcept(concept, out conceptPurge))
                {
                    result.Value.Concept = conceptPurge;
                }
                foreach (TreatmentReportInformation information in report.TreatmentReportInformations)
                {
                    if (sousConcepts != null && sousConcepts.Contains(information.Id))
                    {
                        string[] avancement = (information.Comment ?? string.Empty).Split('/');
                        result.Value.ListeSousEtape.Add(new EtapePurgeDetail
                        {
                            SousConcept = information.Id,
                            NombreElementTraite = LireNombre(avancement[0]),
                            NombreElement = avancement.Length > 1 ? LireNombre(avancement[1]) : 0,
                            Etat = report.TreatmentState,
                        });
                    }
                    else
                    {
                        result.Value.NombreEnregistrementSupprimes = LireNombre(information.Comment);
                    }
                }
            }
            return result;
        }

        private static bool TrouverConcept(string concept, out ConceptPurgeEnum conceptPurge)
        {
            foreach (ConceptPurgeEnum valeur in Enum.GetValues(typeof(ConceptPurgeEnum)))
            {
                if (string.Equals(EnumHelper.GetDataValue(valeur), concept, StringComparison.Ordinal))
                {
                    conceptPurge = valeur;
                    return true;
                }
            }
            conceptPurge = default(ConceptPurgeEnum);
            return false;
        }

        private static int LireNombre(string texte)
        {
            int nombre;
            return int.TryParse(texte, NumberStyles.Integer, CultureInfo.InvariantCulture, out nombre) ? nombre : 0;
        }
    }
}
