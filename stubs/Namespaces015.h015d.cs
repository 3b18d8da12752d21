// Compiled into part 015 only (linked from its project): namespaces that its stock, compta and product files open in a
// using line but take no type from, declared nowhere in the build.
namespace Lanlavik.ApplicationServices.Internal { }
namespace Lanlavik.UI { }
namespace Lanlavik.Windows.Design { }
namespace Lanlavik.GC.GestionCom.Stock.Depots { }
