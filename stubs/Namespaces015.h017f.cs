// Compiled into part 015 only (linked from its project): namespaces that files of part 015 open in a using line (some as an
// alias they never use) but take no type from, declared nowhere in the build.
namespace CFGIP.General.Guid { }
namespace Lanlavik.GC.GestionCom.UI.Properties.Keys { }
