/*
 * A filter with a single flag, EstSiteAvecParamTPVActif, which defaults to false.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class SiteCaisseFiltre
    {
        #region Properties

        [DataMember()]
        public bool EstSiteAvecParamTPVActif { get; set; }

        #endregion

    }
}
