// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile.
namespace Lanlavik.GC.Common.Impression { }
namespace Lanlavik.GC.Common.Recherche.Compte { }
namespace Lanlavik.GC.ComptaMat.Documents { }
namespace Lanlavik.GC.ComptaMat.Documents.BonEntree { }
namespace Lanlavik.GC.GestionCom.Caisse { }
namespace Lanlavik.GC.GestionCom.Clients { }
namespace Lanlavik.GC.GestionCom.Documents.ExportUE { }
namespace Lanlavik.GC.GestionCom.GestionJournaliere { }
namespace Lanlavik.GC.GestionCom.LotsSeries { }
namespace Lanlavik.GC.GestionCom.Remises { }
namespace Lanlavik.GC.GestionCom.UR { }
namespace Lanlavik.GC.Parametres.GestionAcces { }
