// Missing from the first commit, written from its caller (InterventionDAL1270, column MomentMvtDetailContenuId), modelled on
// MomentMvtDetailContenuEnum: the content a 1270 movement line starts from or results in. Codes: those ImpressionInterventionDAL
// compares that column with.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum MomentMvtDetailContenuEnum1270
    {
        [EnumValueDescription("Avant mouvement", "AVANT")]
        Avant,
        [EnumValueDescription("Après mouvement", "APRES")]
        Apres,
    }
}
