/*
 * Holds the scale link settings: whether a scale is used, and the PortCom name kept as a string.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class ParamLienBalance
    {
        #region Properties

        [DataMember()]
        public string PortCom { get; set; }

        [DataMember()]
        public bool UtiliseLienBalance { get; set; }
        #endregion
    }
}
