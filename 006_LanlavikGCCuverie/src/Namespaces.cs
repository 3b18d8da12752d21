// The GC's own namespaces that this part's files open in a using line but take no type from.
namespace Lanlavik.GC.Cuverie.DAL { }
namespace Lanlavik.GC.Cuverie.Entities { }
namespace Lanlavik.GC.AppLog.Entities { }
namespace Lanlavik.GC.Common.DAL.DTOs { }
namespace Lanlavik.GC.Common.Services { }
namespace Lanlavik.GC.Cuverie.Analyses.DAL { }
namespace Lanlavik.GC.Cuverie.DAL.ParametresSQLCommun { }
namespace Lanlavik.GC.Cuverie.Interventions.DAL { }
namespace Lanlavik.GC.Cuverie.Contracts.DAL { }
namespace Lanlavik.GC.Cuverie.Exceptions { }
namespace Lanlavik.GC.Cuverie.Shared.CuverieCommon { }
namespace Lanlavik.GC.Cuverie.Shared.CuverieShared { }
namespace Lanlavik.GC.Cuverie.Shared.Parametres { }
namespace Lanlavik.GC.Cuverie.Traçabilite.DAL { }
namespace Lanlavik.GC.PersAGV { }
namespace Lanlavik.GC.Common.Business { }
