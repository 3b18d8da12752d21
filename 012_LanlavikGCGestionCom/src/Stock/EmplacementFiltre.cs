/*
 * Filter criteria for locations, made up of a single depot, a list of depots and a mode, all
 * optional. LstDepotsId has no initializer and is null until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class EmplacementFiltre
    {
        [DataMember]
        public Guid? DepotId { get; set; }

        [DataMember]
        public List<Guid> LstDepotsId { get; set; }

        [DataMember]
        public CommonCst.ModeSocieDepotEmpltEnum? Mode { get; set; }
    }
}
