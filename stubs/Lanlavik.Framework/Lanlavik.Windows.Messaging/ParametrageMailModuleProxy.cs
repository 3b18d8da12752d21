// Stands in for the maker's proxy of the mail settings module (Lanlavik.Windows.Messaging.ParametrageMailModuleProxy):
// run from the native side, it builds the messaging settings module and runs it. That module is the maker's and no file
// holds it, so running the proxy here reports it unavailable.
namespace Lanlavik.Windows.Messaging
{
    public partial class ParametrageMailModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.Windows.Messaging.ParametrageMailModule, IW.Windows"; }
        }
    }
}
