// Missing from the first commit, written from its caller (DocumentInteropService): the root's accessor to the
// till printers' section ImprimanteTPV.
namespace Lanlavik.GC.Common
{
    public partial class ParametersGC
    {
        private ImprimanteTPVSection _imprimanteTPV;

        public ImprimanteTPVSection ImprimanteTPV
        {
            get { return _imprimanteTPV ?? (_imprimanteTPV = new ImprimanteTPVSection(this)); }
        }
    }
}
