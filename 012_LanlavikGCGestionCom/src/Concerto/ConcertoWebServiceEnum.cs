using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Preferences;

namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// Enumérateur des échanges EDI impliquant le webservice du logiciel Concerto
    /// </summary>
    public enum ConcertoWebServiceEnum
    {
        /// <summary>
        /// One member per web service exchange. The values are implicit, so COGNAC is 0 and is the
        /// default.
        /// </summary>
        COGNAC,
        ARMAGNAC
    }
}
