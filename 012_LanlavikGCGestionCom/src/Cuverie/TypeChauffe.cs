// Missing from the first commit, written from its service (part 006 TypeChauffeService, a code/label list): an entry of
// the cellar's TypeChauffe list, with the code, label, colour, order, visibility and system id of every code/label entry.
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class TypeChauffe : CodeLibelle
    {
    }
}
