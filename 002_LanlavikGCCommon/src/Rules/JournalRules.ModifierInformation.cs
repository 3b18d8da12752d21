// Missing from the first commit (GC's own rules), written from their caller (part 015's history purge): a treatment
// report's information lines are set by their code, and a value kept in one of them is stored as its XML.
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    public static partial class JournalRules
    {
        /// <summary>Sets the information of this code carried by the report (adds it when the report has none).</summary>
        public static void ModifierInformation(TreatmentReport treatmentReport, string code, string valeur)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");
            var information = treatmentReport.TreatmentReportInformations.FirstOrDefault(x => x.Id == code);
            if (information == null)
            {
                treatmentReport.TreatmentReportInformations.Add(new TreatmentReportInformation { Id = code, Comment = valeur });
            }
            else
            {
                information.Comment = valeur;
            }
        }

        /// <summary>Sets the report's technical data (its DonneesTechniques information).</summary>
        public static void ModifierDonneesTechniques(TreatmentReport treatmentReport, string valeur)
        {
            ModifierInformation(treatmentReport, CommonCst.GCTreatmentReportInformation.DonneesTechniques, valeur);
        }

        /// <summary>The value as data-contract XML (UTF-8 text); null for null.</summary>
        public static string SerialiszerVersXML<T>(T valeur)
        {
            return EtatFenetreHelper.Serialiser(valeur);
        }

        /// <summary>The value of the XML that <see cref="SerialiszerVersXML{T}"/> wrote.</summary>
        public static T DeSerializerFluxXML<T>(string xml)
        {
            using (var flux = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(flux);
            }
        }
    }
}
