// Compiled into part 015 only (linked from its project): the namespaces that the product family screens of
// src\Produits open in a using line but take no type from, declared nowhere in the build.
namespace Lanlavik.GC.ComptaMat.Declarations.Interop { }
namespace Lanlavik.GC.ComptaMat.Parametre.Interop { }
namespace Lanlavik.Windows.DataVisualization { }
namespace Lanlavik.Windows.UI.Xml.EntityModel { }
namespace Lanlavik.Windows.View.Interop { }
