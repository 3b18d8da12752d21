/*
 * Exchange form of a payment mode with element order 0 to 6 and an empty namespace. Its CptBqSocie
 * pairs travel inside a CptBqSocieCollectionContainer instead of a bare list.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract(Namespace = "")]
    public class ModeReglementInterop
    {
        [Key]
        [DataMember(Order=0)]
        public string Code { get; set; }

        [DataMember(Order=1)]
        public string Libelle { get; set; }

        [DataMember(Order=2)]
        public ReglementCst.TypeReglementEnum TypeReglement { get; set; }

        [DataMember(Order=3)]
        public string EdBor { get; set; }

        [DataMember(Order=4)]
        public string CptBq { get; set; }

        [DataMember(Order=5)]
        public string Devise { get; set; }

        /// <summary>
        /// Unlike ModeReglement, the setter here is public, so callers may replace the whole
        /// container, null included.
        /// </summary>
        private CptBqSocieCollectionContainer _CptBqSocie = new CptBqSocieCollectionContainer();

        [DataMember(Order=6)]
        public CptBqSocieCollectionContainer CptBqSocie
        {
            get { return _CptBqSocie; }
            set { _CptBqSocie = value; }
        }
    }
}
