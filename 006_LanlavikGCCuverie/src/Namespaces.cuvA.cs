// The GC's own namespaces that this part's traceability files open in a using line but take no type from.
namespace Lanlavik.GC.Cuverie.Inventaire.DAL { }
