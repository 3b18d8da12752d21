/*
 * Keyed settings record holding an export path, the int NrLiaison that RegCaveHisto also carries,
 * and a ConvV11Incomplete flag.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class RegCaveParamDomaine
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string CheminExport { get; set; }

        [DataMember]
        public int NrLiaison { get; set; }

        [DataMember]
        public bool ConvV11Incomplete { get; set; }
    }
}
