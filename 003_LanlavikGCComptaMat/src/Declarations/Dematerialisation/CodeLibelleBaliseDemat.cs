// Missing from the first commit, written from the views and lookup that show it (part 015's DRM-help screen): an
// e-declaration tag as the tag lookup lists it, its code and label.
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class CodeLibelleBaliseDemat
    {
        public string Code { get; set; }
        public CodeBaliseEnum CodeBalise { get; set; }
        public string Libelle { get; set; }
    }
}
