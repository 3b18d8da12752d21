// GC's own enum (Lanlavik GC client): the tab selected on the register print screen (part 005), as its view and module name it.
// No file shows the members' codes.
namespace Lanlavik.GC.ComptaMat.Registres
{
    public enum ImpressionRegistreOnglet
    {
        RegistreEntrerSortie,
        RegistreEmbouteillage,
        RegistreAutres
    }
}
