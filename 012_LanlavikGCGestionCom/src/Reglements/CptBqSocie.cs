/*
 * Pairs a CptBq string with a Socie string under a contract with an empty namespace; the Order
 * values fix CptBq before Socie.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract(Namespace = "")]
    public class CptBqSocie
    {
        [Key]
        [DataMember(Order = 0)]
        public string CptBq { get; set; }

        [DataMember(Order = 1)]
        public string Socie { get; set; }
    }
}
