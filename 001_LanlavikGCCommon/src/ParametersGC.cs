// Missing from the first commit, written from its callers (LienBalanceHelper and the TPV screens):
// the root of the GC's settings, whose sections are named Default.<Section>.
using System.Configuration;

using Lanlavik.Configuration;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default
    /// </summary>
    [SettingsGroupName("Default")]
    public partial class ParametersGC : ParameterSectionBase
    {
        private static readonly ParametersGC _default = new ParametersGC();

        private LienBalanceSection _lienBalance;

        public static ParametersGC Default
        {
            get { return _default; }
        }

        public LienBalanceSection LienBalance
        {
            get { return _lienBalance ?? (_lienBalance = new LienBalanceSection(this)); }
        }
    }
}
