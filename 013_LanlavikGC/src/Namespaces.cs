// The GC's own namespaces that this part's Cuverie traceability, intervention and analysis files
// open in a using line but take no type from.
namespace Lanlavik.GC.Cuverie.Entities { }
namespace Lanlavik.GC.Cuverie.Entities.Rules { }
namespace Lanlavik.GC.Cuverie.Entities.DomainValues { }
namespace Lanlavik.GC.Cuverie.Rules.QT { }
namespace Lanlavik.GC.Cuverie.Rules.Traçabilité { }
namespace Lanlavik.GC.GestionCom.Entities.DomainValues { }
