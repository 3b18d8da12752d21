// Compiled into every project: the namespaces that the project's files open in a using line but
// take no type from (the maker's framework, and one of the GC's own). Declaring them here lets
// those using lines compile without inventing types for them.
namespace CommunCFGIP { }
namespace CFGIP.Entites { }
namespace IW { }
namespace IW.Data { }
namespace IW.Data.Entities { }
namespace Lanlavik.IW.ServiceModel.Serialization { }
namespace Lanlavik.IWDBFramework { }
namespace Lanlavik.Data.FormatState { }
namespace Lanlavik.Resources { }
namespace Lanlavik.CFGIP.General.Tiers { }
namespace Lanlavik.CFGIP.General.Pdv.Entities { }
namespace Lanlavik.Data.DAO { }
namespace Lanlavik.Data.DAO.Synchronization { }
namespace Lanlavik.Data.RequetesProxyCache { }
namespace Lanlavik.Framework.ServiceModel { }
namespace Lanlavik.Progiciel.Data { }
namespace Lanlavik.Progiciel.Data.Treatment { }
namespace Lanlavik.ServiceModel.Streaming { }
namespace Lanlavik.GC.Interface { }
namespace Lanlavik.Data.Client { }
namespace Lanlavik.Data.Internal { }
namespace Lanlavik.Data.Messaging { }
namespace Lanlavik.Linq { }
namespace Lanlavik.Windows.Droits { }
namespace Lanlavik.Application.Client { }
namespace Lanlavik.GC.Common.Interop.Delegates { }
namespace Lanlavik.GC.Common.Resources { }
namespace Lanlavik.GC.Common.Rules { }
namespace Lanlavik.GC.Reporting.External { }
namespace Lanlavik.GC.UIContracts { }
namespace GC.Common.Rules { }
