// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile without a reference to a higher part.
namespace Lanlavik.GC.Common.BLL { }
namespace Lanlavik.GC.Common.Entities { }
namespace Lanlavik.GC.Common.Entities.SysConfig { }
namespace Lanlavik.GC.ComptaMat.Comptabilite { }
namespace Lanlavik.GC.ComptaMat.Declarations.Contacts.Interloire { }
namespace Lanlavik.GC.ComptaMat.Declarations.User { }
namespace Lanlavik.GC.ComptaMat.Ecriture { }
namespace Lanlavik.GC.ComptaMat.Gestion { }
namespace Lanlavik.GC.ComptaMat.Journal { }
namespace Lanlavik.GC.ComptaMat.Referentiel { }
namespace Lanlavik.GC.ComptaMat.Stock { }
namespace Lanlavik.GC.ComptaMat.TiersTransaction { }
namespace Lanlavik.GC.Parametre { }
namespace Lanlavik.GC.PaysDouane { }
