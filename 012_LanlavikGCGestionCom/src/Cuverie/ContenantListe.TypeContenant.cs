// Member of the listed container read by ContenuRules.TransformerContenuListeEnContenu.
using Lanlavik.GC.Cuverie.Parametres;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListe
    {
        [DataMember] public TypeContenantEnum TypeContenant { get; set; }
    }
}
