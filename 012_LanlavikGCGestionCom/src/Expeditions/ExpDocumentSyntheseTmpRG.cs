/*
 * Describes for a layout engine the fields of the per-document synthesis held in the
 * #ExpDocumentSyntheseTmp table. The constructor binds one table object to the alias and adds
 * seven fields: DocumentId as Guid, five totals as double and the line count as int. Each NomId
 * comes from ExpDocumentSyntheseTmpRGChampCst and, as those constants are written, equals its
 * column name.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Propose de décrire les champs d'une requête qui seront utilisés par un moteur de mise en page
    /// </summary>
    public class ExpDocumentSyntheseTmpRGIteration : RGIterationBase
    {
        public ExpDocumentSyntheseTmpRGIteration(string alias)
        {
            // One table object for all fields, so every column resolves against the same alias.
            var table = new TableExpDocumentSyntheseTmp(alias);

            // DocumentId is the Guid key; the remaining fields hold per-document totals and the
            // line count.
            var champId = new RGChampBase() { NomId = ExpDocumentSyntheseTmpRGChampCst.DocumentId, TypeValeur = typeof(System.Guid) };
            champId.ChampBDD = new FieldDescription("DocumentId", table);
            Champs.Add(champId);

            // Each field is identified by its NomId and column, here VolumeDocument; the local
            // variable names follow a different order than the fields they hold.
            var champPoidsBrut = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.VolumeDocument,
                TypeValeur = typeof(double)
            };
            champPoidsBrut.ChampBDD = new FieldDescription("VolumeDocument", table);
            Champs.Add(champPoidsBrut);

            var champPoidsNet = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.PoidsBrutDocument,
                TypeValeur = typeof(double)
            };
            champPoidsNet.ChampBDD = new FieldDescription("PoidsBrutDocument", table);
            Champs.Add(champPoidsNet);

            var champQuantite = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.PoidsNetDocument,
                TypeValeur = typeof(double)
            };
            champQuantite.ChampBDD = new FieldDescription("PoidsNetDocument", table);
            Champs.Add(champQuantite);

            var champQuantiteEq75 = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.QuantiteDocument,
                TypeValeur = typeof(double)
            };
            champQuantiteEq75.ChampBDD = new FieldDescription("QuantiteDocument", table);
            Champs.Add(champQuantiteEq75);

            var champVolume = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.QuantiteEq75Document,
                TypeValeur = typeof(double)
            };
            champVolume.ChampBDD = new FieldDescription("QuantiteEq75Document", table);
            Champs.Add(champVolume);

            // The line count is the only int field; its key NbLignesDocument holds the string
            // NbLignes, which is also the column name.
            var champPanachage = new RGChampBase
            {
                NomId = ExpDocumentSyntheseTmpRGChampCst.NbLignesDocument,
                TypeValeur = typeof(int)
            };
            champPanachage.ChampBDD = new FieldDescription("NbLignes", table);
            Champs.Add(champPanachage);
        }
        /// <summary>
        /// Nom leaves out the # of the table name, so the iteration is known as
        /// ExpDocumentSyntheseTmp.
        /// </summary>
        public override string Nom
        {
            get { return "ExpDocumentSyntheseTmp"; }
        }
    }

    public static class ExpDocumentSyntheseTmpRGChampCst
    {
        public static readonly string DocumentId = "DocumentId";
        public static readonly string NbLignesDocument = "NbLignes";
        public static readonly string VolumeDocument = "VolumeDocument";
        public static readonly string PoidsBrutDocument = "PoidsBrutDocument";
        public static readonly string PoidsNetDocument = "PoidsNetDocument";
        public static readonly string QuantiteDocument = "QuantiteDocument";
        public static readonly string QuantiteEq75Document = "QuantiteEq75Document";
    }
}
