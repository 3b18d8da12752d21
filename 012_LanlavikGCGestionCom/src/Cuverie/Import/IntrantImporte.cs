// Missing from the first commit, written from its callers (part 013 ImportIntrantsRules, part 006 ImportParametresService):
// an input (oenological product "Q", maintenance product "I" or dry matter "M") read from an import line, and the positions
// of the line's fields.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class IntrantImporte : PdtOeno
    {
        [DataMember] public int NumeroLigne { get; set; }
        [DataMember] public string CodeTypeIntrant { get; set; }
        [DataMember] public string CodeFamille { get; set; }
        [DataMember] public string UniteUtilPdtOenoLibelle { get; set; }
        [DataMember] public string TypeProduitLibelle { get; set; }
        [DataMember] public bool GestionStockLot { get; set; }
        [DataMember] public bool IndicationLot { get; set; }
    }

    public static class ImportExportEntiteCst
    {
        /// <summary>Fields of an input's import line. No file shows these positions; chosen: in the order ImportIntrantsRules reads them.</summary>
        public enum PosPdtOeno
        {
            TypeArticle, Code, Libelle, Famille, UniteStck, UniteUtil, CoefConv, SeuilUni, DosePrec, DoseHomol, TypeProd, Utilisable, GestLot, IndLot
        }
    }
}
