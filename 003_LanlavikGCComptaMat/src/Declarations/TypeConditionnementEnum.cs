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
        Vrac = 2
    }
}
