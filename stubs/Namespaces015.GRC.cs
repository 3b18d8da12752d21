// Compiled into part 015 only (linked from its project): namespaces that the GRC popups' views open in a using line (the document
// management's screens, the GestionCom client proxies under their alias) and that no assembly of the build holds.
namespace GDSD.UI { }
namespace Lanlavik.GC.GestionCom.Client.Proxy { }
