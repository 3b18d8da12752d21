// Compiled into part 015 only (linked from its project): namespaces that files of part 015 open in a using line (some as an
// alias they never use) but take no type from, declared nowhere in the build.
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
namespace GC.GestionCom.GestionCom_Resources.GlobalResources { }
namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.CentresAnalytiques { }
namespace Lanlavik.GC.Common.Parametrages.GuidesTenueComptable { }
namespace Lanlavik.GC.GestionCom.Properties.CFGIP_GeneralResources { }
namespace Lanlavik.GC.GestionCom.Properties.GC_GestionComResources { }
namespace Lanlavik.GC.GestionCom.Properties.LanlavikGCGestionComResources { }
namespace Lanlavik.GC.GestionCom.Properties.ResourcesComptaMat { }
namespace Lanlavik.Windows.Lookups.ObjectLinking { }
