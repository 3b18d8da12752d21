// Compiled into part 014 only (linked from its project): namespaces that the excise-movement transformations
// (Stock/…TransformationBDD) open in a using line but take no type from, declared nowhere in the build.
namespace Lanlavik.GC.Common.Dtos { }
namespace Lanlavik.GC.GestionCom.Entities.Enum { }
namespace Lanlavik.GC.GestionCom.Stock.Requetes { }
namespace Lanlavik.GC.ComptaMat.Declarations.Declaration { }
namespace Lanlavik.GC.ComptaMat.Declarations.Declaration.Document { }
namespace Lanlavik.GC.Cuverie.Contrats { }
namespace IW.Data.Common { }
namespace Lanlavik.GC.Common.Entities.Process { }
namespace Lanlavik.GC.Common.ExchangeObjects { }
namespace Lanlavik.GC.Common.Rules.Lots { }
namespace Lanlavik.GC.ComptaMat.Comptabilite { }
namespace Lanlavik.GC.ComptaMat.Documentaire { }
namespace Lanlavik.GC.ComptaMat.Fiscalite { }
namespace Lanlavik.GC.ComptaMat.Services.Process { }
namespace Lanlavik.GC.ComptaMat.Transformation { }
namespace Lanlavik.GC.GestionCom.Achats.DAL { }
namespace Lanlavik.GC.GestionCom.Contracts.Process { }
namespace Lanlavik.GC.Common.ExchangeObjects.SelecteurEntree { }
namespace Lanlavik.GC.ComptaMat.Comptabilite.DAL { }
namespace Lanlavik.GC.GestionCom.Entities.ClassConversionTypeDocument { }
