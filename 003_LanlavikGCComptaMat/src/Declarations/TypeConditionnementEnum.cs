using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Listing des types de conditionnement
    /// </summary>
    [EnumDescription("ReferenceResources.GCComptaMat.TypeConditionnement")]
    public enum TypeConditionnementEnum
    {
        ///<remarks>"BT"</remarks>
        [EnumValueDescription("BT", "BT")]
        Bouteille = 0,
        ///<remarks>"BIB"</remarks>
        [EnumValueDescription("BIB", "BIB")]
        BagInBox = 1,
        ///<remarks>"Vrac"</remarks>
        [EnumValueDescription("VRAC", "VRAC")]
        Vrac = 2,
        // No file shows these members' codes: their names stand as their codes.
        [EnumValueDescription("Lie", "Lie")]
        Lie = 3,
        [EnumValueDescription("Sac", "Sac")]
        Sac = 4,
        [EnumValueDescription("Godet", "Godet")]
        Godet = 5,
        [EnumValueDescription("Cubitainer", "Cubitainer")]
        Cubitainer = 6,
        [EnumValueDescription("BIBERON", "BIBERON")]
        BIBERON = 7,
        [EnumValueDescription("Normal", "Normal")]
        Normal = 8,
        // Appended: no file shows the code of the member(s) below; the name stands as the code.
        [EnumValueDescription("Loge", "Loge")]
        Loge,
        [EnumValueDescription("Aucun", "Aucun")]
        Aucun,
        // No file shows the codes of the members below: their names stand as their codes.
        [EnumValueDescription("AuGobelet", "AuGobelet")] AuGobelet,
        [EnumValueDescription("Contenant", "Contenant")] Contenant,
        [EnumValueDescription("CubitainerOund30L", "CubitainerOund30L")] CubitainerOund30L,
        [EnumValueDescription("EnCondition", "EnCondition")] EnCondition,
        [EnumValueDescription("LogeAConserver", "LogeAConserver")] LogeAConserver,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        [EnumValueDescription("BIB", "BIB")] BIB,
        // No file shows the codes of the members below (InterventionTransformation names them): their names stand as their codes.
        [EnumValueDescription("Autres", "Autres")] Autres,
        // named by callers; no file shows its code
        [EnumValueDescription("Condi", "Condi")] Condi,
        [EnumValueDescription("Bib", "Bib")] Bib,
    }
}
