// Compiled into part 015 only (linked from its project): namespaces that the product screens (src\Produits) open in a using
// line but take no type from, declared nowhere in the build. None of them hides a type that a file of part 015 names.
namespace Lanlavik.GC.GestionCom.DonneesReference { }
namespace Lanlavik.GC.GestionCom.Produits.Filtres { }
namespace Lanlavik.GC.GestionCom.UIEntities.Produits.Filtres { }
namespace Lanlavik.GC.GestionCom.UIEntities.TPV { }
namespace Lanlavik.GC.GestionCom.TiersExtensions { }
namespace Lanlavik.GC.Basket { }
namespace Lanlavik.Validations { }
namespace Lanlavik.Windows.Data.PropertyDescription.ValidationRules { }
namespace CO.ExternalEntities.Enumerations { }
