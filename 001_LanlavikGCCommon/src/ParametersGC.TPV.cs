// Missing from the first commit, written from its caller (part 015's till opening): the root's accessor to the till's
// section TPV.
namespace Lanlavik.GC.Common
{
    public partial class ParametersGC
    {
        private TPVSection _tpv;

        public TPVSection TPV
        {
            get { return _tpv ?? (_tpv = new TPVSection(this)); }
        }
    }
}
