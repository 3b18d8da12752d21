// Missing from the first commit, written from its callers (MvtDetailRules, InterventionDAL): the kind of a movement
// line. Codes (TypeMvtDetailId) where the files show them (SQL of InterventionDAL/ImpressionInterventionDAL); the
// other values have none written anywhere.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum TypeMvtDetailEnum
    {
        [EnumValueDescription("Origine", "ORIGI")]
        Origine,
        [EnumValueDescription("Destination", "DESTI")]
        Destination,
        Transfert_Origine,
        Prelevement_Origine,
        Prelevement,
        Melange_Origine,
        Melange_Destination,
        Sortie_Materiel,
        Destination_Materiel,
        Sortie_Externe,
        Entree_Externe,
        Perte,
        VinBase,
        [EnumValueDescription("Liqueur", "LIQUE")] // the code ImpressionInterventionDAL names it by
        Liqueur,
        LiqueurObtenue,
        [EnumValueDescription("LotOrigine", "DGLOR")]
        LotOrigine,
        [EnumValueDescription("LotObtenu", "DGLOB")]
        LotObtenu,
        [EnumValueDescription("BVD", "DGBVD")] // the code ImpressionInterventionDAL names it by
        BVD,
        Soutirage,
        [EnumValueDescription("RetourDoseuse", "DGRET")] // the code ImpressionInterventionDAL names it by
        RetourDoseuse,
        // Appended: no file shows the code of the member(s) below; the name stands as the code.
        [EnumValueDescription("EntreeStock", "EntreeStock")]
        EntreeStock,
        VinObtenu, // no file shows its code
        OrigineDecharge, // no file shows its code
        OrigineTiers, // no file shows its code
        OrigineEcart, // no file shows its code
        OrigineCommercial, // no file shows its code
        OrigineWithoutDestination, // no file shows its code
        DestinationReprise, // no file shows its code
        DestinationPerte, // no file shows its code
        DestinationTiers, // no file shows its code
        DestinationCommercial, // no file shows its code
        Remplissage, // no file shows its code
        Vidange, // no file shows its code
        [EnumValueDescription("DGLIQ", "DGLIQ")] // the degorging liqueur, as ImpressionInterventionDAL names it
        DGLIQ,
        // No file shows the codes of the members below: their names stand as their codes.
        [EnumValueDescription("EntreeLotNouveau", "EntreeLotNouveau")] EntreeLotNouveau,
        // named by callers; no file shows its code
        [EnumValueDescription("Conservation", "Conservation")] Conservation,
        // named by callers; no file shows its code
        [EnumValueDescription("EntreeEchantillon", "EntreeEchantillon")] EntreeEchantillon,
    }
}
