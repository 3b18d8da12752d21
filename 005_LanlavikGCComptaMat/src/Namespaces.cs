// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile without a reference to a higher part.
namespace Lanlavik.GC.Common.Data { }
namespace Lanlavik.GC.Common.Entities { }
namespace Lanlavik.GC.Common.UI { }
namespace Lanlavik.GC.Common.UI.UserControls.Help { }
namespace Lanlavik.GC.Common.UIServices { }
namespace Lanlavik.GC.CommonUI { }
namespace Lanlavik.GC.ComptaMat.Entities { }
namespace Lanlavik.GC.ComptaMat.Parametre.Interfaces.Services { }
namespace Lanlavik.GC.ComptaMat.Rules { }
namespace Lanlavik.GC.ComptaMat.UIEntities { }
namespace Lanlavik.GC.UIEntities.DRMDemat { }
namespace LanlavikGC.Common.Contracts { }
namespace LanlavikGC.Common.Entities { }
namespace LanlavikGC.Cuverie.Entities { }
namespace LanlavikGC.GestionCom.Contracts { }
namespace LanlavikGC.GestionCom.Contracts.Services { }
namespace LanlavikGC.GestionCom.Entities { }
namespace Lanlavik.GC.ComptaMat.TransEntreeDRM { }
namespace Lanlavik.GC.ControlesCommuns.InterfaceTransverse { }
namespace Lanlavik.GC.Cuverie.Entities.GC_LIB_CIEL_BDX { }
namespace Lanlavik.GC.ComptaMat.Proprietaire.Cave { }
namespace Lanlavik.GC.ComptaMat.Proprietaire.DataEntry { }
namespace Lanlavik.GC.ComptaMat.Proprietaire.Maquette { }
