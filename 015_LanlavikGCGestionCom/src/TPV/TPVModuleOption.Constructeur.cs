// GC's own code, written from its caller (the till ticket, which builds the quick catalogue's option with only its site):
// a till module option under its own name, which the module may change.
namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class TPVModuleOption
    {
        public TPVModuleOption() : this("TPVModuleOption", false) { }
    }
}
