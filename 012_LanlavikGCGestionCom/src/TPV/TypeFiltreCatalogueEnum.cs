/*
 * Lists the criteria the till catalogue can filter products by: family, packaging, vintage, cuvée,
 * packing and nine characteristics, each with a resource key and a short code.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    public enum TypeFiltreCatalogueEnum
    {
        [EnumValueDescription("Famille", "FAMAR")]
        Famille = 0,

        [EnumValueDescription("Conditionnement", "CONDI")]
        Conditionnement = 1,

        [EnumValueDescription("Millesime", "MILLE")]
        Millesime = 2,

        [EnumValueDescription("Cuvee", "CUVEE")]
        Cuvee = 3,

        [EnumValueDescription("Emballage", "EMBAL")]
        Emballage = 4,

        /// <summary>
        /// Car1 to Car9 take the values 5 to 13 in order, so characteristic n has value n + 4; for
        /// example, Car3 is 7.
        /// </summary>
        [EnumValueDescription("Car1", "CAR1")]
        Car1 = 5,

        [EnumValueDescription("Car2", "CAR2")]
        Car2 = 6,

        [EnumValueDescription("Car3", "CAR3")]
        Car3 = 7,

        [EnumValueDescription("Car4", "CAR4")]
        Car4 = 8,

        [EnumValueDescription("Car5", "CAR5")]
        Car5 = 9,

        [EnumValueDescription("Car6", "CAR6")]
        Car6 = 10,

        [EnumValueDescription("Car7", "CAR7")]
        Car7 = 11,

        [EnumValueDescription("Car8", "CAR8")]
        Car8 = 12,

        [EnumValueDescription("Car9", "CAR9")]
        Car9 = 13
    }
}
