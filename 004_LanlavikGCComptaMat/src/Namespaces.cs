// The GC's own namespaces that this part's files open in a using line but take no type from.
// Declaring them here (empty namespaces are not exported, so each part that opens them declares
// them itself) lets those using lines compile without a reference to a higher part.
namespace Lanlavik.GC.Common.BusinessEntities { }
namespace Lanlavik.GC.ComptaMat.Parametre.Dematerialisation.DRM { }
