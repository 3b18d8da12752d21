// GC's own interface (Lanlavik GC), written from its callers in part 015: a wizard module that gives the import
// engine it works with, so that its views and lookups read the source file's columns from it.
namespace Lanlavik.GC.Common.Import
{
    public interface IAssistantMoteurImport
    {
        ImportDonneesManager MoteurImport();
    }
}
