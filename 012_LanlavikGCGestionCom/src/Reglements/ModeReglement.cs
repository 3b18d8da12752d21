using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Describes a payment mode keyed by Code: label, TypeReglement, several string settings, an
    /// icon code, an accounting type and a list of CptBqSocie pairs.
    /// </summary>
    [DataContract]
    public class ModeReglement
    {
        /// <summary>
        /// Starts as an empty list, so a new instance never returns null from CptBqSocie. Because
        /// the setter is private, callers fill the list in place.
        /// </summary>
        private List<CptBqSocie> _cptBqSocie = new List<CptBqSocie>();

        [Key]
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public ReglementCst.TypeReglementEnum TypeReglement { get; set; }

        [DataMember]
        public string EdBor{ get; set; }

        [DataMember]
        public string CptBq { get; set; }

        [DataMember]
        public string Devise { get; set; }

        [DataMember]
        public List<CptBqSocie> CptBqSocie
        {
            // interdit l'écriture directe
            get { return _cptBqSocie; }
            private set { _cptBqSocie = value; }
        }

        [DataMember]
        public string CodeIcone { get; set; }
        [DataMember]
        public TPVCst.TypeComptabilisationEnum TypeComptabilisation { get; set; }
    }
}
