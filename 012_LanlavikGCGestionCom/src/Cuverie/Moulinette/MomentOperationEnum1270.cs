// Missing from the first commit, written from its caller (InterventionDAL1270, column MomentOperationId), modelled on
// MomentOperationEnum: a 1270 operation made before or after the intervention's movement. Codes: those ImpressionInterventionDAL
// compares that column with.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum MomentOperationEnum1270
    {
        [EnumValueDescription("Avant mouvement", "AVANT")]
        Avant,
        [EnumValueDescription("Après mouvement", "APRES")]
        Apres,
    }
}
