/*
 * Lists brewery categories for the parameters, each member tagged with two EnumValueDescription
 * strings, with values 0 to 5 in declaration order.
 */
using Lanlavik.Data;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    #region enums

    [EnumDescription("ReferenceResources.GCComptaMat.TypeBrasserie")]
    public enum TypeBrasserie
    {
        [EnumValueDescription("TauxNormal","TAUXN")]
        TAUXN,
        [EnumValueDescription("PetitesBrasseries", "PEBRA")]
        PetitesBrasseries,
        /// <summary>
        /// Aucun is value 2, so an unassigned field of this type reads as TAUXN, not Aucun.
        /// </summary>
        [EnumValueDescription("","Aucun")]
        Aucun,
        [EnumValueDescription("GrandeBrasserie", "GrandeBrasserie")]
        GrandeBrasserie,
        [EnumValueDescription("PetitesOuMoyennes", "PetitesOuMoyennes")]
        PetitesOuMoyennes,
        [EnumValueDescription("PlusGrandeQue28004", "PlusGrandeQue28004")]
        PlusGrandeQue28004,
    }

    #endregion
}
