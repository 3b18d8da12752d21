// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile.
namespace GC.Common.Contracts { }
namespace GC.Common.Entities { }
namespace GC.ComptaMat.Entities { }
namespace GC.GestionCom.Contracts { }
namespace GC.GestionCom.Entities { }
namespace Lanlavik.GC.Common.Business.Stock { }
namespace Lanlavik.GC.Common.Cuve { }
namespace Lanlavik.GC.Common.Entities { }
namespace Lanlavik.GC.ComptaMat.Entities.Parametre { }
namespace Lanlavik.GC.ComptaMat.Liaison { }
namespace Lanlavik.GC.Cuverie.Entities { }
namespace Lanlavik.GC.GestionCom.Client.Entities { }
namespace Lanlavik.GC.GestionCom.Contracts.Proxies { }
namespace Lanlavik.GC.GestionCom.Entities.Stock { }
