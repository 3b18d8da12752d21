// Missing from the first commit, written from its caller (InterventionDAL1270, column TypeMvtDetailId), modelled on
// TypeMvtDetailEnum: the kind of a 1270 movement line. Codes where the files show them (the SQL of ImpressionInterventionDAL,
// same table); no file shows the others: the names stand as codes.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypeMvtDetailEnum1270
    {
        [EnumValueDescription("Origine", "ORIGI")]
        Origine,
        [EnumValueDescription("Destination", "DESTI")]
        Destination,
        SortieLiqueur,
        VinDeBaseDosage,
        LiqueurExpedition,
        [EnumValueDescription("LotOrigine", "DGLOR")]
        LotOrigine,
        LiqueurDosage,
        [EnumValueDescription("LotObtenu", "DGLOB")]
        LotObtenu,
        BVSDegorgement,
        [EnumValueDescription("RetourDoseuse", "DGRET")]
        RetourDoseuse,
    }
}
