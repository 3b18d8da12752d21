// Missing from the first commit, written from its callers (part 006 InterventionDAL, which links a movement line to the
// content it starts from, Encours, and to the content it results in, Resultat, in MvtDetailContenu.MomentMvtDetailContenuId).
// The codes stored are those ImpressionInterventionDAL compares that column with (it names the two moments AVANT/APRES).
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum MomentMvtDetailContenuEnum
    {
        [EnumValueDescription("Avant mouvement", "AVANT")]
        Encours,
        [EnumValueDescription("Après mouvement", "APRES")]
        Resultat
    }
}
