// Missing from the first commit, written from its callers (the client start, which opens a screen through its form proxy as
// the maker's shell opened a menu entry): the proxy of the DRM declaration print window of this part (ImpressionDRMForm),
// which builds the window and shows it modal.
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ImpressionDRMFormProxy : UIFormProxyBase
    {
        private static readonly ImpressionDRMFormProxy _instance = new ImpressionDRMFormProxy();

        public static ImpressionDRMFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(ImpressionDRMForm).AssemblyQualifiedName; }
        }
    }
}
