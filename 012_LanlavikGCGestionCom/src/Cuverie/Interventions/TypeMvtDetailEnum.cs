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
        Liqueur,
        LiqueurObtenue,
        [EnumValueDescription("LotOrigine", "DGLOR")]
        LotOrigine,
        [EnumValueDescription("LotObtenu", "DGLOB")]
        LotObtenu,
        BVD,
        Soutirage,
        RetourDoseuse, // no file shows its code,
        // Appended: no file shows the code of the member(s) below; the name stands as the code.
        [EnumValueDescription("EntreeStock", "EntreeStock")]
        EntreeStock
    }
}
