// Compiled into part 015 only (linked from its project): namespaces that the shipment entry (src\Expeditions) opens in a
// using line but takes no type from, declared nowhere in the build. None of them hides a type that a file of part 015 names.
namespace Lanlavik.GC.IP.Data { }
namespace Lanlavik.GC.IP.Entities { }
namespace Lanlavik.GC.CO.ExternalEntities { }
namespace Lanlavik.GC.GestionCom.Client.ServiceContracts { }
namespace Lanlavik.GC.GestionCom.Lookup.SaisieExpedition.SaisieCommandeALivrer { }
