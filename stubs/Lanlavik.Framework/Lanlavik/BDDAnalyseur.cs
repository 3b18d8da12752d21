// Stand-in for the maker's framework (Lanlavik: the analysers of a delete in the database; Lanlavik.Data.ConnectBase): the
// analyser of one table, which the framework asks, for a row about to be deleted, its own constraints and, for a row that
// refers to it, the message naming that row; the factory that gives a table's analyser; a command on the session's connection.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;

namespace Lanlavik
{
    public abstract partial class BDDAnalyseurTableBase
    {
        protected BDDInfoTable _InfoTable;

        protected BDDAnalyseurTableBase(BDDInfoTable infoTable)
        {
            _InfoTable = infoTable;
        }

        /// <summary>The constraints of the table itself on the delete of the row (those the foreign keys do not hold).</summary>
        public abstract BusinessResult<bool> AnalyserContraintesSpecifiquesTable(Guid id);

        /// <summary>The message naming a row of this table that refers to the deleted data, read from the constraint command
        /// (the referring rows, then their count); true when the reference forbids the delete.</summary>
        protected abstract bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs,
            out string idMessageContrainte, out List<string> parametres, out int nbOccurrences);
    }

    public abstract partial class BDDAnalyseurFactoryBase
    {
        /// <summary>The analyser of the table, or null for a schema the factory does not know.</summary>
        public abstract BDDAnalyseurTableBase GetBDDAnalyseurTable(BDDInfoTable infoTable);
    }
}

namespace Lanlavik.Data
{
    public partial class ConnectBase
    {
        public SqlCommand CreateSqlCommand(string requete)
        {
            return new SqlCommand(requete, CurrentConnection);
        }
    }
}
