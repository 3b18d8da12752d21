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
        ARMAGNAC,
        // named by the movement-title entry: the Cognac exchange under another name, and the champagne merchants' exchange
        // (no file shows its code)
        Cognac = COGNAC,
        ChampagneNegociant = 2
    }
}
