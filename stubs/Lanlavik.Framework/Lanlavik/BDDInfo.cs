// Stand-in for the maker's framework: the description of a database table (BDDInfoTable: its key columns, its master
// table and the messages shown when a delete is refused) and the base of the factories that give it per schema and table.
namespace Lanlavik
{
    public partial class BDDInfoTable
    {
        public BDDInfoTable(string nomSchema, string nomTable)
        {
            NomSchema = nomSchema;
            NomTable = nomTable;
        }

        public string NomSchema { get; set; }
        public string NomTable { get; private set; }
        public string ClePrimaire { get; set; }
        public string CleMetierSQL { get; set; }
        public string MessageDonneeReference { get; set; }
        public string MessageDonneeUtilisee { get; set; }
        public string NomSchemaTableMaitre { get; set; }
        public string NomTableMaitre { get; set; }
        public string CleEtrangereVersMaitre { get; set; }
        public string ClePrimaireMaitre { get; set; }
        public string CleMetierSQLMaitre { get; set; }
        public bool RemonterSurTableMaitrePourMessageDonneeUtilisee { get; set; }
    }

    public abstract partial class BDDInfoFactoryBase
    {
        /// <summary>The description of a table, or null for a schema the factory does not know.</summary>
        public abstract BDDInfoTable GetBDDInfoTable(string nomSchema, string nomTable);
    }
}
