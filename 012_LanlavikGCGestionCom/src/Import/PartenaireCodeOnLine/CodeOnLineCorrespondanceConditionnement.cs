/*
 * A single mapping row that pairs a partner packaging code (a string) with a local packaging Guid.
 * Each instance gets a fresh key, so two rows holding the same pair still have distinct keys.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineCorrespondanceConditionnement
    {
        [DataMember]
        public string ConditionnementCodeOnLineCode { get; set; }

        [DataMember]
        public Guid ConditionnementIsaVigneId { get; set; }

        [DataMember]
        [Key]
        public Guid IdFictifOutils {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();
    }
}
