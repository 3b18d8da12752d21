// Member of the listed content written by part 013 ContenuListeRules (and its 1270 form): for the content shown for a group of
// containers, the ids of its members' contents.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListe
    {
        private List<Guid> contenusDuGroupe = new List<Guid>();

        [DataMember] public List<Guid> ContenusDuGroupe { get { return contenusDuGroupe; } set { contenusDuGroupe = value; } }
    }
}
