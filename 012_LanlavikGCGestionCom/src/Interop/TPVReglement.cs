/*
 * Data contract with one member, the 32-bit integer NrReglement, which is zero unless set.
 */
using System;

using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Json;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract]
    public class TPVReglement
    {
        #region DataMember

        [DataMember]
        public Int32 NrReglement { get; set; }
        #endregion

    }
}
