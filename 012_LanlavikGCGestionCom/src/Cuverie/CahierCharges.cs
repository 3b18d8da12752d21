// Missing from the first commit, written from its service (part 006 CahierChargesService, a code/label list): an entry of
// the cellar's CahierCharges list, with the code, label, colour, order, visibility and system id of every code/label entry.
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class CahierCharges : CodeLibelle
    {
    }
}
