// Missing from the first commit, written from its caller (InterventionDAL1270, column TypePerteId), modelled on StockCst's
// TypePerteEnum: the kind of a 1270 loss. Codes: those of TypePerteEnum.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypePerteEnum1270
    {
        [EnumValueDescription("Divers", "DIVER")]
        Divers,
        [EnumValueDescription("Lies", "LIES")]
        Lies,
        [EnumValueDescription("Elaboration", "ELABO")]
        Elaboration,
        [EnumValueDescription("Manipulation", "MANIP")]
        Manipulation,
        [EnumValueDescription("Stockage", "STOCK")]
        Stockage,
        [EnumValueDescription("MiseBt", "MISBT")]
        MiseBt,
        [EnumValueDescription("Casse", "CASSE")]
        Casse,
        [EnumValueDescription("Douane", "DOUAN")]
        Douane,
    }
}
