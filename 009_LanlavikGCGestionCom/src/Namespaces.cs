// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile.
namespace Lanlavik.GC.Common.Launch.Rules { }
namespace Lanlavik.GC.Common.Logging.Rules { }
namespace Lanlavik.GC.Common.UI { }
namespace Lanlavik.GC.Cuverie.Entities { }
namespace Lanlavik.GC.GestionCom.Articles { }
namespace Lanlavik.GC.GestionCom.Client { }
namespace Lanlavik.GC.GestionCom.Clients { }
namespace Lanlavik.GC.GestionCom.Entities.Communs { }
namespace Lanlavik.GC.GestionCom.Entities.IntegrationPCS { }
namespace Lanlavik.GC.GestionCom.GRC.Agenda { }
namespace Lanlavik.GC.GestionCom.Parametre.Mail { }
namespace Lanlavik.GC.GestionCom.Remises { }
namespace Lanlavik.GC.GestionCom.Common { }
