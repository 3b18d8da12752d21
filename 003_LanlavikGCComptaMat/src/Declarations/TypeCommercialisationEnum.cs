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
        Interdite,
        // No file shows the codes of the members below: their names stand as their codes.
        [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun,
        [EnumMember] [EnumValueDescription("EntreeCommercialisationAutoTransfert", "EntreeCommercialisationAutoTransfert")] EntreeCommercialisationAutoTransfert,
        [EnumMember] [EnumValueDescription("Inconnu", "Inconnu")] Inconnu,
        [EnumMember] [EnumValueDescription("SortieEnCommercialisable", "SortieEnCommercialisable")] SortieEnCommercialisable,
        [EnumMember] [EnumValueDescription("X20", "X20")] X20,
        [EnumMember] [EnumValueDescription("X20Transffortag", "X20Transffortag")] X20Transffortag,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        [EnumValueDescription("Aucune", "Aucune")] Aucune,
        [EnumValueDescription("DefinitivementNonCommercialisable", "DefinitivementNonCommercialisable")] DefinitivementNonCommercialisable,
        [EnumValueDescription("TypeCommercialisationConforme", "TypeCommercialisationConforme")] TypeCommercialisationConforme,
        [EnumValueDescription("TypeCommercialisationMixte", "TypeCommercialisationMixte")] TypeCommercialisationMixte,
        [EnumValueDescription("TypeCommercialisationNonConforme", "TypeCommercialisationNonConforme")] TypeCommercialisationNonConforme,
        // Appended (MisesBtTransformation): no file shows their codes; the names stand as codes.
        [EnumMember] [EnumValueDescription("NonDeclarable", "NonDeclarable")] NonDeclarable,
        [EnumMember] [EnumValueDescription("NonConcerne", "NonConcerne")] NonConcerne,
        // named by callers; no file shows its code
        [EnumMember] [EnumValueDescription("RevendicationRCA", "RevendicationRCA")] RevendicationRCA,
    }
}
