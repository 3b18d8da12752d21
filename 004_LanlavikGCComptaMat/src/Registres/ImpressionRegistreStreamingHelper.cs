// Missing from the first commit, written from its callers (part 005's register print): the register lines read back from the
// stream that IImpressionRegistreStreamingService answers (a List<ImpressionMvtComptaMatDetail> written by DataContractSerializer,
// as the other streamed lists of the GC are).
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public static class ImpressionRegistreStreamingHelper
    {
        public static List<ImpressionMvtComptaMatDetail> LireReponseChargerRegistre(Stream stream)
        {
            Requires.NotNull(stream, "stream");
            return (List<ImpressionMvtComptaMatDetail>)new DataContractSerializer(typeof(List<ImpressionMvtComptaMatDetail>)).ReadObject(stream);
        }

        public static void EcrireReponseChargerRegistre(Stream stream, List<ImpressionMvtComptaMatDetail> lignes)
        {
            Requires.NotNull(stream, "stream");
            new DataContractSerializer(typeof(List<ImpressionMvtComptaMatDetail>)).WriteObject(stream, lignes ?? new List<ImpressionMvtComptaMatDetail>());
        }
    }
}
