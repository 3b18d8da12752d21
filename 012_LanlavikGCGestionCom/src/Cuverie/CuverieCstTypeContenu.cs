// Missing from the first commit, written from its callers (part 006 ContenuDAL, InventaireDAL, ImpressionItineraireTechniqueDAL...):
// the codes of the content kinds (TypeContenuId), those of TypeContenuEnum (ArcDAL's SQL shows 'REMPL' and 'APPOR').
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class TypeContenu
    {
        public static readonly string CONTENU_INITIAL = TypeContenuEnum.ContenuInitial.GetDataValue();
        public const string REMPLISSAGE = "REMPL";
        public const string APPORT = "APPOR";
    }
}
