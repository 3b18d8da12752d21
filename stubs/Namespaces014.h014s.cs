// Compiled into part 014 only (linked from its project): namespaces that the Stock, Produits and Documents files open
// in a using line (or alias) but take no type from, declared nowhere in the build.
namespace CO.ExternalContracts { }
namespace Lanlavik.GC.ComptaMat.Rules.Declarations { }
