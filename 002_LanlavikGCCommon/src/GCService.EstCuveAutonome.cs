// Missing from the first commit: whether the dossier runs the stand-alone cellar application (CommonCst.RadicalAppliCuveAutonome),
// which writes no excise movements; the Cuverie services and the excise transformations of part 014 ask it.
using System;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Common
{
    public static partial class GCService
    {
        /// <summary>True when the connected application is the stand-alone cellar one (radical IS-CV).</summary>
        public static bool EstCuveAutonome()
        {
            return string.Equals(ClientContext.Current.RadicalApplication, CommonCst.RadicalAppliCuveAutonome, StringComparison.OrdinalIgnoreCase);
        }
    }
}
