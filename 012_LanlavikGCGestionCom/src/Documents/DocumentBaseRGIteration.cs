/*
 * Registers three fields of the document table, NrDocument, TypeDocument and SocieteId, in the
 * Champs collection inherited from RGIterationBase. Each field pairs a DocumentBaseRGChampCst
 * identifier with a column of a TableDocument built under the alias passed to the constructor.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentBaseRGIteration : RGIterationBase
    {
        public override string Nom
        {
            get { return "DocumentBase"; }
        }

        public DocumentBaseRGIteration(string alias)
        {
            TableDocument table = new TableDocument(alias);

            RGChampBase champ1 = new RGChampBase
            {
                NomId = DocumentBaseRGChampCst.NrDocument,
                ChampBDD = new FieldDescription("NrDocument", table),
            };
            Champs.Add(champ1);

            RGChampBase champ2 = new RGChampBase
            {
                NomId = DocumentBaseRGChampCst.TypeDocument,
                ChampBDD = new FieldDescription("TypeDocument", table),
            };
            Champs.Add(champ2);

            // Only this field sets TypeValeur, to Guid; the other two leave it at its default.
            RGChampBase champ3 = new RGChampBase
            {
                NomId = DocumentBaseRGChampCst.SocieteId,
                TypeValeur = typeof(System.Guid),
                ChampBDD = new FieldDescription("SocieteId", table),
            };
            Champs.Add(champ3);
        }
    }
}
