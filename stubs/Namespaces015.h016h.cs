// Compiled into part 015 only (linked from its project): namespaces that the stock print generator and its report rules
// and other left-out files open in a using line but take no type from, declared nowhere in the build.
namespace Lanlavik.GC.Common.Sys.Error { }
namespace Lanlavik.GC.Common.Sys.Events { }
namespace Lanlavik.GC.Common.Sys.Logging { }
namespace Lanlavik.GC.ComptaMat.QualityControl { }
namespace Lanlavik.Windows.CommonResources { }
namespace Lanlavik.Windows.DataBinding { }
namespace Lanlavik.Windows.DataEntry.ValidationRules { }
namespace Lanlavik.CFGIP.General.Client.Software { }
namespace Lanlavik.Controls { }
namespace Lanlavik.Data.BusinessRule { }
namespace Lanlavik.GC.Common.EntitesCache.Parametres { }
namespace Lanlavik.GC.Common.Presentation { }
namespace Lanlavik.GC.GestionCom.LocalisationSites { }
namespace Lanlavik.GC.GestionCom.Lookup.Services { }
namespace Lanlavik.GC.GestionCom.Produits.ArticleTechnique { }
namespace Lanlavik.GC.GestionCom.Rules.Constantes { }
namespace CFGIP.General.Entities.WellKnownFramework { }
