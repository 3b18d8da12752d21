using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Listing des types de commercialisation
    /// </summary>
    [DataContract]
    [EnumDescription("ReferenceResources.GCComptaMat.TypeCommercialisation")]
    public enum TypeCommercialisationEnum
    {
        ///<remarks>"Standard"</remarks>
        [EnumMember]
        [EnumValueDescription("Standard", 0)]
        Standard = 0,
        ///<remarks>"Non commercialisable"</remarks>
        [EnumMember]
        [EnumValueDescription("NonCommercialisable", 1)]
        NonCommercialisable,
        ///<remarks>"Commercialisable"</remarks>
        [EnumMember]
        [EnumValueDescription("Commercialisable", 2)]
        Commercialisable,
        [EnumMember]
        [EnumValueDescription("ConsommableDefinitivementComptaMat", "ConsommableDefinitivementComptaMat")]
        ConsommableDefinitivementComptaMat,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        [EnumValueDescription("CommercialisationVertMoins15Mois", "CommercialisationVertMoins15Mois")]
        CommercialisationVertMoins15Mois,
        [EnumMember]
        [EnumValueDescription("Expedition", "Expedition")]
        Expedition,
        [EnumMember]
        [EnumValueDescription("Vente", "Vente")]
        Vente,
        // Appended: no file shows the code of the member(s) below; the name stands as the code.
        [EnumMember]
        [EnumValueDescription("Immediate", "Immediate")]
        Immediate,
        [EnumMember]
        [EnumValueDescription("Differee", "Differee")]
        Differee,
        [EnumMember]
        [EnumValueDescription("Interdite", "Interdite")]
        Interdite
    }
}
