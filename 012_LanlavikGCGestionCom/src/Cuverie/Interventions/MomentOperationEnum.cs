// Missing from the first commit, written from its callers (ModeleInterventionDAL, InterventionDAL): whether an
// operation (or an operation template) is made before or after the intervention's movement. The codes stored in
// MomentOperationId are those ImpressionInterventionDAL compares that column with (MomentMvtDetailContenuEnum.AVANT/APRES).
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum MomentOperationEnum
    {
        [EnumValueDescription("Avant mouvement", "AVANT")]
        AvantMouvement,
        [EnumValueDescription("Après mouvement", "APRES")]
        ApresMouvement,
        InterventionPdtOenologique, // no file shows its code
        InterventionMouvement, // no file shows its code
    }
}
