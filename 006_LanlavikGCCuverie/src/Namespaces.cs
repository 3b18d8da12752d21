// The GC's own namespaces that this part's files open in a using line but take no type from.
namespace Lanlavik.GC.Cuverie.DAL { }
namespace Lanlavik.GC.Cuverie.Entities { }
