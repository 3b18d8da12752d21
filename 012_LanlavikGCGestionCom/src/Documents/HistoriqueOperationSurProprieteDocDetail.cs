/*
 * Fixes TProprieteObjet to ProprieteDocDetailEnum and adds no members.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationSurProprieteDocDetail : HistoriqueOperationSurPropriete<ProprieteDocDetailEnum>
    {
    }
}
