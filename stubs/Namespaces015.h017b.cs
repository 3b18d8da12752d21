// Compiled into part 015 only (linked from its project), like Namespaces015.cs: a namespace that a stock screen's
// code-behind opens in a using line but takes no type from, declared nowhere in the build.
namespace Lanlavik.GC.GestionCom.Rules.ServiceReferenceQualite { }
