// Compiled into part 015 (linked from its project), like Namespaces015.cs: namespaces that the Stock, Produits, Documents and
// Expeditions files open in a using line but take no type from, declared nowhere in the build.
namespace IP.Contracts { }
namespace IP.Windows { }
namespace Lanlavik.Algorithms { }
namespace Lanlavik.GC.Client { }
namespace Lanlavik.GC.ComptaMat.Client { }
namespace Lanlavik.GC.GestionCom.Articles { }
namespace Lanlavik.GC.GestionCom.Declarations { }
namespace Lanlavik.GC.GestionCom.Documents.Contracts { }
namespace Lanlavik.GC.GestionCom.Documents.Services { }
namespace Lanlavik.GC.GestionCom.Documents.UI { }
namespace Lanlavik.GC.GestionCom.Documents.UIServices { }
namespace Lanlavik.GC.GestionCom.Parametres.ModuleUI { }
namespace Lanlavik.Infrastructure { }
namespace Lanlavik.Windows.Data.UI.PropertyDescription { }
namespace Lanlavik.Windows.Utility { }
