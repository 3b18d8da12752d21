// GC's own UI entity (Lanlavik GC client), the member that the import wizards of part 015 set: the name of the
// source file's column chosen for this destination column.
namespace Lanlavik.GC.Common.Import
{
    public partial class ColonneUI
    {
        public string MappingColonneFichierSource { get; set; }
    }
}
