// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile without a reference to a higher part.
namespace Lanlavik.GC.Common.BusinessEntities { }
namespace Lanlavik.GC.ComptaMat.Parametre.Dematerialisation.DRM { }
// Champagne, Alsace, Centre and Bergerac e-declaration rules:
namespace Lanlavik.GC.Common.Parametre { }
namespace Lanlavik.GC.Common.DataExport.TDE { }
namespace Lanlavik.GC.Common.Declaration { }
namespace Lanlavik.GC.ComptaMat.Accise { }
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Utilitaires { }
namespace Lanlavik.GC.ComptaMat.Declarations.PuissanceCalcul { }
namespace Lanlavik.GC.ComptaMat.EntitiesDataProviders { }
namespace Lanlavik.GC.ComptaMat.StockCalcul.PuissanceCalcul { }
namespace Lanlavik.GC.ComptaMat.Tiers { }
namespace Lanlavik.GC.Tools.IW.Common.Rules { }
namespace Lanlavik.GC.Tools.IW.Procedure.ArgumentProcedure { }
// Bordeaux e-declaration rules:
namespace Lanlavik.GC.ComptaMat.Entities { }
