// Framework namespaces that part 005 opens in a using line without taking a type from them (linked into 005; empty here).
namespace Lanlavik.Tools.IW.Windows.GC { }
