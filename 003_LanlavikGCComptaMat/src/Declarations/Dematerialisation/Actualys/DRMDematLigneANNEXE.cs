/*
 * Carries one ANNEXE line: the DateNonApurement, NrAcciseNonApurement, NrDocAccompagnement and
 * TypeDocument values plus a list of TitresMvt strings, all serialized as DataContract members.
 */
using Lanlavik.GC.Common.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneANNEXE
    {
        private List<string> _titresMvt = new List<string>();

        /// <summary>
        /// This is not nullable, so an unset value serializes as DateTime.MinValue rather than
        /// being absent.
        /// </summary>
        [DataMember]
        public DateTime DateNonApurement { get; set; }

        [DataMember]
        public string NrAcciseNonApurement { get; set; }

        [DataMember]
        public string NrDocAccompagnement { get; set; }

        [DataMember]
        public List<string> TitresMvt { get { return _titresMvt; } private set { _titresMvt = value; } }

        [DataMember]
        public string TypeDocument { get; set; }
    }
}
