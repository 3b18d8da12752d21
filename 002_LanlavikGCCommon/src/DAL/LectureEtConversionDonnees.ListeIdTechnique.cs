// Missing from the first commit, written from its callers (StockDAL of part 014): an IN list of technical ids built as one
// parameter per id (prefix + position: "(@SOCIE0, @SOCIE1)"), the parameters given their ids, and the ids of a GuidCollection.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>"(prefixe0, prefixe1, ...)": one parameter per id of the list.</summary>
        public static string ConstruireSQLInSuivantListeIdTechnique(List<Guid> listeId, string prefixe)
        {
            return "(" + string.Join(", ", listeId.Select((id, i) => prefixe + i)) + ")";
        }

        /// <summary>Gives each parameter of ConstruireSQLInSuivantListeIdTechnique its id.</summary>
        public static void RenseignerParamSQLInSuivantListeIdTechnique(List<Guid> listeId, string prefixe, DataAccessCommand command)
        {
            for (int i = 0; i < listeId.Count; i++)
            {
                command.SetParam(prefixe + i, listeId[i]);
            }
        }
    }
}

namespace Lanlavik.GC.Common
{
    public static class GuidCollectionHelper
    {
        /// <summary>The ids (GuidId) of the collection, in its order.</summary>
        public static List<Guid> GuidCollectionToList(this GuidCollection collection)
        {
            return collection.Select(c => c.GuidId).ToList();
        }
    }
}
