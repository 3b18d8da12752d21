// GC namespaces that the part's files open with `using` but take no type from.
namespace Lanlavik.GC.ComptaMat.Proprietaire.Cave { }
namespace Lanlavik.GC.ComptaMat.Proprietaire.DataEntry { }
namespace Lanlavik.GC.ComptaMat.Proprietaire.Maquette { }
