// Compiled into part 006 only (linked from its project): the namespaces that its files open in a using
// line but take no type from (some are namespaces of its own files that are still left out of the build).
namespace Lanlavik.GC.Common.Services { }
namespace Lanlavik.GC.Common.Entities { }
namespace Lanlavik.GC.Cuverie.Entities { }
namespace Lanlavik.GC.Cuverie.Interventions { }
namespace Lanlavik.GC.Cuverie.Interventions.DAL { }
namespace Lanlavik.GC.Cuverie.Traçabilite { }
namespace Lanlavik.GC.Cuverie.Traçabilite.DAL { }
namespace Lanlavik.GC.Cuverie.Shared.Parametres { }
namespace Lanlavik.GC.Cuverie.Shared.CuverieShared { }
namespace Lanlavik.GC.Cuverie.Shared.CuverieCommon { }
namespace Lanlavik.GC.Cuverie.Parametres.Import { }
namespace Lanlavik.GC.Cuverie.Import.Parametres { }
namespace Lanlavik.GC.Cuverie.Analyses.DAL { }
namespace Lanlavik.GC.Cuverie.DAL { }
